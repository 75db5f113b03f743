/// <summary>
/// The navigator's item list panel.
/// </summary>
internal sealed class bg : HostedPanel
{
	public readonly fz[] Items;

	public readonly ov ListMode;

	public bg(string name, fz[] items, ov listMode) : base(name)
	{
		Items = items;
		ListMode = listMode;
	}
}
