/// <summary>
/// The navigator's report panel for one item.
/// </summary>
internal sealed class ir : HostedPanel
{
	public readonly int ItemId;

	public ir(string name, int itemId) : base(name)
	{
		ItemId = itemId;
	}
}
