/*
 * Wraps an SdlDotNet Surface together with a screen position and size, so callers can pass one
 * object around for drawing. The blit and primitive methods forward to whatever surface is
 * currently set. The position is only stored here; callers such as the status bars add it to their
 * own coordinates.
 */
using SdlDotNet.Graphics;
using System.Drawing;

internal sealed class DrawTarget
{
	private Surface surface;
	private System.Drawing.Point position;
	private System.Drawing.Size size; 
	public DrawTarget(Surface surface, System.Drawing.Point point, System.Drawing.Size size)
	{
		this.surface = surface;
		position = point;
		this.size = size;
	}
	public Surface GetSurface()
	{
		return surface;
	}
	public void SetSurface(Surface value)
	{
		surface = value;
	}
	public System.Drawing.Size GetSize()
	{
		return size;
	}
	public void SetSize(System.Drawing.Size value)
	{
		size = value;
	}
	public System.Drawing.Point GetPosition()
	{
		return position;
	}
	public void SetPosition(System.Drawing.Point value)
	{
		position = value;
	}
	/// <summary>
	/// The parameter named surface hides the field, so GetSurface() is used to reach the target.
	/// The parameter is the source image being copied onto it.
	/// </summary>
	public void Blit(Surface surface, System.Drawing.Point point)
	{
		GetSurface().Blit(surface, point);
	}
	public void Blit(Surface surface, System.Drawing.Point point, System.Drawing.Rectangle rect)
	{
		GetSurface().Blit(surface, point, rect);
	}
	/// <summary>
	/// Hands the primitive to the target surface's Draw with the caller's colour, fill and blend
	/// flags unchanged.
	/// </summary>
	public void DrawPrimitive(SdlDotNet.Graphics.IPrimitive prim, Color color, bool fill, bool blend)
	{
		GetSurface().Draw(prim, color, fill, blend);
	}
}
