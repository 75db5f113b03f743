/// <summary>
/// The navigator's home panel, beside the option menu and the player panel.
/// </summary>
internal sealed class ma : HostedPanel
{
	public ma(string name) : base(name)
	{
	}
}
