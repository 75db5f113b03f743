using System.Drawing;
using Client.Logic.Enums;
using SdlDotNet.Core;
using SdlDotNet.Input;
using SdlDotNet.Widgets;
using Xunit;

public class NavigationTests : TestSetup
{
	private readonly RecordingPlayer player = Ui.Start();

	private ScreenPanel Navigator => GameHost2.GetInstance().GetNavigator();

	private static Button HomeButton(string text)
	{
		return Ui.Find<Button>((Window)WindowManager.FindWindow(HomeMenu.WindowName), "homeMenu/" + text);
	}

	[Fact]
	public void HomeMenuOpensEachWindowAndTheNavigatorHome()
	{
		GameHost2.ShowMainMenu();
		Ui.Click(HomeButton("Options"));
		Assert.IsType<OptionsWindow>(WindowManager.ActiveWindow);
		WindowManager.ActiveWindow.Close();
		Ui.Click(HomeButton("Themes"));
		Assert.IsType<ThemePickerWindow>(WindowManager.ActiveWindow);
		ComboBox themes = Ui.Find<ComboBox>(WindowManager.ActiveWindow, "1220803589");
		Ui.WaitFor(() => themes.SelectedItem != null);
		WindowManager.ActiveWindow.Close();
		Ui.Click(HomeButton("Profiles"));
		Assert.IsType<ProfileSelectWindow>(WindowManager.ActiveWindow);
		WindowManager.ActiveWindow.Close();
		Ui.Click(HomeButton("Navigator"));
		Assert.True(Navigator.Visible);
		Assert.Equal(3, Navigator.GetChildren().Count);
		Assert.Same(ScreenManager.GetGameScreen(), WindowManager.ActiveWindow);
	}

	private static Point ArrowLocation(OptionMenu menu)
	{
		return Ui.Find<ArrowWidget>(menu, "selecteur").Location;
	}

	[Fact]
	public void OptionMenuMovesItsArrowWithWrapAndOpensTheMatchingPanel()
	{
		ScreenNavigator.ShowHome();
		OptionMenu menu = (OptionMenu)Navigator.FindChild("1220751514");
		Ui.Key(Key.UpArrow);
		Assert.Equal(new Point(18, 143), ArrowLocation(menu));
		Ui.Key(Key.DownArrow);
		Assert.Equal(new Point(18, 23), ArrowLocation(menu));
		Ui.Key(Key.DownArrow);
		Assert.Equal(new Point(18, 53), ArrowLocation(menu));
		Assert.Equal(new[] { "selectionMenu", "selectionMenu", "selectionMenu" }, player.Played);

		Ui.Key(Key.Return);
		Assert.IsType<ky>(Navigator.GetChildren()[0]);
		Assert.Equal(1, ((ky)Navigator.GetChildren()[0]).ItemId);
		Assert.Equal("validation", player.Played[3]);

		ScreenNavigator.ShowHome();
		Ui.Click(Ui.Find<Label>((OptionMenu)Navigator.FindChild("1220751514"), "Quitter"));
		Assert.IsType<nd>(Navigator.GetChildren()[0]);
	}

	[Fact]
	public void InputDialogButtonsPassOnTheTextHideThePanelAndPlayTheirNotice()
	{
		Player.GetMyPlayer().Name = "Pat";
		string[] buttons = { "1220742695", "1220742695", "1220742724", "1220753530" };
		string[] typed = { "hello", "", "", "" };
		string[] sent = { "btj hello", "btj ", "btj Pat", null };
		for (int i = 0; i < buttons.Length; i++)
		{
			FrameTimer.Requests.Clear();
			InputDialog dialog = new InputDialog("dialog");
			ScreenNavigator.ShowWidget(dialog);
			Ui.Click(Ui.Find<TextBox>(dialog, "1220742672"));
			Ui.Type(typed[i]);
			Ui.Click(Ui.Find<Button>(dialog, buttons[i]));
			Assert.False(Navigator.Visible);
			Assert.Equal(sent[i] == null ? new string[0] : new[] { sent[i] }, FrameTimer.Requests);
			Assert.Equal(i == 3 ? "1220753250" : "1220749319", player.Played[player.Played.Count - 1]);
		}
	}

	[Fact]
	public void ChoiceMenuActsOnItsItemByClickAndKeysAndBackspaceRemovesIt()
	{
		ChoiceMenuWindow play = new ChoiceMenuWindow("choice", new ItemHandle(7), MenuKind.Play);
		ScreenNavigator.ShowWidget(play);
		Ui.Click(Ui.Find<Label>(play, "1220740387"));
		Assert.Equal(new[] { "PlayItem 7" }, FrameTimer.Requests);
		Assert.False(Navigator.Visible);

		ChoiceMenuWindow edit = new ChoiceMenuWindow("choice", new ItemHandle(8), MenuKind.Edit);
		ScreenNavigator.ShowWidget(edit);
		Ui.Key(Key.Return);
		Ui.Key(Key.DownArrow);
		Ui.Key(Key.Return);
		Assert.Equal(new[] { "PlayItem 7", "EditItem 8" }, FrameTimer.Requests);

		ChoiceMenuWindow other = new ChoiceMenuWindow("choice", new ItemHandle(9), MenuKind.Edit);
		ScreenNavigator.ShowWidget(other);
		Ui.Key(Key.UpArrow);
		Ui.Key(Key.Return);
		Assert.Equal("DeleteItem 9", FrameTimer.Requests[2]);

		ChoiceMenuWindow removed = new ChoiceMenuWindow("choice", new ItemHandle(10), MenuKind.Play);
		ScreenNavigator.ShowWidget(removed);
		Ui.Key(Key.Backspace);
		Assert.Empty(Navigator.GetChildren());
		Assert.Equal("1220753250", player.Played[player.Played.Count - 1]);
	}

	private sealed class Probe : HostedPanel
	{
		public int Keys, Clicks, Ticks;

		public Probe(string name, Point location) : base(name)
		{
			Location = location;
			Size = new Size(50, 50);
		}

		public override void OnKeyboardDown(KeyboardEventArgs e) { Keys++; }

		public override void OnMouseDown(SdlDotNet.Widgets.MouseButtonEventArgs e) { Clicks++; }

		public override void OnTick(TickEventArgs e) { Ticks++; }
	}

	[Fact]
	public void ScreenPanelRoutesKeysClicksAndTicksToItsChildren()
	{
		ScreenPanel panel = Navigator;
		panel.Visible = true;
		Probe first = new Probe("first", new Point(10, 10));
		Probe second = new Probe("second", new Point(40, 40));
		panel.AddChildAndFocus(first, true);
		panel.AddChildAndFocus(first, false);
		panel.AddChild(second);
		Assert.Equal(2, panel.GetChildren().Count);
		Assert.True(first.IsActive());
		Assert.False(ScreenNavigator.CanShowPanel());

		panel.RouteKeyDown(new KeyboardEventArgs(Key.Space, ' '));
		panel.FocusChildByName("second");
		panel.RouteKeyDown(new KeyboardEventArgs(Key.Space, ' '));
		Assert.Equal(1, first.Keys);
		Assert.Equal(1, second.Keys);

		Ui.Click(new Point(45, 45));
		Assert.Equal(1, first.Clicks);
		Assert.Equal(0, second.Clicks);
		Ui.Click(new Point(80, 80));
		Assert.Equal(1, second.Clicks);
		Assert.True(first.Ticks >= 4 && second.Ticks == first.Ticks);

		panel.RemoveChild(first);
		Assert.True(ScreenNavigator.CanShowPanel());
	}
}
