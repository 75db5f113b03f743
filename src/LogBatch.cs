/*
 * Groups ids and story steps under a label and a priority. The constructor creates both lists
 * empty, and SetEntries swaps in a different list object.
 */
using System.Collections.Generic;

internal sealed class LogBatch {
	public List<int> Ids;
	List<StoryStep> entries;
	string label;
	int priority;

	public LogBatch() {
		Ids = new List<int>();
		entries = new List<StoryStep>();
	}

	public string Label() {
		return label;
	}

	public void Label(string value) {
		label = value;
	}

	public List<StoryStep> Entries() {
		return entries;
	}

	public void SetEntries(List<StoryStep> value) {
		entries = value;
	}

	public int Priority() {
		return priority;
	}

	public void SetPriority(int value) {
		priority = value;
	}
}
