/// <summary>
/// One slot of an inventory; it carries nothing yet.
/// </summary>
internal sealed class InventorySlot
{
}
