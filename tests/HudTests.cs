/*
 * Tests the drawing helpers of NameTagRenderer and the HUD widgets by rendering into fresh 320×160
 * surfaces and sampling pixels. Their source images are PNG sheets written into AppPaths.GfxPath.
 * Each test gets a started RecordingPlayer and a reset local player at tile (2,2). Tests whose
 * output blinks with Globals.GetTick read the phase before and after drawing, and only assert when
 * the two match.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using Client.Logic.Enums;
using Client.Logic.Graphics;
using Client.Logic.Maps;
using Client.Logic.Players;
using SdlDotNet.Core;
using SdlDotNet.Graphics;
using SdlDotNet.Widgets;
using Xunit;

public class HudTests : TestSetup
{
	/// <summary>
	/// Field initialisers run before the constructor body, so the UI is started before the player
	/// is reset.
	/// </summary>
	private readonly RecordingPlayer player = Ui.Start();

	private readonly MyPlayer me = Player.GetMyPlayer();

	private readonly Map map = new Map();

	public HudTests()
	{
		me.SetX(2);
		me.SetY(2);
		me.Status = null;
		me.Access = AccessLevel.Player;
		Globals.StatusHidden = false;
		// Marking every team member as out keeps slots from showing members left over from another
		// test.
		foreach (TeamMember member in Player.GetInstance().GetMyPlayers())
			member.In = false;
	}

	private static DrawTarget Target()
	{
		return new DrawTarget(new Surface(320, 160), new Point(0, 0), new Size(320, 160));
	}

	/// <summary>
	/// Whether an opaque pixel is near the colour; drawn text may be smoothed at its edges.
	/// </summary>
	private static bool Has(Surface surface, Color color)
	{
		using (Bitmap bitmap = surface.Bitmap)
			for (int x = 0; x < bitmap.Width; x++)
				for (int y = 0; y < bitmap.Height; y++)
				{
					Color pixel = bitmap.GetPixel(x, y);
					// Only fully opaque pixels count; the summed RGB distance must stay under 40,
					// so smoothed text edges still match.
					if (pixel.A == 255 && System.Math.Abs(pixel.R - color.R) + System.Math.Abs(pixel.G - color.G) + System.Math.Abs(pixel.B - color.B) < 40)
						return true;
				}
		return false;
	}

	private static void Sheet(string name, int width, int height, int cell, params Color[] colors)
	{
		using (Bitmap bitmap = new Bitmap(width, height))
		{
			using (Graphics g = Graphics.FromImage(bitmap))
				for (int i = 0; i < colors.Length; i++)
					using (SolidBrush brush = new SolidBrush(colors[i]))
						g.FillRectangle(brush, i * cell % width, i * cell / width * cell, cell, cell);
			Directory.CreateDirectory(Path.GetDirectoryName(AppPaths.GfxPath + name));
			bitmap.Save(AppPaths.GfxPath + name, ImageFormat.Png);
		}
	}

	[Fact]
	public void ThePlayerTagBlinksOnlyInClearWeather()
	{
		map.SetWeather(Weather.Raining);
		DrawTarget target = Target();
		NameTagRenderer.DrawPlayerTag(target, me, map, RenderLayer.Sprites);
		// In rain the tag is drawn whatever the tick, so one sample is enough.
		Assert.Equal(Color.Yellow.ToArgb(), target.GetSurface().GetPixel(new Point(80, 56)).ToArgb());

		map.SetWeather(Weather.None);
		bool[] drawn = new bool[2];
		// Up to 30 tries, 20 ms apart, span several 100 ms phases. A draw that crosses a phase
		// boundary is skipped, and the test passes only once both phases have been seen: opaque in
		// phase 0 and clear in phase 1.
		for (int i = 0; i < 30 && !(drawn[0] && drawn[1]); i++)
		{
			int phase = Globals.GetTick() / 100 % 2;
			target = Target();
			NameTagRenderer.DrawPlayerTag(target, me, map, RenderLayer.Sprites);
			if (Globals.GetTick() / 100 % 2 == phase)
			{
				Assert.Equal(phase == 0, target.GetSurface().GetPixel(new Point(80, 56)).A != 0);
				drawn[phase] = true;
			}
			System.Threading.Thread.Sleep(20);
		}
		Assert.True(drawn[0] && drawn[1]);
	}

	[Fact]
	public void NamesShowTheStatusOrItsPlaceholderAndGuildsTheirRankColour()
	{
		me.Name = "Pat";
		me.Status = "1220750078";
		DrawTarget shown = Target();
		NameTagRenderer.DrawPlayerName(shown, map, RenderLayer.Sprites, me);
		me.Status = "sick";
		Globals.StatusHidden = true;
		DrawTarget hidden = Target();
		NameTagRenderer.DrawPlayerName(hidden, map, RenderLayer.Sprites, me);
		Globals.StatusHidden = false;
		DrawTarget real = Target();
		NameTagRenderer.DrawPlayerName(real, map, RenderLayer.Sprites, me);
		using (Bitmap a = shown.GetSurface().Bitmap, b = hidden.GetSurface().Bitmap, c = real.GetSurface().Bitmap)
		{
			// A hidden status draws pixel for pixel like the status set first, while the real
			// status "sick" draws differently.
			Assert.True(Enumerable.Range(0, 320 * 160).All(i => a.GetPixel(i % 320, i / 320) == b.GetPixel(i % 320, i / 320)));
			Assert.False(Enumerable.Range(0, 320 * 160).All(i => a.GetPixel(i % 320, i / 320) == c.GetPixel(i % 320, i / 320)));
		}
		Assert.True(Has(real.GetSurface(), Color.WhiteSmoke));

		me.GuildName = "Knights";
		me.GuildAccess = GuildRank.Founder;
		DrawTarget guild = Target();
		NameTagRenderer.DrawGuildTag(guild, map, RenderLayer.Sprites, me);
		// A founder's guild tag is drawn in LawnGreen.
		Assert.True(Has(guild.GetSurface(), Color.LawnGreen));
	}

	[Fact]
	public void HealthEmoteAndStatusIconsAreDrawnBesideTheSprite()
	{
		TeamMember active = Player.GetInstance().GetMyPlayers()[0];
		active.HP = 30;
		active.MaxHP = 120;
		DrawTarget target = Target();
		NameTagRenderer.DrawPlayerHealth(target);
		// At 30 of 120 HP, a quarter, the bar is green at x = 71 and black at x = 73.
		Assert.Equal(Color.LimeGreen.ToArgb(), target.GetSurface().GetPixel(new Point(71, 97)).ToArgb());
		Assert.Equal(Color.Black.ToArgb(), target.GetSurface().GetPixel(new Point(73, 97)).ToArgb());

		// Five 32-pixel cells: red, blue and green on the top row, orange and purple below, so
		// purple sits at (32,32).
		Sheet("Emotes.png", 96, 96, 32, Color.Red, Color.Blue, Color.Green, Color.Orange, Color.Purple);
		me.Emote.SetIndex(1);
		me.Emote.SetFrame(1);
		NameTagRenderer.DrawPlayerLabel(target, map, RenderLayer.Sprites, me);
		// The point lies 16 right of and 32 above (64,64), and 5 pixels into the icon.
		Assert.Equal(Color.Purple.ToArgb(), target.GetSurface().GetPixel(new Point(64 + 16 + 5, 64 - 32 + 5)).ToArgb());

		Color[] icons = { Color.Red, Color.Blue, Color.Green, Color.Orange };
		// Four 16-pixel icons in one row, indexed 0 to 3 in the order of the array.
		Sheet("StatusIcons.png", 64, 16, 16, icons);
		int phase = Globals.GetTick() / 600 % 2;
		DrawTarget status = Target();
		// Negative ids are skipped; the positive ones, 1 and 3, alternate every 600 ms, so phase 0
		// shows blue and phase 1 shows orange.
		NameTagRenderer.DrawStatusIcons(status, map, RenderLayer.Sprites, me, new List<int> { -4, 1, 3, -1 });
		if (Globals.GetTick() / 600 % 2 == phase)
			Assert.Equal(icons[phase == 0 ? 1 : 3].ToArgb(), status.GetSurface().GetPixel(new Point(64 + 16 + 2, 64 - 32 + 2)).ToArgb());
		DrawTarget none = Target();
		NameTagRenderer.DrawStatusIcons(none, map, RenderLayer.Sprites, me, new List<int> { -2 });
		// A list holding only a negative id draws no icon.
		Assert.False(Has(none.GetSurface(), Color.Red) || Has(none.GetSurface(), Color.Blue));
	}

	[Fact]
	public void StatusBarsFillByShareAndChangeColourAtTheThresholds()
	{
		TeamMember active = Player.GetInstance().GetMyPlayers()[0];
		active.HP = 30;
		active.MaxHP = 120;
		me.Belly = 10;
		me.MaxBelly = 100;
		DrawTarget target = Target();
		NameTagRenderer.DrawStatusBars(target);
		Surface s = target.GetSurface();
		// With health at 25% and belly at 10%, one bar is yellow and ends between x = 60 and 70,
		// and the other is red at x = 210.
		Assert.Equal(Color.Yellow.ToArgb(), s.GetPixel(new Point(60, 22)).ToArgb());
		Assert.NotEqual(Color.Yellow.ToArgb(), s.GetPixel(new Point(70, 22)).ToArgb());
		Assert.Equal(Color.Red.ToArgb(), s.GetPixel(new Point(210, 22)).ToArgb());

		active.HP = 100;
		me.Belly = 80;
		target = Target();
		NameTagRenderer.DrawStatusBars(target);
		// Raised to 100 of 120 HP and 80 of 100 belly, the bar turns green.
		Assert.Equal(Color.Green.ToArgb(), target.GetSurface().GetPixel(new Point(100, 22)).ToArgb());
	}

	[Fact]
	public void CharacterSlotsShowHideAndSelectPartyMembers()
	{
		// With 6 cells per row, the orange cell 14 lies at x = 448 % 192 = 64 and y = 448 / 192 ×
		// 32 = 64; item 77 uses that cell.
		Sheet("Items.png", 192, 192, 32, Enumerable.Repeat(Color.Gray, 14).Concat(new[] { Color.Orange }).ToArray());
		ItemManager.GetInstance().Add(new Item(77, 14));
		TeamMember member = Player.GetInstance().GetMyPlayers()[1];
		member.In = true;
		member.Level = 12;
		member.Gender = Sex.Female;
		member.Status = PlayerStatus.Poisoned;
		member.Equipment = 77;
		member.HP = 10;
		member.MaxHP = 60;
		member.Mana = 40;
		CharacterSlotPanel panel = new CharacterSlotPanel("slots");
		panel.Size = new Size(832, 70);
		panel.ShowSlot(1);
		panel.ShowSlot(2);
		// The label joins string-table texts around the level 12.
		Assert.Equal("1220769440" + "12" + "1220769461" + "1220769493", Ui.Find<Label>(panel, "lblLevel1").Text);
		Assert.True(Ui.Find<PictureBox>(panel, "imgStatus1").Visible);
		Assert.Equal(Color.Orange.ToArgb(), Ui.Find<PictureBox>(panel, "imgEquipment1").Image.GetPixel(new Point(3, 3)).ToArgb());
		ProgressBar health = Ui.Find<ProgressBar>(panel, "healthBar1");
		// 10 of 60 HP gives 10 × 100 / 60 = 16 after truncation, and that low share is drawn red.
		Assert.Equal(16, health.Value);
		Assert.Equal(Color.Red, health.BarColor);
		Assert.Equal("40" + "1220747938", Ui.Find<ProgressBar>(panel, "manaBar1").Text);
		// Slot 2 was shown, but its member is not in the party, so its picture stays hidden.
		Assert.False(Ui.Find<PictureBox>(panel, "imgMember2").Visible);

		int clicked = -1;
		panel.AddSelectedListener((s, e) => clicked = e.Value());
		panel.SelectSlot(1);
		Assert.Equal(BorderStyle.None, Ui.Find<PictureBox>(panel, "imgMember1").BorderStyle);
		// Selecting slot 1 removes its border and moves the cursor to (223,16).
		Assert.Equal(new Point(223, 16), Ui.Find<PictureBox>(panel, "imgCursor").Location);
		// A press on the member picture raises the selected listener with that slot.
		Ui.Press(Ui.Find<PictureBox>(panel, "imgMember1"));
		Assert.Equal(1, clicked);
	}

	[Fact]
	public void InfoBarAndMessagePanelShowTheirTexts()
	{
		InfoBar bar = new InfoBar("info");
		bar.SetAllValues("a", "b", "c", "d", "e");
		bar.SetValueThree("C");
		// SetValueThree replaces only the third value; the label interleaves table texts with the
		// five values.
		Assert.Equal("1220769537a1220769557b1220769578C1220769599d1220769608e", Ui.Find<Label>(bar, "1220769790").Text);

		MessageLogPanel log = new MessageLogPanel("log");
		for (int i = 0; i < 12; i++)
			log.WriteMessage("line" + i, Color.White);
		string text = Ui.Find<Label>(log, "chatLabel").Text;
		// Of the 12 messages only the last 10 remain, line2 to line11, each followed by the same
		// table text.
		Assert.StartsWith("line21220747679", text);
		Assert.EndsWith("line111220747679", text);

		log.OnTick(new TickEventArgs(1000));
		log.OnTick(new TickEventArgs(6500));
		// By the tick at 6500, 5.5 seconds after the one at 1000, the panel has hidden itself.
		Assert.False(log.Visible);
		log.Visible = true;
		log.OnTick(new TickEventArgs(13000));
		// Once the panel is shown again by hand, the tick at 13000 leaves it visible.
		Assert.True(log.Visible);
	}

	/// <summary>
	/// A minimal IPlayer with fixed answers, so only Name varies.
	/// </summary>
	private sealed class Named : IPlayer
	{
		public Named(string name) { Name = name; }
		public bool Hidden => false;
		public bool Dead => false;
		public AccessLevel Access => AccessLevel.Player;
		public string Name { get; }
		public string Status => null;
		public GuildRank GuildAccess => GuildRank.None;
		public string GuildName => null;
	}

	[Fact]
	public void LayersPlayersAndTheBoardAnswerFromTheirData()
	{
		MapLayerSet layers = new MapLayerSet();
		Map fifth = new Map();
		layers[MapsList.Layer5] = fifth;
		layers[MapsList.Layer17] = map;
		Assert.Same(fifth, layers[MapsList.Layer5]);
		Assert.Same(map, layers[MapsList.Layer17]);
		// A layer that was never set reads as null.
		Assert.Null(layers[MapsList.Layer4]);

		var players = new Dictionary<string, IPlayer> { { "a", new Named("Ann") }, { "b", new Named("Bob") } };
		// Players come out in the dictionary's insertion order.
		Assert.Equal(new[] { "Ann", "Bob" }, new PlayerValueIterator(players).Players.Select(p => p.Name).ToArray());

		BoardWalker board = new BoardWalker { MaxX = 2, MaxY = 1 };
		board.Blocked.Add(new Point(1, 0));
		// Bounds are inclusive: 3 × 2 = 6 points, and the blocked point is still counted.
		Assert.Equal(6, board.EnumerateAllPoints().Count());
		// The neighbours of (0,1) are (0,0) and (1,1); the blocked (1,0) is left out, so (0,0)
		// alone has only (0,1).
		Assert.Equal(new[] { new Point(1, 1) }, board.EnumerateNeighbors(0, 1).Where(p => p != new Point(0, 0)).ToArray());
		Assert.Equal(new[] { new Point(0, 1) }, board.EnumerateNeighbors(0, 0).ToArray());
	}
}
