namespace Client.Logic.Maps
{
	/// <summary>
	/// One map tile: for each of ten layers the tile number (LayerN) and its sheet (LayerNSet),
	/// the tile's type and its three numbers and three strings.
	/// </summary>
	public sealed class Tile
	{
		public int Layer0, Layer1, Layer2, Layer3, Layer4, Layer5, Layer6, Layer7, Layer8, Layer9;

		public int Layer0Set, Layer1Set, Layer2Set, Layer3Set, Layer4Set, Layer5Set, Layer6Set, Layer7Set, Layer8Set, Layer9Set;

		public TileType Type;

		public int Data1, Data2, Data3;

		public string String1, String2, String3;
	}
}
