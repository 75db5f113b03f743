/// <summary>
/// The navigator's login panel.
/// </summary>
internal sealed class jt : HostedPanel
{
	public jt(string name) : base(name)
	{
	}
}
