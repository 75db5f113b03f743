/*
 * Runs scripted story sequences: packets build a StoryBlock of steps, SequenceRunner executes it,
 * and the tests check the game screen, the player, the NPCs, the music and what was sent to the
 * server. Step builds one step from its parameter string, Block gathers steps into a block named
 * scene, and Drawables builds a full drawables packet with a name for every index from 0 to
 * Config.MaxDrawables. Loader packets are also checked for progress and for how a short packet is
 * logged.
 */
using System;
using System.IO;
using Client.Logic.Enums;
using SdlDotNet.Widgets;
using Xunit;

public class StoryTests : TestSetup
{
	private readonly RecordingPlayer player = Ui.Start();

	private static T Step<T>(string parameters) where T : SceneStep, new()
	{
		T step = new T();
		step.LoadParameters(parameters);
		return step;
	}

	private static StoryBlock Block(params SceneStep[] steps)
	{
		StoryBlock block = new StoryBlock();
		block.SetName("scene");
		foreach (SceneStep step in steps)
			block.AddCommand(step);
		return block;
	}

	/// <summary>
	/// A drawables packet with a name for each block.
	/// </summary>
	private static string[] Drawables()
	{
		// The size is MaxDrawables + 2: the header plus MaxDrawables + 1 names.
		string[] packet = new string[Config.MaxDrawables + 2];
		packet[0] = "drawables";
		for (int i = 0; i <= Config.MaxDrawables; i++)
			packet[i + 1] = "block" + i;
		return packet;
	}

	[Fact]
	public void AStoryPacketRunsItsStepsInOrderAndWaitsAfterTheWarp()
	{
		ScreenManager.GetGameScreen().SetPlayersVisible(true);
		WindowManager.AddWindow(new Logger());
		// Bob is sent twice, so three NPCs are listed; MoveFNPC moves both Bobs to x = 3 while Ann
		// stays at 0.
		PacketHandler.Handle(new[] { "npc", "Bob", "0", "0" });
		PacketHandler.Handle(new[] { "npc", "Ann", "0", "0" });
		PacketHandler.Handle(new[] { "npc", "Bob", "1", "1" });
		PacketHandler.Handle(Drawables());
		// The packet gives block index 7 and then pairs of command name and parameters, run in
		// order; the run waits after Warp.
		PacketHandler.Handle(new[] { "story", "7", "HidePlayers", "", "MoveFNPC", "Bob, 3, 4, 0, false", "MovePlayer", "5,6,3,false", "StopMusic", "", "Warp", "town,1,2" });
		StoryBlock block = DrawableLoader.Current();
		Assert.Same(DrawableLoader.Drawables().GetDrawable(7), block);
		// The test polls until the cursor reports that it is waiting.
		Ui.WaitFor(() => block.GetCursor() != null && block.GetCursor().IsWaiting());
		Assert.False(ScreenManager.GetGameScreen().ArePlayersVisible());
		Assert.Equal(new[] { 3, 0, 3 }, block.GetCursor().GetNpcs().ConvertAll(n => n.GetX()).ToArray());
		Assert.Equal(4, block.GetCursor().GetNpcs()[2].GetY());
		// MovePlayer 5,6,3,false leaves the player at y = 6, and its third field 3 is expected to
		// give Running.
		Assert.Equal(6, Player.GetMyPlayer().GetY());
		Assert.Equal(MovementSpeed.Running, Player.GetMyPlayer().GetSpeed());
		Assert.True(player.Stopped);
		Assert.Equal("1220764917", ServerConnection.Packets[ServerConnection.Packets.Count - 1].Header);
		Assert.NotNull(SequenceRunner.Current());

		// A click ends the wait: one SendStoryStep for each step 0 to 4, then SendStoryEnd.
		Ui.Click(new System.Drawing.Point(400, 300));
		Ui.WaitFor(() => SequenceRunner.Current() == null);
		Assert.Null(SequenceRunner.Current());
		Assert.Equal(new[] { "SendStoryStep 0", "SendStoryStep 1", "SendStoryStep 2", "SendStoryStep 3", "SendStoryStep 4", "SendStoryEnd", }, ServerConnection.Requests);
		// server.log puts the warp packet between the last step and the end; \r is stripped so
		// line endings compare alike.
		Assert.EndsWith("SendStoryStep 4\npacket 1220764917\nSendStoryEnd\n", File.ReadAllText(Path.Combine(Root, "server.log")).Replace("\r", ""));
	}

	[Fact]
	public void ASecondStartIsIgnoredAndStopEndsARunEarly()
	{
		StoryBlock waiting = Block(Step<WarpAction>("town,1,2"), Step<HidePlayersAction>(""));
		SequenceRunner.Start(waiting, 0);
		Ui.WaitFor(() => waiting.GetCursor() != null && waiting.GetCursor().IsWaiting());
		ScreenManager.GetGameScreen().SetPlayersVisible(true);
		StoryBlock other = Block(Step<HidePlayersAction>(""));
		// A second Start while a run is waiting is ignored, so the first block stays current.
		SequenceRunner.Start(other, 0);
		Assert.Same(waiting, SequenceRunner.Current());

		// Stop ends the run before HidePlayers, so the players stay visible and the other block
		// never gets a cursor.
		SequenceRunner.Stop();
		Ui.WaitFor(() => SequenceRunner.Current() == null);
		Assert.Null(SequenceRunner.Current());
		Assert.Null(other.GetCursor());
		Assert.True(ScreenManager.GetGameScreen().ArePlayersVisible());
	}

