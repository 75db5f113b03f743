using System.Collections.Generic;

/// <summary>
/// The tile sheets, GFX/Tiles/N.png for sheet N, read once each. A sheet with no file is blank.
/// </summary>
internal sealed class TileSheetManager
{
	public static readonly TileSheetManager Instance = new TileSheetManager();

	private readonly Dictionary<int, TileSheet> sheets = new Dictionary<int, TileSheet>();

	public TileSheet GetSheet(int number)
	{
		lock (sheets)
		{
			TileSheet sheet;
			if (!sheets.TryGetValue(number, out sheet))
			{
				string file = AppPaths.GfxPath + "Tiles" + System.IO.Path.DirectorySeparatorChar + number + ".png";
				sheet = System.IO.File.Exists(file) ? new TileSheet(file) : new TileSheet(256, 256);
				sheets.Add(number, sheet);
			}
			return sheet;
		}
	}
}
