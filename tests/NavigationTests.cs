/*
 * Checks the home menu, the screen navigator and the panels, menus and dialogs it hosts by sending
 * clicks and keys through Ui. Results are read from WindowManager, the navigator's children,
 * ServerConnection.Requests, the last sound played and the recording music player created before
 * each test. Probe is a plain HostedPanel that counts the key, mouse-down and tick calls it
 * receives, so the routing test can see which child got each one.
 */
using System.Drawing;
using Client.Logic.Enums;
using SdlDotNet.Core;
using SdlDotNet.Input;
using SdlDotNet.Widgets;
using Xunit;

public class NavigationTests : TestSetup
{
	private readonly RecordingPlayer player = Ui.Start();

	private ScreenPanel Navigator => ScreenHost.GetInstance().GetNavigator();

	private static Button HomeButton(string text)
	{
		return Ui.Find<Button>((Window)WindowManager.FindWindow(HomeMenu.WindowName), "homeMenu/" + text);
	}

	[Fact]
	public void HomeMenuOpensEachWindowAndTheNavigatorHome()
	{
		ScreenHost.ShowMainMenu();
		Ui.Click(HomeButton("Options"));
		Assert.IsType<OptionsWindow>(WindowManager.ActiveWindow);
		WindowManager.ActiveWindow.Close();
		Ui.Click(HomeButton("Themes"));
		Assert.IsType<ThemePickerWindow>(WindowManager.ActiveWindow);
		ComboBox themes = Ui.Find<ComboBox>(WindowManager.ActiveWindow, "1220803589");
		// The test waits until the theme list has a selected item before closing the window.
		Ui.WaitFor(() => themes.SelectedItem != null);
		WindowManager.ActiveWindow.Close();
		Ui.Click(HomeButton("Profiles"));
		Assert.IsType<ProfileSelectWindow>(WindowManager.ActiveWindow);
		WindowManager.ActiveWindow.Close();
		Ui.Click(HomeButton("Navigator"));
		Assert.True(Navigator.Visible);
		// Opening the navigator shows it with three children and makes the game screen the active
		// window.
		Assert.Equal(3, Navigator.GetChildren().Count);
		Assert.Same(ScreenManager.GetGameScreen(), WindowManager.ActiveWindow);

		// After Return and reopening, the arrow starts back at y = 23, and one Down moves it 30
		// pixels to 53.
		Ui.Key(Key.Return);
		Ui.Click(HomeButton("Navigator"));
		Ui.Key(Key.DownArrow);
		Assert.Equal(new Point(18, 53), ArrowLocation((OptionMenu)Navigator.FindChild("1220751514")));
	}

	[Fact]
	public void ScriptEditorOpensThePickedFileOnItsTab()
	{
		ScreenHost.ShowMainMenu();
		// The program makes the UI-thread control on its one thread; here that is the test's.
		typeof(UiHost).GetField("handle", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).SetValue(null, null);
		int open = System.Windows.Forms.Application.OpenForms.Count;
		// A cancelled file dialog opens no form, so the count of open forms stays the same.
		OpenFileDialog.Answer = dialog => DialogResult.Cancel;
		Ui.Click(HomeButton("Script editor"));
		Assert.Equal(open, System.Windows.Forms.Application.OpenForms.Count);

		string file = System.IO.Path.Combine(Root, "intro.txt");
		System.IO.File.WriteAllText(file, "line one\nline two");
		OpenFileDialog.Answer = dialog => { dialog.FileName = file; return DialogResult.OK; };
		Ui.Click(HomeButton("Script editor"));
		// The editor is the first form past those counted before, so it sits at index open.
		System.Windows.Forms.Form window = System.Windows.Forms.Application.OpenForms[open];
		// The first tab is named after the file, its Tag holds the editor host with the full path,
		// and the text is split at the newline into two lines.
		System.Windows.Forms.TabPage page = ((System.Windows.Forms.TabControl)window.Controls[0]).TabPages[0];
		Assert.Equal("intro.txt", page.Text);
		Assert.Equal(file, ((SyntaxEditorHost)page.Tag).GetDocumentName());
		Assert.Equal(new[] { "line one", "line two" }, ((SyntaxEditorHost)page.Tag).GetSyntaxBox().Document.Lines);
		window.Close();
	}

