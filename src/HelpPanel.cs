/// <summary>
/// The navigator's help panel.
/// </summary>
internal sealed class HelpPanel : HostedPanel
{
	public HelpPanel(string name) : base(name)
	{
	}
}
