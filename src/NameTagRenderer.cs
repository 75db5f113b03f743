/*
 * Draws the overlays above a character: tags, name with status, guild name, emote and status
 * icons. It also draws the local player's HP and belly bars. Most methods pick a colour, text or
 * icon index from player state and pass it to SpriteRenderer. Blinking and icon cycling come from
 * the global tick counter, so repeated calls across frames animate without any stored state.
 */
using Client.Logic.Enums;
using Client.Logic.Graphics;
using Client.Logic.Maps;
using Client.Logic.Players;
using PMU.Core;
using SdlDotNet.Graphics;
using SdlDotNet.Graphics.Primitives;
using System;
using System.Collections.Generic;
using System.Drawing;

internal sealed class NameTagRenderer
{
	#region Constructors (1) 
	public NameTagRenderer()
	{
	}
	#endregion Constructors 
	#region Methods (8) 
	public static void DrawPlayerTag(DrawTarget surface, IPlayer epIn, Map map, RenderLayer weapon)
	{
		// With the player visible, alive and clear weather, the tag blinks: drawn while tick/100
		// is even. For example, it shows for ticks 0–99, hides for 100–199, and so on. In every
		// other case it is drawn each call.
		if (!epIn.Hidden && !epIn.Dead && map.GetWeather() == Weather.None)
		{
			if (Globals.GetTick() / 100 % 2 == 0)
			{
				SpriteRenderer.DrawOverlay(surface, map, weapon, (CharacterSprite)epIn);
			}
		}
		else
		{
			SpriteRenderer.DrawOverlay(surface, map, weapon, (CharacterSprite)epIn);
		}
	}
	public static void DrawPlayerName(DrawTarget surface, Map map, RenderLayer weapon, IPlayer epIn)
	{
		Color fontColor = Color.DarkRed;
		// The DarkRed default is always replaced by the access-level colour.
		fontColor = AccessColors.GetColor(epIn.Access);
		string text = epIn.Name;
		if (!string.IsNullOrEmpty(epIn.Status))
		{
			var statusTag = epIn.Status;
			// When status display is hidden globally, a fixed table string replaces the player's
			// real status. The wrapping around it stays the same.
			if (Globals.IsStatusHidden())
			{
				statusTag = StringTable.GetString(1220750078);
			}
			text = text + StringTable.GetString(1220747281) + statusTag + StringTable.GetString(1220747507);
		}
		SpriteRenderer.DrawOverlay(surface, map, weapon, (CharacterSprite)epIn, fontColor, text);
	}
	public static void DrawGuildTag(DrawTarget surface, Map map, RenderLayer weapon, IPlayer epIn)
	{
		Color fontColor = Color.DarkRed;
		// Ranks not listed here keep the DarkRed default.
		switch (epIn.GuildAccess)
		{
			case GuildRank.None:
				fontColor = Color.Red;
				break;
			case GuildRank.Member:
				fontColor = Color.LightSkyBlue;
				break;
			case GuildRank.Admin:
				fontColor = Color.Yellow;
				break;
			case GuildRank.Founder:
				fontColor = Color.LawnGreen;
				break;
		}
		var text = epIn.GuildName;
		// A null guild name becomes an empty string, so a subtitle is still drawn, with no text.
		if (text == null)
		{
			text = string.Empty;
		}
		SpriteRenderer.DrawSubtitle(surface, map, weapon, epIn, fontColor, text);
	}
	public static void DrawPlayerHealth(DrawTarget surface)
	{
		// Always draws for the local player, using the active team member's current and maximum
		// HP.
		SpriteRenderer.DrawOverlay(surface, (CharacterSprite)Player.GetMyPlayer(), Player.GetMyPlayer().GetActiveTeamMember().GetHP(), Player.GetMyPlayer().GetActiveTeamMember().GetMaxHP());
	}
	public static void DrawPlayerLabel(DrawTarget surface, Map map, RenderLayer weapon, IPlayer epIn)
	{
		// The emote index and frame come from the player's sprite and are drawn offset 16 px right
		// and 32 px up.
		SpriteRenderer.DrawOverlay(surface, map, weapon, (CharacterSprite)epIn, ((CharacterSprite)epIn).Emote.GetIndex(), ((CharacterSprite)epIn).Emote.GetFrame(), new System.Drawing.Point(16, -32));
	}
	public static void DrawStatusIcon(DrawTarget surface, Map map, RenderLayer weapon, IPlayer epIn, int type)
	{
		var tmp = type;
		// Type numbers map to overlay indices: 1→0, 2→1, 4→2, 5→3, 6→9. Type 2 sits at the
		// sprite's own position, type 6 at (16, −24), the rest 32 px up. Any other type, 3
		// included, draws nothing.
		switch (tmp)
		{
			case 1:
				SpriteRenderer.DrawOverlay(surface, map, weapon, (CharacterSprite)epIn, 0, new System.Drawing.Point(0, -32));
				break;
			case 2:
				SpriteRenderer.DrawOverlay(surface, map, weapon, (CharacterSprite)epIn, 1, new System.Drawing.Point(0, 0));
				break;
			case 4:
				SpriteRenderer.DrawOverlay(surface, map, weapon, (CharacterSprite)epIn, 2, new System.Drawing.Point(0, -32));
				break;
			case 5:
				SpriteRenderer.DrawOverlay(surface, map, weapon, (CharacterSprite)epIn, 3, new System.Drawing.Point(0, -32));
				break;
			case 6:
				SpriteRenderer.DrawOverlay(surface, map, weapon, (CharacterSprite)epIn, 9, new System.Drawing.Point(16, -24));
				break;
		}
	}
	public static void DrawStatusIcons(DrawTarget surface, Map map, RenderLayer weapon, IPlayer epIn, List<int> typeList)
	{
		// Negative entries are dropped, and an empty result draws nothing. The remaining values
		// are passed as raw overlay indices, not through DrawStatusIcon's mapping.
		List<int> list = new List<int>();
		foreach (int type in typeList)
		{
			if (type >= 0)
			{
				list.Add(type);
			}
		}
		if (list.Count == 0)
		{
			return;
		}
		// Cycles one icon per 600 ticks. For example, with list [2, 5, 7] at tick 1300: 1300/600 =
		// 2 and 2 % 3 = 2, so 7 is drawn.
		int index = Globals.GetTick() / 600 % list.Count;
		SpriteRenderer.DrawOverlay(surface, map, weapon, (CharacterSprite)epIn, list[index], new System.Drawing.Point(16, -32));
	}
	public static void DrawStatusBars(DrawTarget surface)
	{
		int barX = 40;
		TextRenderer.DrawText(surface, StringTable.GetString(1220749837), Color.WhiteSmoke, Color.Black, new System.Drawing.Point(barX - 30, 5));
		// The outline spans 102 px, from barX−1 to barX+101, between y 17 and 27, offset by the
		// target's position. The label text is placed without that offset.
		Box box = new Box(new System.Drawing.Point(surface.GetPosition().X + barX - 1, surface.GetPosition().Y + 17), new System.Drawing.Point((surface.GetPosition().X + barX + 100) + 1, (surface.GetPosition().Y + 27)));
		surface.DrawPrimitive(box, Color.Black, false, false);
		// The fill's right edge is barX plus Percent's result × 0.01 × 100, so one percentage
		// point is one pixel of the 100-pixel inner width. The fill is inset by 1 px vertically.
		box = new Box(new System.Drawing.Point(surface.GetPosition().X + barX, surface.GetPosition().Y + 17 + 1), new System.Drawing.Point(Convert.ToInt32(surface.GetPosition().X + barX + MathHelper.Percent(Player.GetMyPlayer().GetActiveTeamMember().GetHP(), Player.GetMyPlayer().GetActiveTeamMember().GetMaxHP()) * 0.01 * 100), surface.GetPosition().Y + 27 - 1));
		Color color;
		// Integer-division thresholds. For example, with max HP 120: below 24 is red, 24–59
		// yellow, 60 and above green.
		if (Player.GetMyPlayer().GetActiveTeamMember().GetHP() < Player.GetMyPlayer().GetActiveTeamMember().GetMaxHP() / 5)
		{
			color = Color.Red;
		}
		else if (Player.GetMyPlayer().GetActiveTeamMember().GetHP() < Player.GetMyPlayer().GetActiveTeamMember().GetMaxHP() / 2)
		{
			color = Color.Yellow;
		}
		else
		{
			color = Color.Green;
		}
		surface.DrawPrimitive(box, color, false, true);
		// The second bar repeats the same layout 165 px to the right for belly, with its label 45
		// px left of the bar instead of 30.
		barX = 205;
		TextRenderer.DrawText(surface, StringTable.GetString(1220749831), Color.WhiteSmoke, Color.Black, new System.Drawing.Point(barX - 45, 5));
		box = new Box(new System.Drawing.Point(surface.GetPosition().X + barX - 1, surface.GetPosition().Y + 17), new System.Drawing.Point((surface.GetPosition().X + barX + 100) + 1, (surface.GetPosition().Y + 27)));
		surface.DrawPrimitive(box, Color.Black, false, false);
		box = new Box(new System.Drawing.Point(surface.GetPosition().X + barX, surface.GetPosition().Y + 17 + 1), new System.Drawing.Point(Convert.ToInt32(surface.GetPosition().X + barX + MathHelper.Percent(Player.GetMyPlayer().GetBelly(), Player.GetMyPlayer().GetMaxBelly()) * 0.01 * 100), surface.GetPosition().Y + 27 - 1));
		Color color2;
		if (Player.GetMyPlayer().GetBelly() < Player.GetMyPlayer().GetMaxBelly() / 5)
		{
			color2 = Color.Red;
		}
		else if (Player.GetMyPlayer().GetBelly() < Player.GetMyPlayer().GetMaxBelly() / 2)
		{
			color2 = Color.Yellow;
		}
		else
		{
			color2 = Color.Green;
		}
		surface.DrawPrimitive(box, color2, false, true);
	}
	#endregion Methods 
}
