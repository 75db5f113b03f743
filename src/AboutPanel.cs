/// <summary>
/// The navigator's about panel.
/// </summary>
internal sealed class AboutPanel : HostedPanel
{
	public AboutPanel(string name) : base(name)
	{
	}
}