	private static Point ArrowLocation(OptionMenu menu)
	{
		return Ui.Find<ArrowWidget>(menu, "selecteur").Location;
	}

	[Fact]
	public void OptionMenuMovesItsArrowWithWrapAndOpensTheMatchingPanel()
	{
		// The sound files are written first, since LastPlayed is checked for the selection sound.
		System.IO.File.WriteAllText(AppPaths.SoundPath + "selectionMenu", "x");
		System.IO.File.WriteAllText(AppPaths.SoundPath + "validation", "x");
		ScreenNavigator.ShowHome();
		OptionMenu menu = (OptionMenu)Navigator.FindChild("1220751514");
		// Up from the first entry (y = 23) wraps to the last at 143, and Down from there wraps
		// back; entries are 30 pixels apart, so there are five.
		Ui.Key(Key.UpArrow);
		Assert.Equal(new Point(18, 143), ArrowLocation(menu));
		Ui.Key(Key.DownArrow);
		Assert.Equal(new Point(18, 23), ArrowLocation(menu));
		Ui.Key(Key.DownArrow);
		Assert.Equal(new Point(18, 53), ArrowLocation(menu));
		// Moving plays the selection sound through Sound, not the music player, which records
		// nothing.
		Assert.Equal(AppPaths.SoundPath + "selectionMenu", SdlDotNet.Audio.Sound.LastPlayed);
		Assert.Empty(player.Played);

		// With sound turned off in settings.xml, Return opens the options panel without a new
		// sound, so LastPlayed still names the selection sound.
		System.IO.File.WriteAllText(System.IO.Path.Combine(Root, "settings.xml"), "<Options><Sound>False</Sound></Options>");
		Ui.Key(Key.Return);
		Assert.IsType<OptionsPanel>(Navigator.GetChildren()[0]);
		Assert.Equal(AppPaths.SoundPath + "selectionMenu", SdlDotNet.Audio.Sound.LastPlayed);
		// After one tick the options panel is drawn, so the screen centre is no longer black.
		Ui.Tick();
		Assert.NotEqual(Color.Black.ToArgb(), SdlDotNet.Graphics.Video.Screen.GetPixel(new Point(400, 300)).ToArgb());

		ScreenNavigator.ShowHome();
		// The label Quitter is expected to open the help panel, and Resume to hide the navigator
		// and clear its children.
		Ui.Click(Ui.Find<Label>((OptionMenu)Navigator.FindChild("1220751514"), "Quitter"));
		Assert.IsType<HelpPanel>(Navigator.GetChildren()[0]);

		ScreenNavigator.ShowHome();
		Ui.Click(Ui.Find<Label>((OptionMenu)Navigator.FindChild("1220751514"), "Resume"));
		Assert.False(Navigator.Visible);
		Assert.Empty(Navigator.GetChildren());
	}

	[Fact]
	public void InputDialogButtonsPassOnTheTextHideThePanelAndPlayTheirNotice()
	{
		Player.GetMyPlayer().Name = "Pat";
		// The arrays pair by index: the first button, used twice, sends whatever was typed even
		// when empty; the second sends the player's name when nothing is typed; the last sends
		// nothing and plays a different notice.
		string[] buttons = { "1220742695", "1220742695", "1220742724", "1220753530" };
		string[] typed = { "hello", "", "", "" };
		string[] sent = { "SendCopiedText hello", "SendCopiedText ", "SendCopiedText Pat", null };
		System.IO.File.WriteAllText(AppPaths.SoundPath + "1220749319", "x");
		System.IO.File.WriteAllText(AppPaths.SoundPath + "1220753250", "x");
		ScreenHost.ShowMainMenu();
		for (int i = 0; i < buttons.Length; i++)
		{
			// Requests is cleared each round so only the current button's request is compared.
			ServerConnection.Requests.Clear();
			Ui.Click(HomeButton("Input dialog"));
			InputDialog dialog = (InputDialog)Navigator.GetChildren()[0];
			Ui.Click(Ui.Find<TextBox>(dialog, "1220742672"));
			Ui.Type(typed[i]);
			Ui.Click(Ui.Find<Button>(dialog, buttons[i]));
			Assert.False(Navigator.Visible);
			Assert.Equal(sent[i] == null ? new string[0] : new[] { sent[i] }, ServerConnection.Requests);
			Assert.Equal(AppPaths.SoundPath + (i == 3 ? "1220753250" : "1220749319"), SdlDotNet.Audio.Sound.LastPlayed);
		}
	}

