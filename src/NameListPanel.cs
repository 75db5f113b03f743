/// <summary>
/// The navigator's name list panel.
/// </summary>
internal sealed class NameListPanel : HostedPanel
{
	public readonly string[] Entries;

	public NameListPanel(string name, string[] entries) : base(name)
	{
		Entries = entries;
	}
}
