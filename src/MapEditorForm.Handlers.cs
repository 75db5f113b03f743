using System;
using Client.Logic.Enums;
using Client.Logic.Maps;
using SdlDotNet.Widgets;

/// <summary>
/// Map editor events.
/// </summary>
internal sealed partial class MapEditorForm : BaseScreen
{
    /// <summary>
    /// Triggers when the first page button is clicked.
    /// </summary>
    /// <param name="sender">Sending object.</param>
    /// <param name="e">Mouse event arguments.</param>
    private void ShowPageOne(object sender, MouseButtonEventArgs e)
    {
        // Each page is built before it is shown and the button panel is hidden, so only one page
        // is visible at a time. The cancel and reset captions are then set to the same texts on
        // every page.
        this.BuildColorPanel();
        this.buttonPanel.Visible = false;
        this.colorPanel.Visible = true;

        this.cancelButton.Text = StringTable.GetString(1220775654);
        this.resetButton.Text = StringTable.GetString(1220775452);
    }

    /// <summary>
    /// Triggers when the second page button is clicked.
    /// </summary>
    /// <param name="sender">Sending object.</param>
    /// <param name="e">Mouse event arguments.</param>
    private void ShowPageTwo(object sender, MouseButtonEventArgs e)
    {
        this.BuildSlotsPanel();
        this.buttonPanel.Visible = false;
        this.slotsPanel.Visible = true;

        this.cancelButton.Text = StringTable.GetString(1220775654);
        this.resetButton.Text = StringTable.GetString(1220775452);
    }

    /// <summary>
    /// Triggers when the third page button is clicked.
    /// </summary>
    /// <param name="sender">Sending object.</param>
    /// <param name="e">Mouse event arguments.</param>
    private void ShowPageThree(object sender, MouseButtonEventArgs e)
    {
        this.BuildFirstPage();
        this.buttonPanel.Visible = false;
        this.firstPage.Visible = true;

        this.cancelButton.Text = StringTable.GetString(1220775654);
        this.resetButton.Text = StringTable.GetString(1220775452);
    }

    /// <summary>
    /// Triggers when the fourth page button is clicked.
    /// </summary>
    /// <param name="sender">Sending object.</param>
    /// <param name="e">Mouse event arguments.</param>
    private void ShowPageFour(object sender, MouseButtonEventArgs e)
    {
        this.BuildPageFour();
        this.buttonPanel.Visible = false;
        this.pageFour.Visible = true;

        this.cancelButton.Text = StringTable.GetString(1220775654);
        this.resetButton.Text = StringTable.GetString(1220775452);
    }

    /// <summary>
    /// Triggers when the fifth page button is clicked.
    /// </summary>
    /// <param name="sender">Sending object.</param>
    /// <param name="e">Mouse event arguments.</param>
    private void ShowPageFive(object sender, MouseButtonEventArgs e)
    {
        this.BuildPageFive();
        this.buttonPanel.Visible = false;
        this.pageFive.Visible = true;

        this.cancelButton.Text = StringTable.GetString(1220775654);
        this.resetButton.Text = StringTable.GetString(1220775452);
    }

    /// <summary>
    /// Triggers when the sixth page button is clicked.
    /// </summary>
    /// <param name="sender">Sending object.</param>
    /// <param name="e">Mouse event arguments.</param>
    private void ShowPageSix(object sender, MouseButtonEventArgs e)
    {
        this.BuildPageSix();
        this.buttonPanel.Visible = false;
        this.pageSix.Visible = true;

        this.cancelButton.Text = StringTable.GetString(1220775654);
        this.resetButton.Text = StringTable.GetString(1220775452);
    }

    /// <summary>
    /// Triggers when the seventh page button is clicked.
    /// </summary>
    /// <param name="sender">Sending object.</param>
    /// <param name="e">Mouse event arguments.</param>
    private void ShowPageSeven(object sender, MouseButtonEventArgs e)
    {
        this.BuildPageSeven();
        this.buttonPanel.Visible = false;
        this.pageSeven.Visible = true;

        this.cancelButton.Text = StringTable.GetString(1220775654);
        this.resetButton.Text = StringTable.GetString(1220775452);
    }

    /// <summary>
    /// Triggers when the eighth page button is clicked.
    /// </summary>
    /// <param name="sender">Sending object.</param>
    /// <param name="e">Mouse event arguments.</param>
    private void ShowPageEight(object sender, MouseButtonEventArgs e)
    {
        this.BuildPageEight();
        this.buttonPanel.Visible = false;
        this.pageEight.Visible = true;

        this.cancelButton.Text = StringTable.GetString(1220775654);
        this.resetButton.Text = StringTable.GetString(1220775452);
    }

    /// <summary>
    /// Triggers when the ninth page button is clicked.
    /// </summary>
    /// <param name="sender">Sending object.</param>
    /// <param name="e">Mouse event arguments.</param>
    private void ShowPageNine(object sender, MouseButtonEventArgs e)
    {
        this.BuildPageNine();
        this.buttonPanel.Visible = false;
        this.pageNine.Visible = true;

        this.cancelButton.Text = StringTable.GetString(1220775654);
        this.resetButton.Text = StringTable.GetString(1220775452);
    }

    /// <summary>
    /// Triggers when the tenth page button is clicked.
    /// </summary>
    /// <param name="sender">Sending object.</param>
    /// <param name="e">Mouse event arguments.</param>
    private void ShowPageTen(object sender, MouseButtonEventArgs e)
    {
        this.BuildPageTen();
        this.buttonPanel.Visible = false;
        this.pageTen.Visible = true;

        this.cancelButton.Text = StringTable.GetString(1220775654);
        this.resetButton.Text = StringTable.GetString(1220775452);
    }

