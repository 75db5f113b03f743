/*
 * Shows up to four party members side by side on a themed background, each slot with a face,
 * status and equipment icons, level, name, health and mana bars. ShowSlot reads the member at an
 * index from the player instance and either fills every control or hides the slot, while the
 * smaller Update methods refresh one part each and can be called on their own. Clicking a face
 * raises the selection listeners with that slot's index, and SelectSlot moves a framing cursor
 * onto the chosen face. Slot indexes run 0 to 3 and are used without a range check, so callers
 * must stay in that range.
 */
using System;
using System.Collections.Generic;

using System.Drawing;

using SdlDotNet.Widgets;
using Client.Logic.Maps;
using Client.Logic.Enums;

class CharacterSlotPanel : Panel
{
	//Health, Name, Sprite of party member
	Label[] lblHealth;
	Label[] lblMemberName;
	Label[] lblLevel;
	ProgressBar[] manaBar;
	ProgressBar[] healthBar;
	PictureBox[] imgMember;
	PictureBox[] imgStatus;
	PictureBox[] imgEquipment;

	PictureBox imgCursor;

	/// <summary>
	/// Index of the slot under the cursor; it starts at -1 so that the first SelectSlot call moves
	/// the cursor even when slot 0 is chosen.
	/// </summary>
	int selectedMember;

	/// <summary>
	/// Listener list raised by Action_OnClick; it is changed only through AddSelectedListener and
	/// RemoveSelectedListener.
	/// </summary>
	EventHandler<ProgressEventArgs> PartyMemberClick;

	public CharacterSlotPanel(string name)
		: base(name)
	{
		// Set up party member control
		this.BackColor = Color.Transparent;
		this.BackgroundImage = ThemeManager.GetImage(@"Interface/Other/PartyUI2.png");
		this.selectedMember = -1;

		// Selection Cursor
		this.imgCursor = new PictureBox("imgCursor");
		this.imgCursor.Size = new System.Drawing.Size(48, 48);
		this.imgCursor.BackColor = Color.Transparent;
		this.imgCursor.Visible = false;
		this.imgCursor.Image = ThemeManager.GetThemeImage(StringTable.GetString(1220767115), StringTable.GetString(1220768225));
		this.AddWidget(imgCursor);

		// Alloc and init arrays
		this.imgMember = new PictureBox[4];
		this.imgStatus = new PictureBox[4];
		this.imgEquipment = new PictureBox[4];
		this.lblLevel = new Label[4];
		this.lblMemberName = new Label[4];
		this.healthBar = new ProgressBar[4];
		this.lblHealth = new Label[4];
		this.manaBar = new ProgressBar[4];

		for (int i = 0; i < 4; ++i)
		{
			//Sprite
			imgMember[i] = new PictureBox("imgMember" + i);
			imgMember[i].Size = new Size(40, 40);
			// Each slot is shifted 208 pixels right of the one before, so slot 2's face sits at x
			// 435 (19 + 416); every control below follows the same step.
			imgMember[i].Location = new Point(19 + (i * 208), 20);
			imgMember[i].SizeMode = ImageSizeMode.CenterImage;
			imgMember[i].BorderStyle = BorderStyle.FixedSingle;
			imgMember[i].BorderColor = Color.Black;
			imgMember[i].BorderWidth = 1;
			// All four faces share one click handler, which finds the slot from the sender's
			// position in imgMember.
			imgMember[i].Click += new EventHandler<MouseButtonEventArgs>(Action_OnClick);

			// Status
			this.imgStatus[i] = new PictureBox("imgStatus" + i);
			this.imgStatus[i].Size = new System.Drawing.Size(32, 16);
			imgStatus[i].BackColor = Color.Transparent;
			imgStatus[i].Location = new Point(59 + (i * 208), 18);

			//Equipment
			imgEquipment[i] = new PictureBox("imgEquipment" + i);
			imgEquipment[i].Size = new System.Drawing.Size(32, 32);
			imgEquipment[i].BackColor = System.Drawing.Color.Transparent;
			imgEquipment[i].Location = new Point(55 + (i * 208), 32);

			// Level
			this.lblLevel[i] = new Label("lblLevel" + i);
			this.lblLevel[i].Font = FontLoader.LoadFont(StringTable.GetString(1220747320), 16);
			this.lblLevel[i].Location = new Point(83 + (i * 208), 14);
			this.lblLevel[i].AutoSize = true;

			//Name
			this.lblMemberName[i] = new Label("lblName" + i);
			this.lblMemberName[i].Font = FontLoader.LoadFont(StringTable.GetString(1220747320), 16);
			this.lblMemberName[i].Location = new Point(82 + (i * 208), 28);
			this.lblMemberName[i].AutoSize = true;
			this.lblMemberName[i].Text = StringTable.GetString(1220749837);

			// Health Point Bar
			this.healthBar[i] = new ProgressBar("healthBar" + i);
			this.healthBar[i].Size = new Size(100, 14);
			this.healthBar[i].Location = new Point(107 + (i * 208), 31);
			this.healthBar[i].Maximum = 100;
			this.healthBar[i].Minimum = 0;

			// Health
			this.lblHealth[i] = new Label("lblHealth" + i);
			this.lblHealth[i].Font = FontLoader.LoadFont(StringTable.GetString(1220747320), 16);
			this.lblHealth[i].Location = new Point(82 + (i * 208), 44);
			this.lblHealth[i].Text = " ";

			// Mana Bar
			this.manaBar[i] = new ProgressBar("manaBar" + i);
			this.manaBar[i].Location = new System.Drawing.Point(107 + (i * 208), 47);
			this.manaBar[i].Size = new System.Drawing.Size(100, 14);
			this.manaBar[i].BarColor = Color.CornflowerBlue;
			this.manaBar[i].Font = FontLoader.LoadFont(StringTable.GetString(1220747331), 10);
			this.manaBar[i].Maximum = 100;
			this.manaBar[i].Minimum = 0;

			//Add the widgets
			this.AddWidget(this.imgMember[i]);
			this.AddWidget(this.imgStatus[i]);
			this.AddWidget(this.imgEquipment[i]);
			this.AddWidget(this.lblLevel[i]);
			this.AddWidget(this.lblMemberName[i]);
			this.AddWidget(this.healthBar[i]);
			this.AddWidget(this.lblHealth[i]);
			this.AddWidget(this.manaBar[i]);
		}
	}

