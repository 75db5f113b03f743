using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using SdlDotNet.Core;
using SdlDotNet.Graphics;
using SdlDotNet.Input;
using SdlDotNet.Widgets;

/// <summary>
/// Drives the program's screen as a user would: clicks and keys go through the window manager.
/// </summary>
internal static class Ui
{
	private static int tick;

	/// <summary>
	/// Sets up the screen and a fresh state of the game screen, the windows and the player.
	/// </summary>
	public static RecordingPlayer Start()
	{
		Video.SetVideoMode(800, 600);
		foreach (Window window in new List<Window>(WindowManager.Windows))
			WindowManager.RemoveWindow(window);
		GameScreen screen = ScreenManager.GetGameScreen();
		screen.GetNavigator().ClearChildren();
		screen.GetNavigator().Visible = false;
		screen.GetNpcs().Clear();
		WindowManager.AddWindow(screen);
		ServerConnection.Requests.Clear();
		MessageBox.Answer = null;
		OpenFileDialog.Answer = null;
		RecordingPlayer player = new RecordingPlayer();
		typeof(GameHost).GetField("player", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, player);
		return player;
	}

	/// <summary>
	/// One frame: every window ticks and is drawn onto the screen.
	/// </summary>
	public static void Tick(int milliseconds = 33)
	{
		tick += milliseconds;
		WindowManager.Tick(new TickEventArgs(tick));
	}

	public static void Click(Point point)
	{
		Tick();
		WindowManager.MouseDown(new SdlDotNet.Input.MouseButtonEventArgs(MouseButton.PrimaryButton, true, point));
		WindowManager.MouseUp(new SdlDotNet.Input.MouseButtonEventArgs(MouseButton.PrimaryButton, false, point));
		Tick();
	}

	/// <summary>
	/// A mouse down and up on the widget itself, at its middle.
	/// </summary>
	public static void Press(Widget widget)
	{
		Point point = new Point(widget.X + widget.Width / 2, widget.Y + widget.Height / 2);
		var mouse = new SdlDotNet.Input.MouseButtonEventArgs(MouseButton.PrimaryButton, true, point);
		widget.OnMouseDown(new SdlDotNet.Widgets.MouseButtonEventArgs(mouse, point));
		widget.OnMouseUp(new SdlDotNet.Widgets.MouseButtonEventArgs(mouse, point));
	}

	/// <summary>
	/// Clicks the middle of a widget, wherever it was last drawn on the screen.
	/// </summary>
	public static void Click(Widget widget)
	{
		Tick();
		Point point = new Point(widget.Width / 2, widget.Height / 2);
		for (Widget w = widget; w != null; w = w.Parent)
		{
			point.Offset(w.Location);
			if (w is Window window && window.Windowed)
				point.Offset(0, Window.TitleBarHeight);
		}
		Click(point);
	}

	public static void Key(Key key, char unicode = '\0')
	{
		WindowManager.ActiveWindow.OnKeyboardDown(new KeyboardEventArgs(key, unicode));
		WindowManager.ActiveWindow?.OnKeyboardUp(new KeyboardEventArgs(key, unicode));
	}

	public static void Type(string text)
	{
		foreach (char c in text)
			Key(SdlDotNet.Input.Key.Unknown, c);
	}

	/// <summary>
	/// Waits up to five seconds for work on another thread.
	/// </summary>
	public static void WaitFor(System.Func<bool> done)
	{
		for (int i = 0; i < 500 && !done(); i++)
			System.Threading.Thread.Sleep(10);
	}

	public static T Find<T>(ContainerWidget parent, string name) where T : Widget
	{
		foreach (Widget child in parent.ChildWidgets)
		{
			if (child.Name == name)
				return (T)child;
			if (child is ContainerWidget container && Find<T>(container, name) is T found)
				return found;
		}
		return null;
	}
}

/// <summary>
/// A player that keeps what it was asked to play.
/// </summary>
internal sealed class RecordingPlayer : PlayerBase
{
	public readonly List<string> Played = new List<string>();

	public bool Stopped;

	public void Play(string file) { Played.Add(file); }

	public void PlayInBackground(string file, int loopCount, bool force, bool checkPositionEquality) { Played.Add(file); }

	public void Stop() { Stopped = true; }

	public void LoadMessageBox() { Played.Add("messagebox"); }

	public void Dispose() { }
}
