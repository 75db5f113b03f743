internal static class MathHelper
{
	/// <summary>
	/// The share of part in whole, in whole percent.
	/// </summary>
	public static int Percent(int part, int whole)
	{
		return part * 100 / whole;
	}
}
