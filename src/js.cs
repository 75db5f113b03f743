/// <summary>
/// The navigator's message list panel.
/// </summary>
internal sealed class js : HostedPanel
{
	public readonly string[] Entries;

	public js(string name, string[] entries) : base(name)
	{
		Entries = entries;
	}
}
