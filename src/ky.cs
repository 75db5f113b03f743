/// <summary>
/// The navigator's item panel: one item, viewed, edited or confirmed.
/// </summary>
internal sealed class ky : HostedPanel
{
	public readonly oe Mode;

	public readonly int ItemId;

	public ky(string name, oe mode, int itemId) : base(name)
	{
		Mode = mode;
		ItemId = itemId;
	}
}
