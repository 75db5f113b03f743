using Client.Logic.Enums;
using SdlDotNet.Widgets;

/// <summary>
/// A menu panel: a see-through frame that holds its widgets, with the alignment it was opened with
/// and the flag ScreenPanel uses to move it into screen space once.
/// </summary>
internal class ContainerBase : Panel
{
	private MenuAlignment alignment;

	private bool shiftLocation;

	public ContainerBase(string name) : base(name)
	{
	}

	public void SetAlignment(MenuAlignment value)
	{
		alignment = value;
	}

	/// <summary>
	/// The panel the widgets go into: the frame itself.
	/// </summary>
	public ContainerWidget GetContentPanel()
	{
		return this;
	}

	public bool GetShiftLocation()
	{
		return shiftLocation;
	}

	public void SetShiftLocation(bool value)
	{
		shiftLocation = value;
	}
}
