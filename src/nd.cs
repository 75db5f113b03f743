/// <summary>
/// The navigator's help panel.
/// </summary>
internal sealed class nd : HostedPanel
{
	public nd(string name) : base(name)
	{
	}
}
