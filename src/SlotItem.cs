/// <summary>
/// Holds a name and a count for one slot, filled by SlotLoader.
/// </summary>
internal sealed class SlotItem {
	string name;
	int count;

	public SlotItem() {
	}

	public string Name() {
		return name;
	}

	public void Name(string value) {
		name = value;
	}

	public int Count() {
		return count;
	}

	public void SetCount(int value) {
		count = value;
	}
}
