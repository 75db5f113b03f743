using System.Drawing;
using SdlDotNet.Widgets;

/// <summary>
/// The window a game is played in, for one save slot.
/// </summary>
internal sealed class BattleWindow : BaseScreen
{
	private readonly int slot;

	public BattleWindow(int slot) : base("battle/" + slot)
	{
		this.slot = slot;
		Windowed = true;
		Text = "Slot " + slot;
		Size = new Size(400, 300);
		Location = DrawingSupport.GetCenter(SdlDotNet.Graphics.Video.Screen.Size, Size);
	}

	public int GetSlot()
	{
		return slot;
	}
}
