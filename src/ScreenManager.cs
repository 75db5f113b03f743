/// <summary>
/// Holds the game screen, made at the size of the video mode on first use.
/// </summary>
internal static class ScreenManager
{
	private static GameScreen gameScreen;

	public static GameScreen GetGameScreen()
	{
		if (gameScreen == null)
		{
			gameScreen = new GameScreen(SdlDotNet.Graphics.Video.Screen.Size);
		}
		return gameScreen;
	}
}