	[Fact]
	public void ChoiceMenuActsOnItsItemByClickAndKeysAndBackspaceRemovesIt()
	{
		System.IO.File.WriteAllText(AppPaths.SoundPath + "1220753250", "x");
		ScreenHost.ShowMainMenu();
		Ui.Click(HomeButton("Item menu"));
		ChoiceMenuWindow play = (ChoiceMenuWindow)Navigator.GetChildren()[0];
		// Clicking the label sends PlayItem for the handle and hides the navigator.
		Ui.Click(Ui.Find<Label>(play, "1220740387"));
		Assert.Equal(new[] { "PlayItem 1" }, ServerConnection.Requests);
		Assert.False(Navigator.Visible);

		ChoiceMenuWindow edit = new ChoiceMenuWindow("choice", new ItemHandle(8), MenuKind.Edit);
		ScreenNavigator.ShowWidget(edit);
		// Of the two Returns with one Down between them, only one request results: EditItem 8.
		Ui.Key(Key.Return);
		Ui.Key(Key.DownArrow);
		Ui.Key(Key.Return);
		Assert.Equal(new[] { "PlayItem 1", "EditItem 8" }, ServerConnection.Requests);

		ChoiceMenuWindow other = new ChoiceMenuWindow("choice", new ItemHandle(9), MenuKind.Edit);
		ScreenNavigator.ShowWidget(other);
		// Up then Return picks the entry that sends DeleteItem 9.
		Ui.Key(Key.UpArrow);
		Ui.Key(Key.Return);
		Assert.Equal("DeleteItem 9", ServerConnection.Requests[2]);

		ChoiceMenuWindow removed = new ChoiceMenuWindow("choice", new ItemHandle(10), MenuKind.Play);
		ScreenNavigator.ShowWidget(removed);
		// Backspace closes the menu, leaving the navigator empty, and plays the notice sound.
		Ui.Key(Key.Backspace);
		Assert.Empty(Navigator.GetChildren());
		Assert.Equal(AppPaths.SoundPath + "1220753250", SdlDotNet.Audio.Sound.LastPlayed);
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
		// Adding first twice keeps one copy, so the count is 2, and first stays active;
		// CanShowPanel is false while first is there and becomes true once it is removed, even
		// with second still present.
		panel.AddChildAndFocus(first, true);
		panel.AddChildAndFocus(first, false);
		panel.AddChild(second);
		Assert.Equal(2, panel.GetChildren().Count);
		Assert.True(first.IsActive());
		Assert.False(ScreenNavigator.CanShowPanel());

		// Keys go to the focused child only: the first Space reaches first and, after
		// FocusChildByName, the next reaches second.
		panel.RouteKeyDown(new KeyboardEventArgs(Key.Space, ' '));
		panel.FocusChildByName("second");
		panel.RouteKeyDown(new KeyboardEventArgs(Key.Space, ' '));
		Assert.Equal(1, first.Keys);
		Assert.Equal(1, second.Keys);

		// (45,45) lies in both 50-pixel boxes, 10 to 59 and 40 to 89, and only first receives it;
		// (80,80) is inside second alone.
		Ui.Click(new Point(45, 45));
		Assert.Equal(1, first.Clicks);
		Assert.Equal(0, second.Clicks);
		Ui.Click(new Point(80, 80));
		Assert.Equal(1, second.Clicks);
		// Both children receive the same number of ticks, at least four by this point.
		Assert.True(first.Ticks >= 4 && second.Ticks == first.Ticks);

		panel.RemoveChild(first);
		Assert.True(ScreenNavigator.CanShowPanel());
	}
}
