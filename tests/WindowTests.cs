/*
 * Drives the options, profile-select and theme-picker windows through the Ui helpers and checks
 * both the widgets and the state behind them: OptionStore, ServerConnection, Session, the save
 * files and the theme folder. C# runs the field initializer calling Ui.Start before TestSetup's
 * constructor, and the constructor body runs last. So the recording MessageBox.Answer set there
 * replaces the null that Ui.Start left. Tests then assert which prompts appeared and in what
 * order.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.IO.Compression;
using SdlDotNet.Input;
using SdlDotNet.Widgets;
using Xunit;

public class WindowTests : TestSetup
{
	private readonly RecordingPlayer player = Ui.Start();

	private readonly List<string> asked = new List<string>();

	public WindowTests()
	{
		// Each message box is answered without being shown: its text goes into asked, yes/no boxes
		// get Yes, and all others get OK.
		MessageBox.Answer = (text, caption, buttons) =>
		{
			asked.Add(text);
			return buttons == MessageBoxButtons.YesNo ? DialogResult.Yes : DialogResult.OK;
		};
	}

	private static Label OptionLabel(OptionsWindow window, string name)
	{
		return Ui.Find<Label>(window, name);
	}

	[Fact]
	public void OptionsFlipStepTheCounterAndAreSavedByOk()
	{
		OptionsWindow window = new OptionsWindow();
		WindowManager.AddWindow(window);
		// Each of these option labels is pressed once before the counter is checked.
		string[] flips = { "1220739142", "1220739182", "1220739463", "1220739330", "1220739375", "1220739382", "1220739449", "1220740759", "1220740847", "1220740629", "1220740676" };
		foreach (string name in flips)
			Ui.Press(OptionLabel(window, name));
		Label counter = OptionLabel(window, "1220739513");
		Label up = OptionLabel(window, "1220802928");
		Label down = OptionLabel(window, "1220802914");
		// The counter's trailing digits go 0, 10, 0, 10, 9. Down from 0 wraps to 10, up from 10
		// wraps back to 0, and down from 10 gives 9.
		Ui.Press(down);
		Assert.Equal("12207395460", counter.Text);
		Ui.Press(down);
		Assert.Equal("122073954610", counter.Text);
		Ui.Press(up);
		Assert.Equal("12207395460", counter.Text);
		Ui.Press(down);
		Assert.Equal("122073954610", counter.Text);
		Ui.Press(down);
		Assert.Equal("12207395469", counter.Text);

		// Backspace does not close the window; it makes the game screen's message panel visible.
		Ui.Key(Key.Backspace);
		Assert.Contains(window, WindowManager.Windows);
		Assert.True(ScreenManager.GetGameScreen().GetMessagePanel().Visible);

		// This label closes the window and writes every pressed option to OptionStore, including
		// the counter value 9.
		Ui.Press(OptionLabel(window, "1220740724"));
		Assert.DoesNotContain(window, WindowManager.Windows);
		Assert.True(OptionStore.GetAllowOthersToEditMaxConnections() && OptionStore.GetMark() && OptionStore.GetOrderView());
		Assert.Equal(9, OptionStore.GetMaxConnections());

		// The reopened window is never added to the manager, so its labels can only come from the
		// stored options.
		OptionsWindow reopened = new OptionsWindow();
		Assert.Equal("12207395469", OptionLabel(reopened, "1220739513").Text);
		Assert.Equal("12207525341220741047", OptionLabel(reopened, "1220739142").Text);
	}

	/// <summary>
	/// The Profiles button is clicked at its real screen position, and the profile window is
	/// expected to become the active window.
	/// </summary>
	private ProfileSelectWindow OpenProfiles()
	{
		ScreenHost.ShowMainMenu();
		Ui.Click(Ui.Find<Button>(WindowManager.FindWindow(HomeMenu.WindowName), "homeMenu/Profiles"));
		return (ProfileSelectWindow)WindowManager.ActiveWindow;
	}

	private static Logger Logger()
	{
		return (Logger)WindowManager.FindWindow("1220747912");
	}

	[Fact]
	public void ProfileSlotsShowTheirSavesAndStartASession()
	{
		// Setting game type 2 and saving makes the second slot show its save file, while the first
		// stays empty.
		ServerConnection.SetGameType(2);
		ServerConnection.SaveGame(2);
		ProfileSelectWindow window = OpenProfiles();
		Assert.Equal("1220804532", window.FirstButton.Text);
		Assert.Equal("slot2.sav", window.SecondButton.Text);
		// Pressing third and then second leaves only the second selected, so slot selection is
		// exclusive.
		Ui.Press(window.ThirdButton);
		Ui.Press(window.SecondButton);
		Assert.True(window.SecondButton.Selected);
		Assert.False(window.FirstButton.Selected || window.ThirdButton.Selected);

		Ui.Press(Ui.Find<Label>(window, "1220804159"));
		Assert.NotNull(Session.Current);
		Assert.Equal(2, ServerConnection.GameType);
		Assert.Equal("1220804569", Logger().GetMessage());
		Assert.DoesNotContain(window, WindowManager.Windows);

		// Starting again must reuse the one Logger window and overwrite its old text, not open a
		// second one.
		Logger().Write("old");
		window = OpenProfiles();
		Ui.Press(window.SecondButton);
		Ui.Press(Ui.Find<Label>(window, "1220804159"));
		Assert.Single(WindowManager.Windows, w => w is Logger);
		Assert.Equal("1220804569", Logger().GetMessage());
	}

	[Fact]
	public void ProfileLoadOpensABattleForAnEmptySlotOnly()
	{
		// Loading a used slot only prompts and keeps the window open. Loading the empty first slot
		// opens battle/1 and closes the window.
		ServerConnection.SaveGame(2);
		ProfileSelectWindow window = OpenProfiles();
		Ui.Press(window.SecondButton);
		Ui.Press(Ui.Find<Label>(window, "1220804481"));
		Assert.Equal(new[] { "1220804581" }, asked);
		Assert.Contains(window, WindowManager.Windows);

		Ui.Press(window.FirstButton);
		Ui.Press(Ui.Find<Label>(window, "1220804481"));
		Assert.Equal(1, ((BattleWindow)WindowManager.FindWindow("battle/1")).GetSlot());
		Assert.DoesNotContain(window, WindowManager.Windows);
	}

	[Fact]
	public void ProfileDoneSavesOverAUsedSlotAndRefusesAnEmptyOne()
	{
		ServerConnection.SetGameType(3);
		ServerConnection.SaveGame(3);
		File.WriteAllText(Path.Combine(Root, "Saves", "slot3.sav"), "old");
		ProfileSelectWindow window = OpenProfiles();
		// With no slot selected, Done raises two prompts in turn and keeps the window open.
		Label done = Ui.Find<Label>(window, "1220804177");
		Ui.Press(done);
		Assert.Equal(new[] { "1220804374", "1220804452" }, asked);
		Assert.Contains(window, WindowManager.Windows);

		// With slot 3 selected, Done replaces the file's "old" text with "3".
		Ui.Press(window.ThirdButton);
		Ui.Press(done);
		Assert.DoesNotContain(window, WindowManager.Windows);
		Assert.Equal("1220803746", Logger().GetMessage());
		Assert.Equal("3", File.ReadAllText(Path.Combine(Root, "Saves", "slot3.sav")));
	}

	[Fact]
	public void ProfileBackEndsTheSessionAndShowsTheHomeMenu()
	{
		ScreenHost.StartSession(new SessionInfo());
		ProfileSelectWindow window = OpenProfiles();
		// The home menu is removed first, so Back has to bring it back and make it active.
		WindowManager.RemoveWindow(WindowManager.FindWindow(HomeMenu.WindowName));
		Ui.Press(Ui.Find<Label>(window, "1220804527"));
		Assert.False(Session.Running);
		Assert.Null(Session.Current);
		Assert.Same(WindowManager.FindWindow(HomeMenu.WindowName), WindowManager.ActiveWindow);
	}

	/// <summary>
	/// Writes an 8x8 PNG of one colour, creating its folder if needed.
	/// </summary>
	private static void SaveImage(string path, Color color)
	{
		Directory.CreateDirectory(Path.GetDirectoryName(path));
		using (Bitmap bitmap = new Bitmap(8, 8))
		{
			using (Graphics g = Graphics.FromImage(bitmap))
				g.Clear(color);
			bitmap.Save(path, ImageFormat.Png);
		}
	}

	[Fact]
	public void ThemePickerPreviewsAppliesAndImportsThemes()
	{
		// The file name seeded here is the one written into each theme folder below.
		HiddenStrings.Seed(1220803683, "/tok14");
		string themes = AppPaths.ThemesDirectory();
		SaveImage(themes + "Blue/tok14", Color.Blue);
		SaveImage(themes + "Blue/HomeMenu.png", Color.Blue);
		ThemePickerWindow window = new ThemePickerWindow();
		WindowManager.AddWindow(window);
		ComboBox list = Ui.Find<ComboBox>(window, "1220803589");
		// The list is filled on another thread, so the test polls until both themes appear.
		Ui.WaitFor(() => list.Items.Count == 2);
		Assert.Equal(new[] { "Blue", "Default" }, list.Items.ConvertAll(i => i.TextIdentifier).ToArray());

		Ui.Click(list);
		// The click lands on the opened dropdown at a fixed offset below the title bar, which
		// picks Blue and updates the preview.
		Ui.Click(new Point(window.X + 50, window.Y + Window.TitleBarHeight + 242));
		Assert.Equal("Blue", list.SelectedItem.TextIdentifier);
		Assert.Contains(window, WindowManager.Windows);
		PictureBox preview = Ui.Find<PictureBox>(window, "1220803832");
		Assert.Equal(Color.Blue.ToArgb(), preview.Image.GetPixel(new Point(1, 1)).ToArgb());

		// An archive that cannot be read produces one prompt and adds no theme.
		OpenFileDialog.Answer = dialog => { dialog.FileName = Path.Combine(Root, "broken.zip"); return DialogResult.OK; };
		File.WriteAllText(Path.Combine(Root, "broken.zip"), "no archive");
		Ui.Press(Ui.Find<Button>(window, "1220803645"));
		Assert.Equal(new[] { "1220750571" }, asked);

		SaveImage(Path.Combine(Root, "Red", "tok14"), Color.Red);
		// The theme folder takes the archive's name without ".zip", so the inner dot stays in
		// "Red.v2".
		ZipFile.CreateFromDirectory(Path.Combine(Root, "Red"), Path.Combine(Root, "Red.v2.zip"));
		OpenFileDialog.Answer = dialog => { dialog.FileName = Path.Combine(Root, "Red.v2.zip"); return DialogResult.OK; };
		Ui.Press(Ui.Find<Button>(window, "1220803645"));
		Ui.WaitFor(() => list.Items.Count == 3);
		Assert.True(File.Exists(themes + "Red.v2/tok14"));
		Assert.Contains("Red.v2", list.Items.ConvertAll(i => i.TextIdentifier));

		list.SelectItem("Blue");
		Ui.Press(Ui.Find<Button>(window, "1220741962"));
		Assert.DoesNotContain(window, WindowManager.Windows);
		Assert.Equal("Blue", ThemeManager.GetCurrentTheme().GetName());
		ScreenHost.ShowMainMenu();
		// The menu is ticked before sampling, so the Blue theme has been drawn onto the screen.
		Ui.Tick();
		Window home = WindowManager.FindWindow(HomeMenu.WindowName);
		Ui.Tick();
		Assert.Equal(Color.Blue.ToArgb(), SdlDotNet.Graphics.Video.Screen.GetPixel(new Point(home.X + 5, home.Y + 25)).ToArgb());
		// The default theme is restored, because the theme is global state that the following
		// tests would otherwise see.
		ThemeManager.SelectTheme(ThemeManager.DefaultTheme);
		ThemeManager.ApplyTheme();

		ThemePickerWindow other = new ThemePickerWindow();
		WindowManager.AddWindow(other);
		// This button closes the picker.
		Ui.Press(Ui.Find<Button>(other, "1220753530"));
		Assert.DoesNotContain(other, WindowManager.Windows);
	}
}
