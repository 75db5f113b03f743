/// <summary>
/// The navigator's group list panel.
/// </summary>
internal sealed class il : HostedPanel
{
	public readonly string[] Entries;

	public il(string name, string[] entries) : base(name)
	{
		Entries = entries;
	}
}
