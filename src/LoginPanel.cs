/// <summary>
/// The navigator's login panel.
/// </summary>
internal sealed class LoginPanel : HostedPanel
{
	public LoginPanel(string name) : base(name)
	{
	}
}
