/*
 * A fixed-size array of FrameCache slots. Each board is stored at the index given by its own
 * FrameWidth() and read back by position.
 */
using Client.Logic.Enums;
using System.Reflection;

[DefaultMember("Item")]
internal sealed class SlotCollection
{
	#region Fields (1) 
	private FrameCache[] slots;
	#endregion Fields 
	#region Constructors (1) 
	public SlotCollection(int storyboardSize)
	{
		slots = new FrameCache[storyboardSize];
	}
	#endregion Constructors 
	#region Methods (2) 
	public void SetSlot(FrameCache board)
	{
		// The index comes from the board itself. A value outside 0..size−1 throws
		// IndexOutOfRangeException, and an equal value replaces the earlier board.
		slots[board.FrameWidth()] = board;
	}
	public FrameCache GetSlot(int storyboard)
	{
		// Returns null for a slot never set.
		return slots[storyboard];
	}
	#endregion Methods 
}