    /// <summary>
    /// Triggers when the eleventh page button is clicked.
    /// </summary>
    /// <param name="sender">Sending object.</param>
    /// <param name="e">Mouse event arguments.</param>
    private void ShowPageEleven(object sender, MouseButtonEventArgs e)
    {
        this.BuildPageEleven();
        this.buttonPanel.Visible = false;
        this.pageEleven.Visible = true;

        this.cancelButton.Text = StringTable.GetString(1220775654);
        this.resetButton.Text = StringTable.GetString(1220775452);
    }

    /// <summary>
    /// Triggers when an icon of the slots panel is clicked.
    /// </summary>
    /// <param name="sender">Sending object.</param>
    /// <param name="e">Mouse event arguments.</param>
    private void SelectTileFromPalette(object sender, MouseButtonEventArgs e)
    {
        // The picker panel is built before selectedSlot is set and the palette is swapped for the
        // picker.
        this.BuildPickerPanel();
        // The first slots panel takes offset 0, so its icon position is the slot number itself.
        this.selectedSlot = Array.IndexOf(this.slotIcons, sender);
        this.slotsPanel.Visible = false;
        this.pickerPanel.Visible = true;
    }

    /// <summary>
    /// Triggers when the second slots panel is opened.
    /// </summary>
    /// <param name="sender">Sending object.</param>
    /// <param name="e">Mouse event arguments.</param>
    private void ShowTilePalette(object sender, MouseButtonEventArgs e)
    {
        // The second slots panel replaces the first; ReturnFromTilePalette swaps them back.
        this.BuildSecondSlotsPanel();
        this.slotsPanel.Visible = false;
        this.secondSlotsPanel.Visible = true;
    }

    /// <summary>
    /// Triggers when an icon of the second slots panel is clicked.
    /// </summary>
    /// <param name="sender">Sending object.</param>
    /// <param name="e">Mouse event arguments.</param>
    private void SelectSecondTileFromPalette(object sender, MouseButtonEventArgs e)
    {
        this.BuildPickerPanel();
        // All palette and picture handlers write into one shared selectedSlot range, told apart by
        // a fixed offset: first slots panel from 0, first-page pictures from 22, second slots
        // panel from 44, second-page pictures from 67 and tile layer pictures from 89. The third
        // icon here gives 2 + 44 = 46. Changing the length of any of these arrays means moving
        // every offset above it.
        this.selectedSlot = Array.IndexOf(this.secondSlotIcons, sender) + 44;
        this.secondSlotsPanel.Visible = false;
        this.pickerPanel.Visible = true;
    }

    /// <summary>
    /// Triggers when returning from the second slots panel.
    /// </summary>
    /// <param name="sender">Sending object.</param>
    /// <param name="e">Mouse event arguments.</param>
    private void ReturnFromTilePalette(object sender, MouseButtonEventArgs e)
    {
        // This only swaps visibility back and keeps whatever was built into the second panel.
        this.secondSlotsPanel.Visible = false;
        this.slotsPanel.Visible = true;
    }

    /// <summary>
    /// Triggers when a picture of the first page is clicked.
    /// </summary>
    /// <param name="sender">Sending object.</param>
    /// <param name="e">Mouse event arguments.</param>
    private void SelectThirdTileFromPalette(object sender, MouseButtonEventArgs e)
    {
        this.BuildPickerPanel();
        // Offset 22 puts first-page pictures after the first slots panel in the shared
        // selectedSlot range; the first picture gives slot 22.
        this.selectedSlot = Array.IndexOf(this.firstPictures, sender) + 22;
        this.firstPage.Visible = false;
        this.pickerPanel.Visible = true;
    }

    /// <summary>
    /// Triggers when the second page is opened.
    /// </summary>
    /// <param name="sender">Sending object.</param>
    /// <param name="e">Mouse event arguments.</param>
    private void ShowThirdTilePalette(object sender, MouseButtonEventArgs e)
    {
        // The second page replaces the first; ReturnFromThirdTilePalette swaps them back.
        this.BuildSecondPage();
        this.firstPage.Visible = false;
        this.secondPage.Visible = true;
    }

    /// <summary>
    /// Triggers when a picture of the second page is clicked.
    /// </summary>
    /// <param name="sender">Sending object.</param>
    /// <param name="e">Mouse event arguments.</param>
    private void SelectFourthTileFromPalette(object sender, MouseButtonEventArgs e)
    {
        this.BuildPickerPanel();
        // Offset 67 puts second-page pictures after the second slots panel in the shared range;
        // the second picture gives 1 + 67 = 68.
        this.selectedSlot = Array.IndexOf(this.secondPictures, sender) + 67;
        this.secondPage.Visible = false;
        this.pickerPanel.Visible = true;
    }

    /// <summary>
    /// Triggers when returning from the second page.
    /// </summary>
    /// <param name="sender">Sending object.</param>
    /// <param name="e">Mouse event arguments.</param>
    private void ReturnFromThirdTilePalette(object sender, MouseButtonEventArgs e)
    {
        this.secondPage.Visible = false;
        this.firstPage.Visible = true;
    }

    /// <summary>
    /// Triggers when the map event id changes.
    /// </summary>
    /// <param name="sender">Sending object.</param>
    /// <param name="e">Value changed event arguments.</param>
    private void UpdateMapEventIdLabel(object sender, ValueChangedEventArgs e)
    {
        // Only ids from 1 to MaxMapEvents - 1 are looked up in the catalog; 0, negative and
        // out-of-range values show the fallback text instead.
        if (this.eventIdInput.Value > 0 && this.eventIdInput.Value < Config.MaxMapEvents)
        {
            this.eventNameLabel.Text = MapEventCatalog.Instance.Get(this.eventIdInput.Value).Name;
        }
        else
        {
            this.eventNameLabel.Text = StringTable.GetString(1220775481);
        }
    }

