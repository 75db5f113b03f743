using System.Drawing;
using SdlDotNet.Graphics;

internal static class GraphicsEngine
{
	/// <summary>
	/// A new surface holding the part of the source inside the rectangle.
	/// </summary>
	public static Surface GetSubSurface(Surface source, Rectangle rectangle)
	{
		Surface part = new Surface(rectangle.Width, rectangle.Height);
		part.Blit(source, Point.Empty, rectangle);
		return part;
	}
}