	#region Event Members

	/// <summary>
	/// Adds a listener without a lock: it combines onto the list it read and retries if another
	/// thread replaced PartyMemberClick in between.
	/// </summary>
	public void AddSelectedListener(EventHandler<ProgressEventArgs> eventArgs)
	{
		EventHandler<ProgressEventArgs> handler = PartyMemberClick;
		EventHandler<ProgressEventArgs> newHandler;

		do
		{
			newHandler = handler;
			EventHandler<ProgressEventArgs> combinedHandler = (EventHandler<ProgressEventArgs>)Delegate.Combine(newHandler, eventArgs);
			// CompareExchange swaps the field only if it still holds the list just combined onto,
			// and returns what the field held; a mismatch means another change happened first, so
			// the loop runs again with that newer list.
			handler = System.Threading.Interlocked.CompareExchange(ref PartyMemberClick, combinedHandler, newHandler);
		} while (handler != newHandler);
	}

	/// <summary>
	/// Mirrors AddSelectedListener with Delegate.Remove; removing a listener that was never added
	/// leaves the list as it was.
	/// </summary>
	public void RemoveSelectedListener(EventHandler<ProgressEventArgs> eventArgs)
	{
		EventHandler<ProgressEventArgs> handler = PartyMemberClick;
		EventHandler<ProgressEventArgs> newHandler;

		do
		{
			newHandler = handler;
			EventHandler<ProgressEventArgs> combinedHandler = (EventHandler<ProgressEventArgs>)Delegate.Remove(newHandler, eventArgs);
			handler = System.Threading.Interlocked.CompareExchange(ref PartyMemberClick, combinedHandler, newHandler);
		} while (handler != newHandler);
	}

	#endregion