    /// <summary>
    /// Triggers when the Add map event button is clicked.
    /// </summary>
    /// <param name="sender">Sending object.</param>
    /// <param name="e">Mouse event arguments.</param>
    private void AddMapEventEntry(object sender, MouseButtonEventArgs e)
    {
        // An id of 0 or below adds nothing, so every stored event entry has a positive id.
        if (this.eventIdInput.Value > 0)
        {
            MapEventEntry tempData = new MapEventEntry();

            tempData.Id = this.eventIdInput.Value;
            tempData.Data1 = this.eventData1Input.Value;
            tempData.Data2 = this.eventData2Input.Value;
            tempData.Data3 = this.eventData3Input.Value;
            tempData.Data4 = this.eventData4Input.Value;
            tempData.Tag = this.eventTagBox.Text;
            tempData.Flag1 = this.eventFlag1Checkbox.Checked;
            tempData.Flag2 = this.eventFlag2Checkbox.Checked;
            tempData.Flag3 = this.eventFlag3Checkbox.Checked;
            tempData.Flag4 = this.eventFlag4Checkbox.Checked;

            // With a valid selection the new entry is inserted before the selected one. With no
            // selection (-1) it is appended at the end.
            if (this.eventListBox.SelectedIndex >= 0 && this.eventListBox.SelectedIndex < this.eventListBox.Items.Count)
            {
                this.eventEntries.Insert(this.eventListBox.SelectedIndex, tempData);
            }
            else
            {
                this.eventEntries.Add(tempData);
            }

            // The whole list box is rebuilt from eventEntries so the shown numbers (i + 1) and the
            // list positions always match the entry indices that Load, Replace and Remove read
            // through SelectedIndex.
            this.eventListBox.Items.Clear();
            for (int i = 0; i < this.eventEntries.Count; i++)
            {
                // The label shows a one-based position and the event name looked up from the
                // catalog by each entry's Id.
                this.eventListBox.Items.Add(new ListBoxTextItem(FontLoader.LoadFont(StringTable.GetString(1220747331), 10), (i + 1) + StringTable.GetString(1220769805) + this.eventEntries[i].Data3 + StringTable.GetString(1220773925) + this.eventEntries[i].Data1 + StringTable.GetString(1220747538) + this.eventEntries[i].Data2 + StringTable.GetString(1220753787) + MapEventCatalog.Instance.Get(this.eventEntries[i].Id).Name + StringTable.GetString(1220754114) + this.eventEntries[i].Data4 + StringTable.GetString(1220773951)));
            }
        }
    }

    /// <summary>
    /// Triggers when the Load map event button is clicked.
    /// </summary>
    /// <param name="sender">Sending object.</param>
    /// <param name="e">Mouse event arguments.</param>
    private void LoadMapEventEntry(object sender, MouseButtonEventArgs e)
    {
        if (this.eventListBox.SelectedIndex > -1)
        {
            // The selected index is used both for the list box and for eventEntries, which stays
            // valid only because every change rebuilds the list box from the entries.
            this.eventIdInput.Value = this.eventEntries[this.eventListBox.SelectedIndex].Id;
            this.eventData1Input.Value = this.eventEntries[this.eventListBox.SelectedIndex].Data1;
            this.eventData2Input.Value = this.eventEntries[this.eventListBox.SelectedIndex].Data2;
            this.eventData3Input.Value = this.eventEntries[this.eventListBox.SelectedIndex].Data3;
            this.eventData4Input.Value = this.eventEntries[this.eventListBox.SelectedIndex].Data4;
            this.eventTagBox.Text = this.eventEntries[this.eventListBox.SelectedIndex].Tag;
            this.eventFlag1Checkbox.Checked = this.eventEntries[this.eventListBox.SelectedIndex].Flag1;
            this.eventFlag2Checkbox.Checked = this.eventEntries[this.eventListBox.SelectedIndex].Flag2;
            this.eventFlag3Checkbox.Checked = this.eventEntries[this.eventListBox.SelectedIndex].Flag3;
            this.eventFlag4Checkbox.Checked = this.eventEntries[this.eventListBox.SelectedIndex].Flag4;
        }
    }

    /// <summary>
    /// Triggers when the Replace map event button is clicked.
    /// </summary>
    /// <param name="sender">Sending object.</param>
    /// <param name="e">Mouse event arguments.</param>
    private void ReplaceMapEventEntry(object sender, MouseButtonEventArgs e)
    {
        // Replace keeps the entry's position. It needs a selection and, unlike Add, does not check
        // the id.
        if (this.eventListBox.SelectedIndex > -1)
        {
            MapEventEntry tempData = new MapEventEntry();

            tempData.Id = this.eventIdInput.Value;
            tempData.Data1 = this.eventData1Input.Value;
            tempData.Data2 = this.eventData2Input.Value;
            tempData.Data3 = this.eventData3Input.Value;
            tempData.Data4 = this.eventData4Input.Value;
            tempData.Tag = this.eventTagBox.Text;
            tempData.Flag1 = this.eventFlag1Checkbox.Checked;
            tempData.Flag2 = this.eventFlag2Checkbox.Checked;
            tempData.Flag3 = this.eventFlag3Checkbox.Checked;
            tempData.Flag4 = this.eventFlag4Checkbox.Checked;

            this.eventEntries[this.eventListBox.SelectedIndex] = tempData;
            this.eventListBox.Items.Clear();
            for (int i = 0; i < this.eventEntries.Count; i++)
            {
                this.eventListBox.Items.Add(new ListBoxTextItem(FontLoader.LoadFont(StringTable.GetString(1220747331), 10), (i + 1) + StringTable.GetString(1220769805) + this.eventEntries[i].Data3 + StringTable.GetString(1220773925) + this.eventEntries[i].Data1 + StringTable.GetString(1220747538) + this.eventEntries[i].Data2 + StringTable.GetString(1220753787) + MapEventCatalog.Instance.Get(this.eventEntries[i].Id).Name + StringTable.GetString(1220754114) + this.eventEntries[i].Data4 + StringTable.GetString(1220773951)));
            }
        }
    }

