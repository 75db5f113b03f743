using System.Drawing;
using SdlDotNet.Graphics;

/// <summary>
/// A sheet of 32 by 32 tiles, numbered row by row.
/// </summary>
internal sealed class TileSheet : Surface
{
	public const int TileSize = 32;

	public TileSheet(string file) : base(file)
	{
	}

	public TileSheet(int width, int height) : base(width, height)
	{
	}

	public Surface GetTile(int index)
	{
		int columns = System.Math.Max(1, Width / TileSize);
		Surface tile = new Surface(TileSize, TileSize);
		tile.Blit(this, Point.Empty, new Rectangle(index % columns * TileSize, index / columns * TileSize, TileSize, TileSize));
		return tile;
	}
}
