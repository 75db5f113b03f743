/// <summary>
/// The navigator's chat panel.
/// </summary>
internal sealed class ChatPanel : HostedPanel
{
	public ChatPanel(string name) : base(name)
	{
	}
}