    /// <summary>
    /// Triggers when the Remove map event button is clicked.
    /// </summary>
    /// <param name="sender">Sending object.</param>
    /// <param name="e">Mouse event arguments.</param>
    private void RemoveMapEventEntry(object sender, MouseButtonEventArgs e)
    {
        if (this.eventListBox.SelectedIndex > -1)
        {
            // The entry is removed first and the list is then rebuilt, so later entries move up
            // one place and are renumbered.
            this.eventEntries.RemoveAt(this.eventListBox.SelectedIndex);
            this.eventListBox.Items.Clear();
            for (int i = 0; i < this.eventEntries.Count; i++)
            {
                this.eventListBox.Items.Add(new ListBoxTextItem(FontLoader.LoadFont(StringTable.GetString(1220747331), 10), (i + 1) + StringTable.GetString(1220769805) + this.eventEntries[i].Data3 + StringTable.GetString(1220773925) + this.eventEntries[i].Data1 + StringTable.GetString(1220747538) + this.eventEntries[i].Data2 + StringTable.GetString(1220753787) + MapEventCatalog.Instance.Get(this.eventEntries[i].Id).Name + StringTable.GetString(1220754114) + this.eventEntries[i].Data4 + StringTable.GetString(1220773951)));
            }
        }
    }

    /// <summary>
    /// Triggers when the npc id changes.
    /// </summary>
    /// <param name="sender">Sending object.</param>
    /// <param name="e">Value changed event arguments.</param>
    private void UpdateNpcIdLabel(object sender, ValueChangedEventArgs e)
    {
        // Only npc numbers from 1 to MaxNpcs - 1 are looked up; any other value shows the fallback
        // text.
        if (this.npcIdInput.Value > 0 && this.npcIdInput.Value < Config.MaxNpcs)
        {
            this.npcNameLabel.Text = NpcCatalog.Instance.Get(this.npcIdInput.Value).Name;
        }
        else
        {
            this.npcNameLabel.Text = StringTable.GetString(1220770262);
        }
    }

    /// <summary>
    /// Triggers when the Add npc button is clicked.
    /// </summary>
    /// <param name="sender">Sending object.</param>
    /// <param name="e">Mouse event arguments.</param>
    private void AddNpcEntry(object sender, MouseButtonEventArgs e)
    {
        // An npc number of 0 or below adds nothing.
        if (this.npcIdInput.Value > 0)
        {
            MapNpcSettings tempData = new MapNpcSettings();

            tempData.NpcNum = this.npcIdInput.Value;
            tempData.Data1 = this.npcData1Input.Value;
            tempData.Data2 = this.npcData2Input.Value;
            tempData.Data3 = this.npcData3Input.Value;
            // The status dropdown index is cast directly to StatusAilment, so the dropdown order
            // must match the enum order. LoadNpcEntry selects the item back by the same integer.
            tempData.Status = (StatusAilment)this.npcStatusDropdown.SelectedIndex;
            tempData.Data4 = this.npcData4Input.Value;
            tempData.Data5 = this.npcData5Input.Value;

            // As with map events, a valid selection inserts before the selected entry, and
            // otherwise the entry is appended.
            if (this.npcListBox.SelectedIndex >= 0 && this.npcListBox.SelectedIndex < this.npcListBox.Items.Count)
            {
                this.npcEntries.Insert(this.npcListBox.SelectedIndex, tempData);
            }
            else
            {
                this.npcEntries.Add(tempData);
            }

            // The list is rebuilt from npcEntries so list positions and entry indices stay in
            // step.
            this.npcListBox.Items.Clear();
            for (int i = 0; i < this.npcEntries.Count; i++)
            {
                this.npcListBox.Items.Add(new ListBoxTextItem(FontLoader.LoadFont(StringTable.GetString(1220747331), 10), (i + 1) + StringTable.GetString(1220769805) + this.npcEntries[i].Data3 + StringTable.GetString(1220769799) + this.npcEntries[i].Data1 + StringTable.GetString(1220747538) + this.npcEntries[i].Data2 + StringTable.GetString(1220753787) + NpcCatalog.Instance.Get(this.npcEntries[i].NpcNum).Name + StringTable.GetString(1220747281) + this.npcEntries[i].Data5 + StringTable.GetString(1220769812) + this.npcEntries[i].Status.ToString() + StringTable.GetString(1220747507)));
            }
        }
    }

    /// <summary>
    /// Triggers when the Load npc button is clicked.
    /// </summary>
    /// <param name="sender">Sending object.</param>
    /// <param name="e">Mouse event arguments.</param>
    private void LoadNpcEntry(object sender, MouseButtonEventArgs e)
    {
        if (this.npcListBox.SelectedIndex > -1)
        {
            this.npcIdInput.Value = this.npcEntries[this.npcListBox.SelectedIndex].NpcNum;
            this.npcData1Input.Value = this.npcEntries[this.npcListBox.SelectedIndex].Data1;
            this.npcData2Input.Value = this.npcEntries[this.npcListBox.SelectedIndex].Data2;
            this.npcData3Input.Value = this.npcEntries[this.npcListBox.SelectedIndex].Data3;
            this.npcStatusDropdown.SelectItem((int)this.npcEntries[this.npcListBox.SelectedIndex].Status);
            this.npcData4Input.Value = this.npcEntries[this.npcListBox.SelectedIndex].Data4;
            this.npcData5Input.Value = this.npcEntries[this.npcListBox.SelectedIndex].Data5;
        }
    }

