using System.Collections.Generic;
using System.Drawing;
using Client.Logic.Graphics;
using Client.Logic.Maps;
using SdlDotNet.Core;
using SdlDotNet.Graphics;
using SdlDotNet.Input;
using SdlDotNet.Widgets;

/// <summary>
/// The window that fills the screen under every other: it holds the party's slots, the info bar,
/// the message panel, and the navigator panel, which gets its keys while shown. While a session
/// runs it draws the player's tags and bars and the scene's NPCs, each at its tile, unless the
/// players are hidden. Its tick hands on the packets the server sent.
/// </summary>
internal sealed class GameScreen : Window
{
	private readonly ScreenPanel navigator;

	private readonly MessageLogPanel messagePanel;

	private readonly CharacterSlotPanel slotPanel;

	private readonly InfoBar infoBar;

	private readonly List<SceneNpc> npcs = new List<SceneNpc>();

	private readonly Map map = new Map();

	private bool playersVisible = true;

	public GameScreen(Size size) : base("gameScreen")
	{
		Size = size;
		BackColor = Color.Black;
		messagePanel = new MessageLogPanel("messagePanel");
		messagePanel.Size = new Size(size.Width - 20, 120);
		messagePanel.Location = new Point(10, size.Height - 150);
		slotPanel = new CharacterSlotPanel("slotPanel");
		slotPanel.Size = new Size(size.Width, 70);
		for (int i = 0; i < 4; i++)
		{
			slotPanel.ShowSlot(i);
		}
		infoBar = new InfoBar("infoBar");
		infoBar.Size = new Size(size.Width, 26);
		infoBar.Location = new Point(0, size.Height - 26);
		navigator = new ScreenPanel("navigator", new WidgetContext());
		navigator.Size = size;
		navigator.Visible = false;
		AddWidget(slotPanel);
		AddWidget(infoBar);
		AddWidget(messagePanel);
		AddWidget(navigator);
	}

	public ScreenPanel GetNavigator()
	{
		return navigator;
	}

	public MessageLogPanel GetMessagePanel()
	{
		return messagePanel;
	}

	public CharacterSlotPanel GetSlotPanel()
	{
		return slotPanel;
	}

	public InfoBar GetInfoBar()
	{
		return infoBar;
	}

	public List<SceneNpc> GetNpcs()
	{
		return npcs;
	}

	public bool ArePlayersVisible()
	{
		return playersVisible;
	}

	public void SetPlayersVisible(bool value)
	{
		playersVisible = value;
	}

	public override void OnTick(TickEventArgs e)
	{
		base.OnTick(e);
		PacketHandler.HandleReceived();
	}

	protected override void DrawContent(Surface buffer)
	{
		if (Session.Running && playersVisible)
		{
			MyPlayer player = Player.GetMyPlayer();
			DrawTarget tiles = new DrawTarget(buffer, new Point(0, 110), Size);
			NameTagRenderer.DrawPlayerTag(tiles, player, map, RenderLayer.Overlay);
			NameTagRenderer.DrawPlayerName(tiles, map, RenderLayer.Overlay, player);
			NameTagRenderer.DrawGuildTag(tiles, map, RenderLayer.Overlay, player);
			NameTagRenderer.DrawPlayerHealth(tiles);
			NameTagRenderer.DrawStatusBars(new DrawTarget(buffer, new Point(0, 70), Size));
			foreach (SceneNpc npc in npcs.ToArray())
			{
				SpriteRenderer.DrawOverlay(tiles, map, RenderLayer.Overlay, npc, Color.White, npc.GetName());
			}
		}
		base.DrawContent(buffer);
	}

	public override void OnKeyboardDown(KeyboardEventArgs e)
	{
		base.OnKeyboardDown(e);
		if (navigator.Visible)
		{
			navigator.RouteKeyDown(e);
		}
	}

	public override void OnKeyboardUp(KeyboardEventArgs e)
	{
		base.OnKeyboardUp(e);
		if (navigator.Visible)
		{
			navigator.RouteKeyUp(e);
		}
	}
}
