/// <summary>
/// The navigator's alert list panel.
/// </summary>
internal sealed class AlertListPanel : HostedPanel
{
	public readonly string[] Entries;

	public AlertListPanel(string name, string[] entries) : base(name)
	{
		Entries = entries;
	}
}
