/*
 * Sets up storage, key bindings and audio, opens an 800 by 600 game screen with the home menu,
 * then runs events.
 */
using SdlDotNet.Core;
using SdlDotNet.Graphics;
using SdlDotNet.Widgets;

internal static class Program
{
	private static void Main()
	{
		StorageHelper.InitializeStorage();
		StorageHelper.EnsureDirectories();
		KeyBindings.LoadBindings();
		GameHost.CreatePlayer();
		Video.SetVideoMode(800, 600);
		WindowManager.AddWindow(ScreenManager.GetGameScreen());
		ScreenHost.ShowMainMenu();
		Events.Quit += (sender, e) => GameHost.DisposePlayer();
		Events.Run();
	}
}
