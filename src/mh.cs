/// <summary>
/// The navigator's options panel.
/// </summary>
internal sealed class mh : HostedPanel
{
	public mh(string name) : base(name)
	{
	}
}