    /// <summary>
    /// Triggers when the Replace npc button is clicked.
    /// </summary>
    /// <param name="sender">Sending object.</param>
    /// <param name="e">Mouse event arguments.</param>
    private void ReplaceNpcEntry(object sender, MouseButtonEventArgs e)
    {
        if (this.npcListBox.SelectedIndex > -1)
        {
            MapNpcSettings tempData = new MapNpcSettings();

            tempData.NpcNum = this.npcIdInput.Value;
            tempData.Data1 = this.npcData1Input.Value;
            tempData.Data2 = this.npcData2Input.Value;
            tempData.Data3 = this.npcData3Input.Value;
            tempData.Status = (StatusAilment)this.npcStatusDropdown.SelectedIndex;
            tempData.Data4 = this.npcData4Input.Value;
            tempData.Data5 = this.npcData5Input.Value;

            this.npcEntries[this.npcListBox.SelectedIndex] = tempData;
            this.npcListBox.Items.Clear();
            for (int i = 0; i < this.npcEntries.Count; i++)
            {
                this.npcListBox.Items.Add(new ListBoxTextItem(FontLoader.LoadFont(StringTable.GetString(1220747331), 10), (i + 1) + StringTable.GetString(1220769805) + this.npcEntries[i].Data3 + StringTable.GetString(1220769799) + this.npcEntries[i].Data1 + StringTable.GetString(1220747538) + this.npcEntries[i].Data2 + StringTable.GetString(1220753787) + NpcCatalog.Instance.Get(this.npcEntries[i].NpcNum).Name + StringTable.GetString(1220747281) + this.npcEntries[i].Data5 + StringTable.GetString(1220769812) + this.npcEntries[i].Status.ToString() + StringTable.GetString(1220747507)));
            }
        }
    }

    /// <summary>
    /// Triggers when the Remove npc button is clicked.
    /// </summary>
    /// <param name="sender">Sending object.</param>
    /// <param name="e">Mouse event arguments.</param>
    private void RemoveNpcEntry(object sender, MouseButtonEventArgs e)
    {
        if (this.npcListBox.SelectedIndex > -1)
        {
            this.npcEntries.RemoveAt(this.npcListBox.SelectedIndex);
            this.npcListBox.Items.Clear();
            for (int i = 0; i < this.npcEntries.Count; i++)
            {
                this.npcListBox.Items.Add(new ListBoxTextItem(FontLoader.LoadFont(StringTable.GetString(1220747331), 10), (i + 1) + StringTable.GetString(1220769805) + this.npcEntries[i].Data3 + StringTable.GetString(1220769799) + this.npcEntries[i].Data1 + StringTable.GetString(1220747538) + this.npcEntries[i].Data2 + StringTable.GetString(1220753787) + NpcCatalog.Instance.Get(this.npcEntries[i].NpcNum).Name + StringTable.GetString(1220747281) + this.npcEntries[i].Data5 + StringTable.GetString(1220769812) + this.npcEntries[i].Status.ToString() + StringTable.GetString(1220747507)));
            }
        }
    }

    /// <summary>
    /// Triggers when the Add tile button is clicked.
    /// </summary>
    /// <param name="sender">Sending object.</param>
    /// <param name="e">Mouse event arguments.</param>
    private void AddTileEntry(object sender, MouseButtonEventArgs e)
    {
        // A tile type must be chosen before an entry is added, since it is cast to TileType below.
        if (this.tileTypeDropdown.SelectedIndex > -1)
        {
            MapCursor tempData = new MapCursor();

            // tileValues row 1 holds the tile number within a sheet for each of the ten layers,
            // and row 0 holds the sheet number of the same layer. Both rows are copied so each
            // layer keeps its sheet and tile together.
            tempData.Tile.Layer0 = this.tileValues[1, 0];
            tempData.Tile.Layer1 = this.tileValues[1, 1];
            tempData.Tile.Layer2 = this.tileValues[1, 2];
            tempData.Tile.Layer3 = this.tileValues[1, 3];
            tempData.Tile.Layer4 = this.tileValues[1, 4];
            tempData.Tile.Layer5 = this.tileValues[1, 5];
            tempData.Tile.Layer6 = this.tileValues[1, 6];
            tempData.Tile.Layer7 = this.tileValues[1, 7];
            tempData.Tile.Layer8 = this.tileValues[1, 8];
            tempData.Tile.Layer9 = this.tileValues[1, 9];
            tempData.Tile.Layer0Set = this.tileValues[0, 0];
            tempData.Tile.Layer1Set = this.tileValues[0, 1];
            tempData.Tile.Layer2Set = this.tileValues[0, 2];
            tempData.Tile.Layer3Set = this.tileValues[0, 3];
            tempData.Tile.Layer4Set = this.tileValues[0, 4];
            tempData.Tile.Layer5Set = this.tileValues[0, 5];
            tempData.Tile.Layer6Set = this.tileValues[0, 6];
            tempData.Tile.Layer7Set = this.tileValues[0, 7];
            tempData.Tile.Layer8Set = this.tileValues[0, 8];
            tempData.Tile.Layer9Set = this.tileValues[0, 9];
            // The dropdown index is cast to TileType directly, so the dropdown items must stay in
            // the same order as the enum values. LoadTileEntry relies on the same order when it
            // selects the item back.
            tempData.Tile.Type = (TileType)this.tileTypeDropdown.SelectedIndex;
            tempData.Tile.Data1 = this.tileData1Input.Value;
            tempData.Tile.Data2 = this.tileData2Input.Value;
            tempData.Tile.Data3 = this.tileData3Input.Value;
            tempData.Tile.String1 = this.tileString1Box.Text;
            tempData.Tile.String2 = this.tileString2Box.Text;
            tempData.Tile.String3 = this.tileString3Box.Text;
            // The index is stored through SetIndex and read back through Index in LoadTileEntry.
            tempData.SetIndex(this.tileIndexInput.Value);

            // A valid selection inserts the new tile entry before it; otherwise it is appended.
            if (this.tileListBox.SelectedIndex >= 0 && this.tileListBox.SelectedIndex < this.tileListBox.Items.Count)
            {
                this.tileEntries.Insert(this.tileListBox.SelectedIndex, tempData);
            }
            else
            {
                this.tileEntries.Add(tempData);
            }

            // The list is rebuilt so each shown number and list position matches the index in
            // tileEntries.
            this.tileListBox.Items.Clear();
            for (int i = 0; i < this.tileEntries.Count; i++)
            {
                this.tileListBox.Items.Add(new ListBoxTextItem(FontLoader.LoadFont(StringTable.GetString(1220747331), 10), (i + 1) + StringTable.GetString(1220748901) + this.tileEntries[i].Tile.Type + StringTable.GetString(1220748008) + this.tileEntries[i].Tile.Data1 + StringTable.GetString(1220748008) + this.tileEntries[i].Tile.Data2 + StringTable.GetString(1220748008) + this.tileEntries[i].Tile.Data3));
            }
        }
    }