	/// <summary>
	/// Fires when party bmember is clicked
	/// </summary>
	void Action_OnClick(object sender, MouseButtonEventArgs e)
	{
		// Copying to a local keeps the null check and the call on the same list even if a listener
		// is removed meanwhile.
		EventHandler<ProgressEventArgs> handler = PartyMemberClick;
		if (handler != null)
		{
			// IndexOf gives the clicked face's slot, 0 to 3, and that index is passed to
			// ProgressEventArgs.
			handler(this, new ProgressEventArgs(Array.IndexOf(this.imgMember, sender)));
		}
	}

	#region Update Methods

	/// <summary>
	/// Set the controls visibility to true and show the player info
	/// </summary>
	public void ShowSlot(int index)
	{
		//Is there a player first?
		if (Player.GetInstance().GetMyPlayers()[index].IsIn())
		{
			// Only the controls every filled slot shows are made visible here; the status and
			// equipment icons set their own visibility in the two update calls below.
			this.ShowSlotControls(index);

			// Update the basics
			int spriteNum = Player.GetInstance().GetMyPlayers()[index].GetSprite();
			this.imgMember[index].Image = GraphicsManager.GetMemberFace(spriteNum).GetImage();

			this.UpdateStatusIcon(index);
			this.UpdateClassIcon(index);

			// Update the level for gender
			string str = StringTable.GetString(1220769440) + Player.GetInstance().GetMyPlayers()[index].GetLevel().ToString() + StringTable.GetString(1220769461);

			// Male and Female each append their own suffix string to the level text; any other
			// gender value gets no suffix.
			if (Player.GetInstance().GetMyPlayers()[index].GetGender() == Sex.Male)
			{
				str += StringTable.GetString(1220769500);
			}
			else if (Player.GetInstance().GetMyPlayers()[index].GetGender() == Sex.Female)
			{
				str += StringTable.GetString(1220769493);
			}

			this.lblLevel[index].Text = str;

			// Despite its name, this call fills the mana bar.
			this.UpdateHealthBar(index);
			this.UpdateExperienceBar(index);
		}
		else
		{
			//There isn't a player! Therefore, lets hide the member slot
			this.HideSlot(index);
		}
	}

	/// <summary>
	/// Hide the member slot
	/// </summary>
	public void HideSlot(int index)
	{
		// Hides all eight controls of the slot, including the status and equipment icons that
		// ShowSlotControls leaves to the update methods.
		this.imgMember[index].Visible = false;
		this.imgStatus[index].Visible = false;
		this.imgEquipment[index].Visible = false;
		this.lblLevel[index].Visible = false;
		this.lblMemberName[index].Visible = false;
		this.lblHealth[index].Visible = false;
		this.healthBar[index].Visible = false;
		this.manaBar[index].Visible = false;
	}

	/// <summary>
	/// Show the member slot
	/// </summary>
	public void ShowSlotControls(int index)
	{
		this.imgMember[index].Visible = true;
		this.lblLevel[index].Visible = true;
		this.lblMemberName[index].Visible = true;
		this.lblHealth[index].Visible = true;
		this.healthBar[index].Visible = true;
		this.manaBar[index].Visible = true;
	}

	/// <summary>
	/// Update a party members status
	/// </summary>
	public void UpdateStatusIcon(int index)
	{
		// Status (Normal/Dead/Potion Effect)
		if (Player.GetInstance().GetMyPlayers()[index].GetStatus() != PlayerStatus.Normal)
		{
			this.imgStatus[index].Visible = true;
			// The status image is cut as a 32 by 16 strip whose row follows the status value:
			// value 1 reads the strip at y 0, value 3 the strip at y 32.
			this.imgStatus[index].Image = GraphicsEngine.GetSubSurface(ThemeManager.GetThemeImage(StringTable.GetString(1220767115), StringTable.GetString(1220769518)), new Rectangle(0, ((int)Player.GetInstance().GetMyPlayers()[index].GetStatus() - 1) * 16, 32, 16));
		}
		else
		{
			this.imgStatus[index].Visible = false;
		}
	}

