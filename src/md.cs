/// <summary>
/// The navigator's trade panel.
/// </summary>
internal sealed class md : HostedPanel
{
	public md(string name) : base(name)
	{
	}
}
