/// <summary>
/// The navigator's about panel.
/// </summary>
internal sealed class az : HostedPanel
{
	public az(string name) : base(name)
	{
	}
}
