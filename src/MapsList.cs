namespace Client.Logic.Maps
{
	/// <summary>
	/// The eighteen layers of a map set.
	/// </summary>
	public enum MapsList
	{
		Layer0, Layer1, Layer2, Layer3, Layer4, Layer5, Layer6, Layer7, Layer8,
		Layer9, Layer10, Layer11, Layer12, Layer13, Layer14, Layer15, Layer16, Layer17
	}
}
