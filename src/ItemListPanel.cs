/// <summary>
/// The navigator's item list panel.
/// </summary>
internal sealed class ItemListPanel : HostedPanel
{
	public readonly ItemListEntry[] Items;

	public readonly ItemListMode ListMode;

	public ItemListPanel(string name, ItemListEntry[] items, ItemListMode listMode) : base(name)
	{
		Items = items;
		ListMode = listMode;
	}
}
