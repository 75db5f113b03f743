using System.Collections.Generic;
using SdlDotNet.Graphics;

/// <summary>
/// Fonts from the Fonts folder under the start folder, one object per name and size. A name
/// with no file there, with or without ".ttf", gets the default face.
/// </summary>
internal static class FontLoader
{
	private static readonly Dictionary<string, Font> fonts = new Dictionary<string, Font>();

	public static Font LoadFont(string name, int size)
	{
		lock (fonts)
		{
			string key = name + "|" + size;
			Font font;
			if (!fonts.TryGetValue(key, out font))
			{
				string path = AppPaths.StartPath + "Fonts" + System.IO.Path.DirectorySeparatorChar + name;
				font = new Font(System.IO.File.Exists(path) ? path : path + ".ttf", size);
				fonts.Add(key, font);
			}
			return font;
		}
	}
}