    /// <summary>
    /// Triggers when the Load tile button is clicked.
    /// </summary>
    /// <param name="sender">Sending object.</param>
    /// <param name="e">Mouse event arguments.</param>
    private void LoadTileEntry(object sender, MouseButtonEventArgs e)
    {
        if (this.tileListBox.SelectedIndex > -1)
        {
            this.tileValues[1, 0] = this.tileEntries[this.tileListBox.SelectedIndex].Tile.Layer0;
            this.tileValues[1, 1] = this.tileEntries[this.tileListBox.SelectedIndex].Tile.Layer1;
            this.tileValues[1, 2] = this.tileEntries[this.tileListBox.SelectedIndex].Tile.Layer2;
            this.tileValues[1, 3] = this.tileEntries[this.tileListBox.SelectedIndex].Tile.Layer3;
            this.tileValues[1, 4] = this.tileEntries[this.tileListBox.SelectedIndex].Tile.Layer4;
            this.tileValues[1, 5] = this.tileEntries[this.tileListBox.SelectedIndex].Tile.Layer5;
            this.tileValues[1, 6] = this.tileEntries[this.tileListBox.SelectedIndex].Tile.Layer6;
            this.tileValues[1, 7] = this.tileEntries[this.tileListBox.SelectedIndex].Tile.Layer7;
            this.tileValues[1, 8] = this.tileEntries[this.tileListBox.SelectedIndex].Tile.Layer8;
            this.tileValues[1, 9] = this.tileEntries[this.tileListBox.SelectedIndex].Tile.Layer9;
            this.tileValues[0, 0] = this.tileEntries[this.tileListBox.SelectedIndex].Tile.Layer0Set;
            this.tileValues[0, 1] = this.tileEntries[this.tileListBox.SelectedIndex].Tile.Layer1Set;
            this.tileValues[0, 2] = this.tileEntries[this.tileListBox.SelectedIndex].Tile.Layer2Set;
            this.tileValues[0, 3] = this.tileEntries[this.tileListBox.SelectedIndex].Tile.Layer3Set;
            this.tileValues[0, 4] = this.tileEntries[this.tileListBox.SelectedIndex].Tile.Layer4Set;
            this.tileValues[0, 5] = this.tileEntries[this.tileListBox.SelectedIndex].Tile.Layer5Set;
            this.tileValues[0, 6] = this.tileEntries[this.tileListBox.SelectedIndex].Tile.Layer6Set;
            this.tileValues[0, 7] = this.tileEntries[this.tileListBox.SelectedIndex].Tile.Layer7Set;
            this.tileValues[0, 8] = this.tileEntries[this.tileListBox.SelectedIndex].Tile.Layer8Set;
            this.tileValues[0, 9] = this.tileEntries[this.tileListBox.SelectedIndex].Tile.Layer9Set;

            // The ten layer pictures are redrawn only after both rows of tileValues are loaded,
            // because each picture needs the sheet from row 0 and the tile from row 1 of the same
            // layer.
            for (int i = 0; i < 10; i++)
            {
                // For layer i, the sheet comes from tileValues[0, i] and the tile from
                // tileValues[1, i].
                this.tileLayerPictures[i].Image = TileSheetManager.Instance.GetSheet(this.tileValues[0, i]).GetTile(this.tileValues[1, i]);
            }

            this.tileTypeDropdown.SelectItem((int)this.tileEntries[this.tileListBox.SelectedIndex].Tile.Type);
            this.tileData1Input.Value = this.tileEntries[this.tileListBox.SelectedIndex].Tile.Data1;
            this.tileData2Input.Value = this.tileEntries[this.tileListBox.SelectedIndex].Tile.Data2;
            this.tileData3Input.Value = this.tileEntries[this.tileListBox.SelectedIndex].Tile.Data3;
            this.tileString1Box.Text = this.tileEntries[this.tileListBox.SelectedIndex].Tile.String1;
            this.tileString2Box.Text = this.tileEntries[this.tileListBox.SelectedIndex].Tile.String2;
            this.tileString3Box.Text = this.tileEntries[this.tileListBox.SelectedIndex].Tile.String3;
            this.tileIndexInput.Value = this.tileEntries[this.tileListBox.SelectedIndex].Index();
        }
    }

