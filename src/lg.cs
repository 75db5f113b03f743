/// <summary>
/// The navigator's register panel.
/// </summary>
internal sealed class lg : HostedPanel
{
	public lg(string name) : base(name)
	{
	}
}
