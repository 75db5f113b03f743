using System.Drawing;
using SdlDotNet.Widgets;

/// <summary>
/// The program's screens: the navigator on the game screen, the home menu, and the windows the
/// window manager holds.
/// </summary>
internal sealed class ScreenHost
{
	private static readonly ScreenHost instance = new ScreenHost();

	public static ScreenHost GetInstance()
	{
		return instance;
	}

	public ScreenPanel GetNavigator()
	{
		return ScreenManager.GetGameScreen().GetNavigator();
	}

	/// <summary>
	/// Shows the home menu, opening it when it is not open.
	/// </summary>
	public static void ShowMainMenu()
	{
		Window menu = WindowManager.FindWindow(HomeMenu.WindowName);
		if (menu == null)
		{
			WindowManager.AddWindow(new HomeMenu());
		}
		else
		{
			WindowManager.Activate(menu);
		}
	}

	public static void StartSession(SessionInfo info)
	{
		Session.Begin(info);
	}

	/// <summary>
	/// Shows the game screen's message panel again and restarts the timer that hides it.
	/// </summary>
	public static void UpdateMessageNetPanel()
	{
		MessageLogPanel panel = ScreenManager.GetGameScreen().GetMessagePanel();
		panel.Visible = true;
		panel.HideTimer.Start();
	}
}
