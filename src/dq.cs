/// <summary>
/// The navigator's chat panel.
/// </summary>
internal sealed class dq : HostedPanel
{
	public dq(string name) : base(name)
	{
	}
}