    /// <summary>
    /// Triggers when the Replace tile button is clicked.
    /// </summary>
    /// <param name="sender">Sending object.</param>
    /// <param name="e">Mouse event arguments.</param>
    private void ReplaceTileEntry(object sender, MouseButtonEventArgs e)
    {
        if (this.tileListBox.SelectedIndex > -1)
        {
            MapCursor tempData = new MapCursor();

            tempData.Tile.Layer0 = this.tileValues[1, 0];
            tempData.Tile.Layer1 = this.tileValues[1, 1];
            tempData.Tile.Layer2 = this.tileValues[1, 2];
            tempData.Tile.Layer3 = this.tileValues[1, 3];
            tempData.Tile.Layer4 = this.tileValues[1, 4];
            tempData.Tile.Layer5 = this.tileValues[1, 5];
            tempData.Tile.Layer6 = this.tileValues[1, 6];
            tempData.Tile.Layer7 = this.tileValues[1, 7];
            tempData.Tile.Layer8 = this.tileValues[1, 8];
            tempData.Tile.Layer9 = this.tileValues[1, 9];
            tempData.Tile.Layer0Set = this.tileValues[0, 0];
            tempData.Tile.Layer1Set = this.tileValues[0, 1];
            tempData.Tile.Layer2Set = this.tileValues[0, 2];
            tempData.Tile.Layer3Set = this.tileValues[0, 3];
            tempData.Tile.Layer4Set = this.tileValues[0, 4];
            tempData.Tile.Layer5Set = this.tileValues[0, 5];
            tempData.Tile.Layer6Set = this.tileValues[0, 6];
            tempData.Tile.Layer7Set = this.tileValues[0, 7];
            tempData.Tile.Layer8Set = this.tileValues[0, 8];
            tempData.Tile.Layer9Set = this.tileValues[0, 9];
            tempData.Tile.Type = (TileType)this.tileTypeDropdown.SelectedIndex;
            tempData.SetIndex(this.tileIndexInput.Value);
            tempData.Tile.Data1 = this.tileData1Input.Value;
            tempData.Tile.Data2 = this.tileData2Input.Value;
            tempData.Tile.Data3 = this.tileData3Input.Value;
            tempData.Tile.String1 = this.tileString1Box.Text;
            tempData.Tile.String2 = this.tileString2Box.Text;
            tempData.Tile.String3 = this.tileString3Box.Text;

            // The entry is replaced in place, so its number and position in the list do not
            // change.
            this.tileEntries[this.tileListBox.SelectedIndex] = tempData;
            this.tileListBox.Items.Clear();
            for (int i = 0; i < this.tileEntries.Count; i++)
            {
                this.tileListBox.Items.Add(new ListBoxTextItem(FontLoader.LoadFont(StringTable.GetString(1220747331), 10), (i + 1) + StringTable.GetString(1220748901) + this.tileEntries[i].Tile.Type + StringTable.GetString(1220748008) + this.tileEntries[i].Tile.Data1 + StringTable.GetString(1220748008) + this.tileEntries[i].Tile.Data2 + StringTable.GetString(1220748008) + this.tileEntries[i].Tile.Data3));
            }
        }
    }

    /// <summary>
    /// Triggers when a tile layer picture is clicked.
    /// </summary>
    /// <param name="sender">Sending object.</param>
    /// <param name="e">Mouse event arguments.</param>
    private void SelectAttributeFromPalette(object sender, MouseButtonEventArgs e)
    {
        this.BuildPickerPanel();
        // Offset 89 puts the ten tile layer pictures at the top of the shared range, so layer 0
        // gives slot 89 and layer 9 gives 98.
        this.selectedSlot = Array.IndexOf(this.tileLayerPictures, sender) + 89;
        this.pageSeven.Visible = false;
        this.pickerPanel.Visible = true;
    }

    /// <summary>
    /// Triggers when the Remove tile button is clicked.
    /// </summary>
    /// <param name="sender">Sending object.</param>
    /// <param name="e">Mouse event arguments.</param>
    private void RemoveTileEntry(object sender, MouseButtonEventArgs e)
    {
        if (this.tileListBox.SelectedIndex > -1)
        {
            // Later tile entries move up one place and are renumbered by the rebuild.
            this.tileEntries.RemoveAt(this.tileListBox.SelectedIndex);
            this.tileListBox.Items.Clear();
            for (int i = 0; i < this.tileEntries.Count; i++)
            {
                this.tileListBox.Items.Add(new ListBoxTextItem(FontLoader.LoadFont(StringTable.GetString(1220747331), 10), (i + 1) + StringTable.GetString(1220748901) + this.tileEntries[i].Tile.Type + StringTable.GetString(1220748008) + this.tileEntries[i].Tile.Data1 + StringTable.GetString(1220748008) + this.tileEntries[i].Tile.Data2 + StringTable.GetString(1220748008) + this.tileEntries[i].Tile.Data3));
            }
        }
    }

    /// <summary>
    /// Triggers when the Add weather button is clicked.
    /// </summary>
    /// <param name="sender">Sending object.</param>
    /// <param name="e">Mouse event arguments.</param>
    private void AddWeatherEntry(object sender, MouseButtonEventArgs e)
    {
        // The shown number is the count plus one, so a new entry is always numbered after the
        // last. The weather name comes from the dropdown index as a Weather value, so the dropdown
        // order has to match the enum order.
        this.weatherListBox.Items.Add(new ListBoxTextItem(FontLoader.LoadFont(StringTable.GetString(1220747331), 10), (this.weatherListBox.Items.Count + 1) + StringTable.GetString(1220764514) + this.weatherDropdown.SelectedIndex + StringTable.GetString(1220748901) + Enum.GetName(typeof(Weather), this.weatherDropdown.SelectedIndex)));
    }

