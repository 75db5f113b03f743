/// <summary>
/// The navigator's register panel.
/// </summary>
internal sealed class RegisterPanel : HostedPanel
{
	public RegisterPanel(string name) : base(name)
	{
	}
}
