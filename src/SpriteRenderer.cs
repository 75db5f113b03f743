using System.Drawing;
using Client.Logic.Graphics;
using Client.Logic.Maps;
using Client.Logic.Players;
using SdlDotNet.Graphics;
using SdlDotNet.Graphics.Primitives;

/// <summary>
/// Draws what belongs to a sprite on the map onto a target: its tag, name, guild, health, emote
/// and status icons. A sprite on tile (x, y) stands at 32 * x, 32 * y from the target's position.
/// </summary>
internal static class SpriteRenderer
{
	private static Point Origin(DrawTarget surface, CharacterSprite sprite)
	{
		return new Point(surface.GetPosition().X + sprite.GetX() * 32, surface.GetPosition().Y + sprite.GetY() * 32);
	}

	/// <summary>
	/// The player tag: a yellow marker above the sprite.
	/// </summary>
	public static void DrawOverlay(DrawTarget surface, Map map, RenderLayer layer, CharacterSprite sprite)
	{
		Point at = Origin(surface, sprite);
		surface.DrawPrimitive(new Triangle((short)(at.X + 10), (short)(at.Y - 10), (short)(at.X + 22), (short)(at.Y - 10), (short)(at.X + 16), (short)(at.Y - 4)), Color.Yellow, false, true);
	}

	/// <summary>
	/// The name, centred above the sprite.
	/// </summary>
	public static void DrawOverlay(DrawTarget surface, Map map, RenderLayer layer, CharacterSprite sprite, Color color, string text)
	{
		DrawCentred(surface, sprite, color, text, -18);
	}

	/// <summary>
	/// The guild tag, centred above the name.
	/// </summary>
	public static void DrawSubtitle(DrawTarget surface, Map map, RenderLayer layer, IPlayer player, Color color, string text)
	{
		DrawCentred(surface, (CharacterSprite)player, color, text, -34);
	}

	/// <summary>
	/// A 32-pixel health bar under the sprite, filled by the share of health left.
	/// </summary>
	public static void DrawOverlay(DrawTarget surface, CharacterSprite sprite, int hp, int maxHp)
	{
		Point at = Origin(surface, sprite);
		surface.DrawPrimitive(new Box(new Point(at.X, at.Y + 32), new Size(31, 3)), Color.Black, false, true);
		int filled = MathHelper.Percent(hp, maxHp) * 32 / 100;
		if (filled > 0)
		{
			surface.DrawPrimitive(new Box(new Point(at.X, at.Y + 32), new Size(filled - 1, 3)), Color.LimeGreen, false, true);
		}
	}

	/// <summary>
	/// A frame of an emote from the emote sheet, at the offset from the sprite.
	/// </summary>
	public static void DrawOverlay(DrawTarget surface, Map map, RenderLayer layer, CharacterSprite sprite, int index, int frame, Point offset)
	{
		Point at = Origin(surface, sprite);
		surface.Blit(GraphicsManager.GetEmotesTexture(), new Point(at.X + offset.X, at.Y + offset.Y), new Rectangle(frame * 32, index * 32, 32, 32));
	}

	/// <summary>
	/// A status icon from the status sheet, at the offset from the sprite.
	/// </summary>
	public static void DrawOverlay(DrawTarget surface, Map map, RenderLayer layer, CharacterSprite sprite, int icon, Point offset)
	{
		Point at = Origin(surface, sprite);
		surface.Blit(GraphicsManager.GetStatusTexture(), new Point(at.X + offset.X, at.Y + offset.Y), new Rectangle(icon * 16, 0, 16, 16));
	}

	private static void DrawCentred(DrawTarget surface, CharacterSprite sprite, Color color, string text, int y)
	{
		Size size = TextRenderer.MeasureText(text);
		TextRenderer.DrawText(surface, text, color, Color.Black, new Point(sprite.GetX() * 32 + 16 - size.Width / 2, sprite.GetY() * 32 + y));
	}
}
