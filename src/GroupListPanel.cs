/// <summary>
/// The navigator's group list panel.
/// </summary>
internal sealed class GroupListPanel : HostedPanel
{
	public readonly string[] Entries;

	public GroupListPanel(string name, string[] entries) : base(name)
	{
		Entries = entries;
	}
}
