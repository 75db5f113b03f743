internal static class MathHelper
{
	/// <summary>
	/// The share of part in whole, in whole percent; nothing of a whole of 0 is 0.
	/// </summary>
	public static int Percent(int part, int whole)
	{
		return whole == 0 ? 0 : part * 100 / whole;
	}
}
