using System.Drawing;
using SdlDotNet.Graphics;

internal static class TextRenderer
{
	private static SdlDotNet.Graphics.Font Font => FontLoader.LoadFont(StringTable.GetString(1220747331), 12);

	public static Size MeasureText(string text)
	{
		return Font.SizeText(text);
	}

	/// <summary>
	/// Writes the text at the point, relative to the target's position, outlined one pixel in the
	/// back colour.
	/// </summary>
	public static void DrawText(DrawTarget surface, string text, Color foreColor, Color backColor, Point point)
	{
		Point at = new Point(surface.GetPosition().X + point.X, surface.GetPosition().Y + point.Y);
		foreach (Size offset in new[] { new Size(-1, 0), new Size(1, 0), new Size(0, -1), new Size(0, 1) })
		{
			surface.GetSurface().DrawText(text, Font, backColor, at + offset);
		}
		surface.GetSurface().DrawText(text, Font, foreColor, at);
	}
}
