/// <summary>
/// The navigator's item panel: one item, viewed, edited or confirmed.
/// </summary>
internal sealed class ItemPanel : HostedPanel
{
	public readonly ItemPanelMode Mode;

	public readonly int ItemId;

	public ItemPanel(string name, ItemPanelMode mode, int itemId) : base(name)
	{
		Mode = mode;
		ItemId = itemId;
	}
}
