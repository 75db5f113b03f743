/// <summary>
/// The navigator's message list panel.
/// </summary>
internal sealed class MessageListPanel : HostedPanel
{
	public readonly string[] Entries;

	public MessageListPanel(string name, string[] entries) : base(name)
	{
		Entries = entries;
	}
}
