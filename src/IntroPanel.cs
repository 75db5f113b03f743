/// <summary>
/// The navigator's intro panel.
/// </summary>
internal sealed class IntroPanel : HostedPanel
{
	public IntroPanel(string name) : base(name)
	{
	}
}