	[Fact]
	public void AParameterStringWithTooFewFieldsThrowsOnIndexing()
	{
		// Each string is one field short, and LoadParameters is expected to throw
		// IndexOutOfRangeException.
		Assert.Throws<IndexOutOfRangeException>(() => Step<MoveNpcAction>("Bob,3,4,0"));
		Assert.Throws<IndexOutOfRangeException>(() => Step<MovePlayerAction>("5,6,3"));
		Assert.Throws<IndexOutOfRangeException>(() => Step<WarpAction>("town,1"));
	}

	[Fact]
	public void LoaderPacketsFillTheTablesAndAShortOneIsReported()
	{
		WindowManager.AddWindow(new Logger());
		// Header, then three fields per slot: index i * 3 + 1 stays null, the name goes at i * 3 +
		// 2 and the count text at i * 3 + 3.
		string[] slots = new string[Config.MaxSlots * 3 + 1];
		slots[0] = "slots";
		for (int i = 0; i < Config.MaxSlots; i++)
		{
			slots[i * 3 + 2] = "slot" + i;
			slots[i * 3 + 3] = i.ToString();
		}
		PacketHandler.Handle(Drawables());
		PacketHandler.Handle(slots);
		Assert.Equal(100, DrawableLoader.Progress());
		Assert.Equal("block7", DrawableLoader.Drawables().GetDrawable(7).GetName());
		Assert.Equal(100, SlotLoader.Progress());
		Assert.Equal(42, SlotLoader.Slots().GetSlot(42).Count());
		// The logger's last message shows the progress it reported, ending in 99%.
		Assert.EndsWith("99%", ((Logger)WindowManager.FindWindow("1220747912")).GetMessage());

		// A short packet is caught: progress stays below 100, entry 5 stays null and the exception
		// is written to errors.log.
		PacketHandler.Handle(new[] { "drawables", "a", "b" });
		Assert.True(DrawableLoader.Progress() < 100);
		Assert.Null(DrawableLoader.Drawables().GetDrawable(5));
		Assert.Contains("IndexOutOfRangeException", File.ReadAllText(Path.Combine(Root, "errors.log")));
	}

	[Fact]
	public void TheSessionStartIsAnsweredFromServerTxtAndTheGameScreenDrawsThePlayer()
	{
		// server.txt answers the session start with one packet per line, fields split on '|'.
		File.WriteAllText(Path.Combine(Root, "server.txt"), string.Join("\n",
			"player|Pat|ok|Knights|Admin|3|2|40|80",
			"member|0|true|2|9|Male|Poisoned|0|30|60|30",
			"message|Welcome",
			"info|1|2|3|4|5",
			"npc|Bob|8|2"));
		GameScreen screen = ScreenManager.GetGameScreen();
		screen.SetPlayersVisible(true);
		Player.GetInstance().GetMyPlayers()[0].MaxHP = 0;
		Player.GetMyPlayer().MaxBelly = 0;
		ScreenHost.StartSession(new SessionInfo());
		Ui.Tick();
		ServerConnection.SetGameType(1);
		// The message panel is hidden here, and the next tick is expected to show it again.
		screen.GetMessagePanel().Visible = false;
		Ui.Tick();
		Assert.Equal("Pat", Player.GetMyPlayer().Name);
		Assert.Equal(AccessLevel.Admin, Player.GetMyPlayer().Access);
		Assert.Equal(PlayerStatus.Poisoned, Player.GetInstance().GetMyPlayers()[0].GetStatus());
		Assert.Equal("Bob", screen.GetNpcs()[0].GetName());
		Assert.True(screen.GetMessagePanel().Visible);
		Assert.Contains("SetGameType 1", File.ReadAllText(Path.Combine(Root, "server.log")));
		Ui.Tick();
		// The point 3 * 32 + 2, 110 + 2 * 32 + 33 lies in the cell for x = 3, y = 2 below a
		// 110-pixel offset; hiding the players turns it black.
		Assert.Equal(System.Drawing.Color.LimeGreen.ToArgb(), SdlDotNet.Graphics.Video.Screen.GetPixel(new System.Drawing.Point(3 * 32 + 2, 110 + 2 * 32 + 33)).ToArgb());

		screen.SetPlayersVisible(false);
		Ui.Tick();
		Assert.Equal(System.Drawing.Color.Black.ToArgb(), SdlDotNet.Graphics.Video.Screen.GetPixel(new System.Drawing.Point(3 * 32 + 2, 110 + 2 * 32 + 33)).ToArgb());
		// Ends the session this test started.
		Session.End();
	}
}
