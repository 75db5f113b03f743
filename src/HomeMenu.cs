using System;
using System.Drawing;
using SdlDotNet.Widgets;

/// <summary>
/// The home menu: a button for each window of the program and one for the navigator's home. It
/// draws the current theme's "HomeMenu" image behind them.
/// </summary>
internal sealed class HomeMenu : BaseScreen
{
	public const string WindowName = "homeMenu";

	public HomeMenu() : base(WindowName)
	{
		Windowed = true;
		Text = "Client";
		TitleBar.CloseButton.Visible = false;
		Size = new Size(220, 250);
		Location = DrawingSupport.GetCenter(SdlDotNet.Graphics.Video.Screen.Size, Size);
		BackgroundImageSizeMode = ImageSizeMode.StretchImage;
		AddButton("Profiles", 0, (s, e) => OpenProfiles());
		AddButton("Options", 1, (s, e) => WindowManager.AddWindow(new OptionsWindow()));
		AddButton("Themes", 2, (s, e) => WindowManager.AddWindow(new ThemePickerWindow()));
		AddButton("Map editor", 3, (s, e) => WindowManager.AddWindow(new MapEditorForm()));
		AddButton("Navigator", 4, (s, e) => ScreenNavigator.ShowHome());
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
		window.SetButtonText(window.FirstButton, FrameTimer.SaveFileName(1));
		window.SetButtonText(window.SecondButton, FrameTimer.SaveFileName(2));
		window.SetButtonText(window.ThirdButton, FrameTimer.SaveFileName(3));
		WindowManager.AddWindow(window);
	}

	public override void OnTick(SdlDotNet.Core.TickEventArgs e)
	{
		base.OnTick(e);
		BackgroundImage = ThemeManager.GetImage("HomeMenu");
	}
}
