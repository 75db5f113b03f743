/*
 * Fixed-size array of slot items by index, created and filled by SlotLoader.
 */
using System.Reflection;

[DefaultMember("Item")]
internal sealed class SlotTable {
	SlotItem[] slots;

	internal SlotTable(int count) {
		slots = new SlotItem[count];
	}

	public SlotItem GetSlot(int index) {
		return slots[index];
	}

	public void SetSlot(int index, SlotItem item) {
		slots[index] = item;
	}
}
