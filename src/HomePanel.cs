/// <summary>
/// The navigator's home panel, beside the option menu and the player panel.
/// </summary>
internal sealed class HomePanel : HostedPanel
{
	public HomePanel(string name) : base(name)
	{
	}
}