	/// <summary>
	/// Update a party members equipment
	/// </summary>
	public void UpdateClassIcon(int index)
	{
		// An equipment number of 0 or less takes the else branch and hides the icon.
		int itemNum = Player.GetInstance().GetMyPlayers()[index].GetEquipment();

		if (itemNum > 0)
		{
			int pic = ItemManager.GetInstance().GetItem(Player.GetInstance().ItemWithID(itemNum)).GetPic();
			// The items texture is read as six 32-pixel icons per row: pic 14 gives column 14 - 12
			// = 2 and row 14 / 6 = 2, so the icon is cut from (64, 64).
			this.imgEquipment[index].Image = GraphicsEngine.GetSubSurface(GraphicsManager.GetItemsTexture(), new Rectangle(
				(pic - (pic / 6) * 6) * 32, (pic / 6) * 32, 32, 32));
			this.imgEquipment[index].Visible = true;
		}
		else
		{
			this.imgEquipment[index].Visible = false;
		}

		// Of the update methods, only this one requests a redraw itself.
		RequestRedraw();
	}

	/// <summary>
	/// Update a party members health
	/// </summary>
	public void UpdateHealthBar(int index)
	{
		//  HP Bar
		this.healthBar[index].Value = Player.GetInstance().GetMyPlayers()[index].GetHP() * 100 / Player.GetInstance().GetMyPlayers()[index].GetMaxHP();
		// The Value set just above is HP as a whole percent of max HP, rounded down, and it picks
		// the colour below: 30 of 200 gives 15, under 20 (a fifth of 100), so red; 80 of 200 gives
		// 40, under 50, so yellow; 50 or more is green. The text shows the raw HP and max HP
		// around a separator string.
		this.healthBar[index].Text = Player.GetInstance().GetMyPlayers()[index].GetHP() + StringTable.GetString(1220748008) + Player.GetInstance().GetMyPlayers()[index].GetMaxHP();

		// Color
		if (this.healthBar[index].Value < this.healthBar[index].Maximum / 5)
		{
			// Low Life
			this.healthBar[index].BarColor = Color.Red;
		}
		else if (this.healthBar[index].Value < this.healthBar[index].Maximum / 2)
		{
			// Medium Life
			this.healthBar[index].BarColor = Color.Yellow;
		}
		else
		{
			// High Life
			this.healthBar[index].BarColor = Color.Green;
		}
	}

	/// <summary>
	/// Update a party members mana
	/// </summary>
	public void UpdateExperienceBar(int index)
	{
		// Mana goes into the 0 to 100 bar unscaled, and the label then shows the bar's own Percent
		// followed by a suffix string.
		this.manaBar[index].Value = Player.GetInstance().GetMyPlayers()[index].GetMana();
		this.manaBar[index].Text = this.manaBar[index].Percent + StringTable.GetString(1220747938);
	}

	/// <summary>
	/// Update a party members level
	/// </summary>
	public void UpdateName(int index)
	{
		// Writes only the prefix and the level, without the closing string and gender suffix that
		// ShowSlot adds, so the two can leave different text in lblLevel.
		this.lblLevel[index].Text = StringTable.GetString(1220769440) + Player.GetInstance().GetMyPlayers()[index].GetLevel();
	}

	/// <summary>
	/// Move the party member cursor
	/// </summary>
	public void SelectSlot(int index)
	{
		//Make visible
		if (!this.imgCursor.Visible)
		{
			this.imgCursor.Visible = true;
		}

		//Make sure index is different
		if (selectedMember != index)
		{
			//Deselect others
			for (int i = 0; i < 4; ++i)
			{
				// Every face but the chosen one gets its single border back, and the chosen one
				// has none. The 48-pixel cursor is then put 4 pixels up and left of the 40-pixel
				// face (15 against 19, 16 against 20), leaving 4 pixels of cursor on each side.
				if (i != index) if (imgMember[i].BorderStyle != BorderStyle.FixedSingle) imgMember[i].BorderStyle = BorderStyle.FixedSingle;
			}

			//Select member
			this.imgMember[index].BorderStyle = BorderStyle.None;

			//Move cursor
			this.imgCursor.Location = new Point(15 + (208 * index), 16);

			//Make current
			selectedMember = index;
		}
	}

	#endregion
}
