/// <summary>
/// The navigator's name list panel.
/// </summary>
internal sealed class mb : HostedPanel
{
	public readonly string[] Entries;

	public mb(string name, string[] entries) : base(name)
	{
		Entries = entries;
	}
}
