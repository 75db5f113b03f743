/// <summary>
/// The navigator's alert list panel.
/// </summary>
internal sealed class jv : HostedPanel
{
	public readonly string[] Entries;

	public jv(string name, string[] entries) : base(name)
	{
		Entries = entries;
	}
}