    /// <summary>
    /// Triggers when the Remove weather button is clicked.
    /// </summary>
    /// <param name="sender">Sending object.</param>
    /// <param name="e">Mouse event arguments.</param>
    private void RemoveWeatherEntry(object sender, MouseButtonEventArgs e)
    {
        if (this.weatherListBox.SelectedIndex > -1)
        {
            // Entries after the removed one are renumbered before RemoveAt, while SelectedIndex
            // and the item positions still refer to the old list. The item at position i moves to
            // position i - 1 and so is shown as number i. Removing the second of four items
            // renumbers the old "3" to "2" and the old "4" to "3".
            for (int i = this.weatherListBox.SelectedIndex + 1; i < this.weatherListBox.Items.Count; i++)
            {
                // The text must split on ':' into at least three parts, number, weather index and
                // name, as AddWeatherEntry builds it; parts 1 and 2 are kept and only the leading
                // number is rewritten.
                string[] value = this.weatherListBox.Items[i].TextIdentifier.Split(':');
                this.weatherListBox.Items[i].TextIdentifier = i + StringTable.GetString(1220764514) + value[1] + StringTable.GetString(1220764514) + value[2];
            }

            this.weatherListBox.Items.RemoveAt(this.weatherListBox.SelectedIndex);
        }
    }

    /// <summary>
    /// Resets the text labels.
    /// </summary>
    /// <param name="sender">Sending object.</param>
    /// <param name="e">Event arguments.</param>
    private void ResetTextLabelsDefault(object sender, EventArgs e)
    {
        // All three labels get the same default text.
        this.firstTextLabel.Text = StringTable.GetString(1220775503);
        this.secondTextLabel.Text = StringTable.GetString(1220775503);
        this.thirdTextLabel.Text = StringTable.GetString(1220775503);
    }

    /// <summary>
    /// Sets the text labels for the first state.
    /// </summary>
    /// <param name="sender">Sending object.</param>
    /// <param name="e">Event arguments.</param>
    private void SetTextLabelsFirstState(object sender, EventArgs e)
    {
        // Each label gets its own text in this state.
        this.firstTextLabel.Text = StringTable.GetString(1220756515);
        this.secondTextLabel.Text = StringTable.GetString(1220775508);
        this.thirdTextLabel.Text = StringTable.GetString(1220775533);
    }

    /// <summary>
    /// Sets the text labels for the second state.
    /// </summary>
    /// <param name="sender">Sending object.</param>
    /// <param name="e">Event arguments.</param>
    private void SetTextLabelsSecondState(object sender, EventArgs e)
    {
        // Only the first label changes; the other two get the default text again.
        this.firstTextLabel.Text = StringTable.GetString(1220775526);
        this.secondTextLabel.Text = StringTable.GetString(1220775503);
        this.thirdTextLabel.Text = StringTable.GetString(1220775503);
    }

    /// <summary>
    /// Triggers when the Add shop item button is clicked.
    /// </summary>
    /// <param name="sender">Sending object.</param>
    /// <param name="e">Mouse event arguments.</param>
    private void AddShopItemEntry(object sender, MouseButtonEventArgs e)
    {
        ShopItemEntry tempData = new ShopItemEntry();

        tempData.Id = this.shopItemIdInput.Value;
        tempData.Text1 = this.shopText1Box.Text;
        tempData.Text2 = this.shopText2Box.Text;
        tempData.Text3 = this.shopText3Box.Text;

        // Shop entries are always appended to both the entry list and the list box in the same
        // order, which keeps their indices parallel.
        this.shopItemEntries.Add(tempData);
        this.shopItemListBox.Items.Add(new ListBoxTextItem(FontLoader.LoadFont(StringTable.GetString(1220747331), 10), StringTable.GetString(1220752428) + tempData.Id + StringTable.GetString(1220748008) + tempData.Text1 + StringTable.GetString(1220748008) + tempData.Text2 + StringTable.GetString(1220748008) + tempData.Text3));
    }

    /// <summary>
    /// Triggers when the Remove shop item button is clicked.
    /// </summary>
    /// <param name="sender">Sending object.</param>
    /// <param name="e">Mouse event arguments.</param>
    private void RemoveShopItemEntry(object sender, MouseButtonEventArgs e)
    {
        if (this.shopItemListBox.SelectedIndex > -1)
        {
            // The entry is removed before the list item, while SelectedIndex still points at the
            // same position in both collections.
            this.shopItemEntries.RemoveAt(this.shopItemListBox.SelectedIndex);
            this.shopItemListBox.Items.RemoveAt(this.shopItemListBox.SelectedIndex);
        }
    }

    /// <summary>
    /// Triggers when the selected option is applied.
    /// </summary>
    /// <param name="sender">Sending object.</param>
    /// <param name="e">Mouse event arguments.</param>
    private void ApplySelectedOption(object sender, MouseButtonEventArgs e)
    {
        string name = null;
        // Index 0 is reserved as the "stop" entry: choosing it stops playback and leaves name
        // null, so nothing is played afterwards. With no selection (-1) neither branch runs and
        // playback is left as it is.
        if (this.optionListBox.SelectedIndex > 0)
        {
            // The list item text is passed straight to playback as the entry name, so option items
            // other than the first must show the exact names playback expects.
            name = ((ListBoxTextItem)this.optionListBox.SelectedItems[0]).Text;
        }
        else if (this.optionListBox.SelectedIndex == 0)
        {
            GameHost.Player.Stop();
        }

        if (!string.IsNullOrEmpty(name))
        {
            GameHost.Player.PlayInBackground(name, -1, true, true);
        }
    }

    /// <summary>
    /// Triggers when the tile sheet number changes.
    /// </summary>
    /// <param name="sender">Sending object.</param>
    /// <param name="e">Value changed event arguments.</param>
    private void UpdateTilePreview(object sender, ValueChangedEventArgs e)
    {
        // The preview follows the sheet number input every time its value changes.
        this.tilePreview.SetTiles(TileSheetManager.Instance.GetSheet(this.tileSheetInput.Value));
    }
}
