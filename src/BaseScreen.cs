using SdlDotNet.Widgets;

/// <summary>
/// A window of the program, opened over the game screen.
/// </summary>
internal class BaseScreen : Window
{
	public BaseScreen(string name) : base(name)
	{
	}
}
