using System;
using System.IO;
using Client.Logic.Enums;
using SdlDotNet.Widgets;
using Xunit;

public class StoryTests : TestSetup
{
	private readonly RecordingPlayer player = Ui.Start();

	/// <summary>
	/// Puts NPCs into the running scene, as a map would.
	/// </summary>
	private sealed class AddNpcs : SceneStep
	{
		public StoryAction Action => StoryAction.HidePlayers;

		public string Parameters => "";

		public bool IsBlocking => false;

		public void LoadParameters(string value) { }

		public void Execute(Cursor storyboard)
		{
			storyboard.GetNpcs().Add(new SceneNpc("Bob"));
			storyboard.GetNpcs().Add(new SceneNpc("Ann"));
			storyboard.GetNpcs().Add(new SceneNpc("Bob"));
		}
	}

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

	[Fact]
	public void ABlockRunsItsStepsInOrderAndWaitsAfterTheWarp()
	{
		ScreenManager.GetGameScreen().SetPlayersVisible(true);
		StoryBlock block = Block(new AddNpcs(), Step<HidePlayersAction>(""), Step<MoveNpcAction>("Bob, 3, 4, 0, false"),
			Step<MovePlayerAction>("5,6,3,false"), Step<StopMusicAction>(""), Step<WarpAction>("town,1,2"));
		SequenceRunner.Start(block, 0);
		Ui.WaitFor(() => block.GetCursor() != null && block.GetCursor().IsWaiting());
		Assert.False(ScreenManager.GetGameScreen().ArePlayersVisible());
		Assert.Equal(new[] { 3, 0, 3 }, block.GetCursor().GetNpcs().ConvertAll(n => n.GetX()).ToArray());
		Assert.Equal(4, block.GetCursor().GetNpcs()[2].GetY());
		Assert.Equal(6, Player.GetMyPlayer().GetY());
		Assert.Equal(MovementSpeed.Running, Player.GetMyPlayer().GetSpeed());
		Assert.True(player.Stopped);
		Assert.Equal("1220764917", FrameTimer.Packets[FrameTimer.Packets.Count - 1].Header);
		Assert.NotNull(SequenceRunner.Current());

		Ui.Click(new System.Drawing.Point(400, 300));
		Ui.WaitFor(() => SequenceRunner.Current() == null);
		Assert.Null(SequenceRunner.Current());
		Assert.Equal(new[] { "bth 0", "bth 1", "bth 2", "bth 3", "bth 4", "bth 5", "bth" }, FrameTimer.Requests);
	}

	[Fact]
	public void ASecondStartIsIgnoredAndStopEndsARunEarly()
	{
		StoryBlock waiting = Block(Step<WarpAction>("town,1,2"), Step<HidePlayersAction>(""));
		SequenceRunner.Start(waiting, 0);
		Ui.WaitFor(() => waiting.GetCursor() != null && waiting.GetCursor().IsWaiting());
		ScreenManager.GetGameScreen().SetPlayersVisible(true);
		StoryBlock other = Block(Step<HidePlayersAction>(""));
		SequenceRunner.Start(other, 0);
		Assert.Same(waiting, SequenceRunner.Current());

		SequenceRunner.Stop();
		Ui.WaitFor(() => SequenceRunner.Current() == null);
		Assert.Null(SequenceRunner.Current());
		Assert.Null(other.GetCursor());
		Assert.True(ScreenManager.GetGameScreen().ArePlayersVisible());
	}

	[Fact]
	public void AParameterStringWithTooFewFieldsThrowsOnIndexing()
	{
		Assert.Throws<IndexOutOfRangeException>(() => Step<MoveNpcAction>("Bob,3,4,0"));
		Assert.Throws<IndexOutOfRangeException>(() => Step<MovePlayerAction>("5,6,3"));
		Assert.Throws<IndexOutOfRangeException>(() => Step<WarpAction>("town,1"));
	}

	[Fact]
	public void LoadersFillTheirTablesAndReportAShortPacket()
	{
		WindowManager.AddWindow(new Logger());
		string[] blocks = new string[Config.cng + 2];
		string[] slots = new string[Config.cmw * 3 + 1];
		for (int i = 0; i <= Config.cng; i++)
			blocks[i + 1] = "block" + i;
		for (int i = 0; i < Config.cmw; i++)
		{
			slots[i * 3 + 2] = "slot" + i;
			slots[i * 3 + 3] = i.ToString();
		}
		DrawableLoader.InitDrawables();
		DrawableLoader.Load(blocks);
		SlotLoader.InitSlots();
		SlotLoader.Load(slots);
		Assert.Equal(100, DrawableLoader.Progress());
		Assert.Equal("block7", DrawableLoader.Drawables().GetDrawable(7).GetName());
		Assert.Equal(100, SlotLoader.Progress());
		Assert.Equal(42, SlotLoader.Slots().GetSlot(42).Count());
		Assert.EndsWith("99%", ((Logger)WindowManager.FindWindow("1220747912")).GetMessage());

		SlotLoader.InitSlots();
		SlotLoader.Load(new string[10]);
		Assert.True(SlotLoader.Progress() < 100);
		Assert.Null(SlotLoader.Slots().GetSlot(5));
		Assert.Contains("IndexOutOfRangeException", File.ReadAllText(Path.Combine(Root, "errors.log")));
	}
}
