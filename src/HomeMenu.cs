using System;
using System.Drawing;
using System.IO;
using Client.Logic.Enums;
using SdlDotNet.Widgets;
using Forms = System.Windows.Forms;

/// <summary>
/// The home menu: a button for each window of the program, for the navigator's home and its two
/// dialogs, and for the script editor. It draws the current theme's "HomeMenu" image behind them.
/// </summary>
internal sealed class HomeMenu : BaseScreen
{
	public const string WindowName = "homeMenu";

	public HomeMenu() : base(WindowName)
	{
		Windowed = true;
		Text = "Client";
		TitleBar.CloseButton.Visible = false;
		Size = new Size(220, 380);
		// At the right edge, clear of the navigator's menus in the middle and on the left.
		Location = new Point(SdlDotNet.Graphics.Video.Screen.Width - Width - 10, 10);
		BackgroundImageSizeMode = ImageSizeMode.StretchImage;
		AddButton("Profiles", 0, (s, e) => OpenProfiles());
		AddButton("Options", 1, (s, e) => WindowManager.AddWindow(new OptionsWindow()));
		AddButton("Themes", 2, (s, e) => WindowManager.AddWindow(new ThemePickerWindow()));
		AddButton("Map editor", 3, (s, e) => WindowManager.AddWindow(new MapEditorForm()));
		AddButton("Navigator", 4, (s, e) => ShowOnNavigator(ScreenNavigator.ShowHome));
		AddButton("Input dialog", 5, (s, e) => ShowOnNavigator(() => ScreenNavigator.ShowWidget(new InputDialog("inputDialog"))));
		AddButton("Item menu", 6, (s, e) => ShowOnNavigator(() => ScreenNavigator.ShowWidget(new ChoiceMenuWindow("itemMenu", new ItemHandle(1), MenuKind.Play))));
		AddButton("Script editor", 7, (s, e) => OpenScriptEditor());
	}

	/// <summary>
	/// Shows a menu on the navigator and leaves the keys with it.
	/// </summary>
	private static void ShowOnNavigator(Action show)
	{
		show();
		ScreenHost.GetInstance().GetNavigator().Focus();
	}

	/// <summary>
	/// Asks for a file, then opens it in a syntax editor on a tab named after it.
	/// </summary>
	private static void OpenScriptEditor()
	{
		OpenFileDialog dialog = new OpenFileDialog();
		if (dialog.ShowDialog() != DialogResult.OK)
		{
			return;
		}
		Forms.TabPage page = new Forms.TabPage(Path.GetFileName(dialog.FileName));
		SyntaxEditorHost editor = new SyntaxEditorHost();
		editor.AddToTabPage(page);
		editor.SetDocumentName(dialog.FileName);
		editor.SetDocumentText(File.ReadAllText(dialog.FileName));
		Forms.TabControl tabs = new Forms.TabControl();
		tabs.Dock = Forms.DockStyle.Fill;
		tabs.TabPages.Add(page);
		Forms.Form window = new Forms.Form();
		window.Text = Path.GetFileName(dialog.FileName);
		window.ClientSize = new Size(500, 400);
		window.Controls.Add(tabs);
		window.Show();
	}

	private void AddButton(string text, int row, EventHandler<MouseButtonEventArgs> click)
	{
		Button button = new Button("homeMenu/" + text);
		button.Text = text;
		button.Size = new Size(180, 34);
		button.Location = new Point(20, 15 + row * 44);
		button.Click += click;
		AddWidget(button);
	}

	/// <summary>
	/// Opens the profile window with each slot's save file name on its button.
	/// </summary>
	private static void OpenProfiles()
	{
		ProfileSelectWindow window = new ProfileSelectWindow();
		window.SetButtonText(window.FirstButton, ServerConnection.SaveFileName(1));
		window.SetButtonText(window.SecondButton, ServerConnection.SaveFileName(2));
		window.SetButtonText(window.ThirdButton, ServerConnection.SaveFileName(3));
		WindowManager.AddWindow(window);
	}

	public override void OnTick(SdlDotNet.Core.TickEventArgs e)
	{
		base.OnTick(e);
		BackgroundImage = ThemeManager.GetImage("HomeMenu");
	}
}
