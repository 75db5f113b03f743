/// <summary>
/// The navigator's intro panel.
/// </summary>
internal sealed class kw : HostedPanel
{
	public kw(string name) : base(name)
	{
	}
}
