/*
 * Shows a two-row menu for one item handle: the first row plays or edits the item, depending on
 * the MenuKind given at construction, and the second row deletes it. Label clicks and the Return
 * key both end in WindowMapSelect_Click with a row index. That method sends the request through
 * ServerConnection and then calls ScreenNavigator.HideIfIdle. The arrow widget's direction doubles
 * as the selected row, so MoveCursor keeps its position and direction in step. Backspace removes
 * the window from the navigator without sending anything.
 */
using System;
using System.Drawing;
using SdlDotNet.Widgets;
using SdlDotNet.Graphics;
using SdlDotNet.Input;
using MouseButtonEventArgs = SdlDotNet.Widgets.MouseButtonEventArgs;

using PMU.Core;
using Client.Logic;
using Client.Logic.Enums;

/// <summary>
/// Holds a fixed array of InventorySlot entries, addressed by index with no checks of its own, so
/// an index outside the array throws from the array access.
/// </summary>
internal sealed class InventorySlotCollection
{
	private InventorySlot[] slots;

	// Methods
	internal InventorySlotCollection(int count)
	{
		// The array gets count + 1 entries, so indexes 0 through count are all valid; for count 3
		// that is four entries, 0 to 3, and entries not yet set hold the type's default value.
		this.slots = new InventorySlot[count + 1];
	}

	public InventorySlot GetSlot(int index)
	{
		return this.slots[index];
	}

	public void SetSlot(int index, InventorySlot slot)
	{
		this.slots[index] = slot;
	}
}

internal sealed partial class ChoiceMenuWindow : ContainerBase, IHostedWidget
{
	private Label _play;
	private Label _delete;
	private ArrowWidget _arrow;
	private ItemHandle _currMap;
	private MenuKind _menuKind;
	private bool _isOpen;

	public ChoiceMenuWindow(string windowTitle, ItemHandle selectedMap, MenuKind menuKind) : base(windowTitle)
	{
		this._currMap = selectedMap;
		this._menuKind = menuKind;
		this.Size = new Size(185, 125);
		this.SetAlignment(MenuAlignment.None);
		this.Location = new Point(335, 40);
		this._arrow = new ArrowWidget(StringTable.GetString(1220752442));
		this._arrow.Location = new Point(18, 23);
		this._play = new Label(StringTable.GetString(1220740387));
		this._play.Font = FontLoader.LoadFont(StringTable.GetString(1220747320), 32);
		this._play.AutoSize = true;
		// A MenuKind other than Play or Edit leaves the first row's Text unset here.
		if (menuKind == MenuKind.Play)
		{
			this._play.Text = StringTable.GetString(1220740401);
		}
		else if (menuKind == MenuKind.Edit)
		{
			this._play.Text = StringTable.GetString(1220740420);
		}
		this._play.Location = new Point(30, 8);
		this._play.HoverColor = Color.Red;
		this._play.ForeColor = Color.WhiteSmoke;
		// The first row runs action 0, and the second row (_delete) runs action 1, which deletes the
		// item.
		this._play.Click += new EventHandler<MouseButtonEventArgs>(this.WindowMapSelect_Click_Edit);
		this._delete = new Label(StringTable.GetString(1220740443));
		this._delete.Font = FontLoader.LoadFont(StringTable.GetString(1220747320), 32);
		this._delete.AutoSize = true;
		this._delete.Text = StringTable.GetString(1220740454);
		this._delete.Location = new Point(30, 58);
		this._delete.HoverColor = Color.Red;
		this._delete.ForeColor = Color.WhiteSmoke;
		this._delete.Click += new EventHandler<MouseButtonEventArgs>(this.WindowMapSelect_Click_Delete);
		base.AddWidget(this._arrow);
		base.AddWidget(this._play);
		base.AddWidget(this._delete);
	}

	#region IHostedWidget members

	public bool IsActive()
	{
		return this._isOpen;
	}
	public void IsActive(bool value)
	{
		this._isOpen = value;
	}
	public ContainerBase GetWidget()
	{
		return this;
	}

	#endregion

	// Events
	private void WindowMapSelect_Click_Delete(object sender, MouseButtonEventArgs e)
	{
		this.WindowMapSelect_Click(1);
	}
	private void WindowMapSelect_Click_Edit(object sender, MouseButtonEventArgs e)
	{
		this.WindowMapSelect_Click(0);
	}

	// Methods
	public void MoveCursor(int m)
	{
		// Rows are 50 pixels apart, matching the labels at y 8 and 58, so row 0 puts the arrow at
		// y 23 and row 1 at y 73; SetDirection stores the row so that the key handling can read it
		// back through GetDirection.
		this._arrow.Location = new Point(18, 23 + 50 * m);
		this._arrow.SetDirection(m);
	}
	public override void OnKeyboardDown(KeyboardEventArgs e)
	{
		base.OnKeyboardDown(e);
		switch (e.Key)
		{
			case Key.DownArrow:
				// With two rows, Down from row 1 wraps to row 0 and Up from row 0 wraps to row 1.
				if (this._arrow.GetDirection() == 1)
				{
					this.MoveCursor(0);
				}
				else
				{
					this.MoveCursor(this._arrow.GetDirection() + 1);
				}
				MusicPlayback.PlaySound(StringTable.GetString(1220752673));
				return;
			case Key.UpArrow:
				if (this._arrow.GetDirection() == 0)
				{
					this.MoveCursor(1);
				}
				else
				{
					this.MoveCursor(this._arrow.GetDirection() - 1);
				}
				MusicPlayback.PlaySound(StringTable.GetString(1220752673));
				return;
			case Key.Return:
				// Return acts on the row under the arrow the same way a click on that row's label
				// does, and, like a click, plays no sound.
				this.WindowMapSelect_Click(this._arrow.GetDirection());
				return;
			case Key.Backspace:
				this.WindowMapSelect_Cancel();
				MusicPlayback.PlaySound(StringTable.GetString(1220753250));
				break;
			default:
				return;
		}
	}
	private void WindowMapSelect_Click(int flag)
	{
		switch (flag)
		{
			// For row 0 with a MenuKind other than Play or Edit, no request is sent, but
			// HideIfIdle is still called.
			case 0:
				if (this._menuKind == MenuKind.Play)
				{
					ServerConnection.PlayItem(this._currMap.GetId());
				}
				else if (this._menuKind == MenuKind.Edit)
				{
					ServerConnection.EditItem(this._currMap.GetId());
				}
				ScreenNavigator.HideIfIdle();
				return;
			case 1:
				ServerConnection.DeleteItem(this._currMap.GetId());
				ScreenNavigator.HideIfIdle();
				return;
			default:
				return;
		}
	}
	private void WindowMapSelect_Cancel()
	{
		ScreenHost.GetInstance().GetNavigator().RemoveChild(this);
	}
}
