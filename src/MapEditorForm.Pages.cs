/*
 * Builds the editor's later pages and its tile picker on demand. Each Build method creates its
 * panel only while the panel's field is null, so calling it again adds no second set of widgets.
 * Every page comes from NewPage, so all of them share one hidden spot in rootPanel, and switching
 * pages is a matter of setting Visible. Small static factories give the widgets a common font,
 * size and position. The list pages share a row of buttons wired to the form's Add, Load, Replace
 * and Remove handlers. PickTile writes the picker's sheet and tile into the slot that selectedSlot
 * names, then hides the picker and shows that slot's page.
 */
using System;
using System.Drawing;
using System.IO;
using Client.Logic.Enums;
using Client.Logic.Maps;
using SdlDotNet.Widgets;

/// <summary>
/// The editor's pages four to eleven and its tile picker. Each is built once, hidden, in the
/// area under the header, like the pages before them.
/// </summary>
internal sealed partial class MapEditorForm : BaseScreen
{
    /// <summary>
    /// Each page is 600 by 320 and sits at y 80 inside rootPanel, so rootPanel must exist before
    /// any Build method runs.
    /// </summary>
    private Panel NewPage(string name)
    {
        Panel page = new Panel(name);
        page.Size = new Size(600, 320);
        page.Location = new Point(0, 80);
        page.BackColor = Color.LightGray;
        // Pages start hidden, so building one never shows it; the caller makes it visible.
        page.Visible = false;
        rootPanel.AddWidget(page);
        return page;
    }

    /// <summary>
    /// Only the widget name is set here, not the text; AutoSize sizes the label to whatever text it
    /// is given later.
    /// </summary>
    private static Label NewLabel(string name, int x, int y)
    {
        Label label = new Label(name);
        label.Font = FontLoader.LoadFont(StringTable.GetString(1220769851), 10);
        label.AutoSize = true;
        label.Location = new Point(x, y);
        return label;
    }

    /// <summary>
    /// The text is also the widget name, so every "Data" caption gets the same name, one on each of
    /// its pages.
    /// </summary>
    private static Label Caption(string text, int x, int y)
    {
        Label label = NewLabel(text, x, y);
        label.Text = text;
        return label;
    }

    /// <summary>
    /// The caller sets the range: id fields start at 0, and data fields accept the full int range,
    /// negative values included.
    /// </summary>
    private static NumericUpDown NewInput(string name, int x, int y, int minimum, int maximum)
    {
        NumericUpDown input = new NumericUpDown(name);
        input.Minimum = minimum;
        input.Maximum = maximum;
        input.Size = new Size(80, 20);
        input.Location = new Point(x, y);
        input.Font = FontLoader.LoadFont(StringTable.GetString(1220747331), 10);
        return input;
    }

    private static TextBox NewTextBox(string name, int x, int y)
    {
        TextBox box = new TextBox(name);
        box.Size = new Size(150, 20);
        box.Location = new Point(x, y);
        box.Font = FontLoader.LoadFont(StringTable.GetString(1220747331), 10);
        return box;
    }

    /// <summary>
    /// The name is also the visible text, so "Flag 1" is both the checkbox's name and its label.
    /// </summary>
    private static CheckBox NewCheckBox(string name, int x, int y)
    {
        CheckBox box = new CheckBox(name);
        box.Size = new Size(80, 17);
        box.Location = new Point(x, y);
        box.Font = FontLoader.LoadFont(StringTable.GetString(1220747331), 10);
        box.Text = name;
        return box;
    }

    private static ListBox NewListBox(string name, int x, int y, int width, int height)
    {
        ListBox list = new ListBox(name);
        list.Size = new Size(width, height);
        list.Location = new Point(x, y);
        list.Font = FontLoader.LoadFont(StringTable.GetString(1220747331), 10);
        return list;
    }

    /// <summary>
    /// A dropdown listing an enum's names in the order of its values.
    /// </summary>
    private static ComboBox NewDropdown(string name, Type values, int x, int y)
    {
        ComboBox dropdown = new ComboBox(name);
        dropdown.Size = new Size(150, 20);
        dropdown.Location = new Point(x, y);
        dropdown.Font = FontLoader.LoadFont(StringTable.GetString(1220747331), 10);
        foreach (string value in Enum.GetNames(values))
        {
            // Each entry uses the dropdown's own font, which is why the font is set before the
            // loop.
            dropdown.Items.Add(new ListBoxTextItem(dropdown.Font, value));
        }
        // The first name is preselected, so a freshly built dropdown already has a choice.
        dropdown.SelectItem(0);
        return dropdown;
    }

    private static Button NewButton(string name, string text, int x, int y, EventHandler<MouseButtonEventArgs> click)
    {
        Button button = new Button(name);
        button.Font = FontLoader.LoadFont(StringTable.GetString(1220747331), 10);
        button.Size = new Size(64, 20);
        button.Location = new Point(x, y);
        button.Text = text;
        button.Click += click;
        return button;
    }

    /// <summary>
    /// Add, Load, Replace and Remove buttons on one row under a list.
    /// </summary>
    private static void AddListButtons(Panel page, EventHandler<MouseButtonEventArgs> add, EventHandler<MouseButtonEventArgs> load, EventHandler<MouseButtonEventArgs> replace, EventHandler<MouseButtonEventArgs> remove)
    {
        // The buttons sit 70 pixels apart at y 290, under a list that runs from y 10 to 280 at x
        // 310.
        page.AddWidget(NewButton(page.Name + "/Add", "Add", 310, 290, add));
        // A null load drops both Load and Replace, and replace is then never read. Pages six and
        // nine get only Add at x 310 and Remove at x 520, with a gap between them.
        if (load != null)
        {
            page.AddWidget(NewButton(page.Name + "/Load", "Load", 380, 290, load));
            page.AddWidget(NewButton(page.Name + "/Replace", "Replace", 450, 290, replace));
        }
        page.AddWidget(NewButton(page.Name + "/Remove", "Remove", 520, 290, remove));
    }

    /// <summary>
    /// Map events: id with its name, four numbers, a tag and four flags, and the event list.
    /// </summary>
    private void BuildPageFour()
    {
        // This null check is the only guard against building the page twice.
        if (pageFour == null)
        {
            Panel page = NewPage("pageFour");
            eventIdInput = NewInput("eventIdInput", 80, 10, 0, int.MaxValue);
            eventIdInput.ValueChanged += UpdateMapEventIdLabel;
            eventNameLabel = NewLabel("eventNameLabel", 170, 12);
            // Unlike the id field, the four data fields accept any int.
            eventData1Input = NewInput("eventData1Input", 80, 40, int.MinValue, int.MaxValue);
            eventData2Input = NewInput("eventData2Input", 80, 70, int.MinValue, int.MaxValue);
            eventData3Input = NewInput("eventData3Input", 80, 100, int.MinValue, int.MaxValue);
            eventData4Input = NewInput("eventData4Input", 80, 130, int.MinValue, int.MaxValue);
            eventTagBox = NewTextBox("eventTagBox", 80, 160);
            // The four flags form a 2-by-2 grid: x 10 and 100, y 190 and 215.
            eventFlag1Checkbox = NewCheckBox("Flag 1", 10, 190);
            eventFlag2Checkbox = NewCheckBox("Flag 2", 100, 190);
            eventFlag3Checkbox = NewCheckBox("Flag 3", 10, 215);
            eventFlag4Checkbox = NewCheckBox("Flag 4", 100, 215);
            // The list fills the right side of the page: it starts at x 310 and is 280 wide, so it
            // ends at 590 on the 600-wide page.
            eventListBox = NewListBox("eventListBox", 310, 10, 280, 270);
            page.AddWidget(Caption("Event", 10, 12));
            page.AddWidget(Caption("Data", 10, 42));
            page.AddWidget(Caption("Tag", 10, 162));
            page.AddWidget(eventIdInput);
            page.AddWidget(eventNameLabel);
            page.AddWidget(eventData1Input);
            page.AddWidget(eventData2Input);
            page.AddWidget(eventData3Input);
            page.AddWidget(eventData4Input);
            page.AddWidget(eventTagBox);
            page.AddWidget(eventFlag1Checkbox);
            page.AddWidget(eventFlag2Checkbox);
            page.AddWidget(eventFlag3Checkbox);
            page.AddWidget(eventFlag4Checkbox);
            page.AddWidget(eventListBox);
            AddListButtons(page, AddMapEventEntry, LoadMapEventEntry, ReplaceMapEventEntry, RemoveMapEventEntry);
            // The field is set only after all widgets are added, and its being non-null is what
            // marks the page as built.
            pageFour = page;
        }
    }

    /// <summary>
    /// NPCs: number with its name, five numbers, a starting status, and the NPC list.
    /// </summary>
    private void BuildPageFive()
    {
        if (pageFive == null)
        {
            Panel page = NewPage("pageFive");
            npcIdInput = NewInput("npcIdInput", 80, 10, 0, int.MaxValue);
            npcIdInput.ValueChanged += UpdateNpcIdLabel;
            npcNameLabel = NewLabel("npcNameLabel", 170, 12);
            npcData1Input = NewInput("npcData1Input", 80, 40, int.MinValue, int.MaxValue);
            npcData2Input = NewInput("npcData2Input", 80, 70, int.MinValue, int.MaxValue);
            npcData3Input = NewInput("npcData3Input", 80, 100, int.MinValue, int.MaxValue);
            npcData4Input = NewInput("npcData4Input", 80, 130, int.MinValue, int.MaxValue);
            npcData5Input = NewInput("npcData5Input", 80, 160, int.MinValue, int.MaxValue);
            // The status choices are the names of StatusAilment, in value order.
            npcStatusDropdown = NewDropdown("npcStatusDropdown", typeof(StatusAilment), 80, 190);
            npcListBox = NewListBox("npcListBox", 310, 10, 280, 270);
            page.AddWidget(Caption("NPC", 10, 12));
            page.AddWidget(Caption("Data", 10, 42));
            page.AddWidget(Caption("Status", 10, 192));
            page.AddWidget(npcIdInput);
            page.AddWidget(npcNameLabel);
            page.AddWidget(npcData1Input);
            page.AddWidget(npcData2Input);
            page.AddWidget(npcData3Input);
            page.AddWidget(npcData4Input);
            page.AddWidget(npcData5Input);
            page.AddWidget(npcListBox);
            AddListButtons(page, AddNpcEntry, LoadNpcEntry, ReplaceNpcEntry, RemoveNpcEntry);
            page.AddWidget(npcStatusDropdown);
            pageFive = page;
        }
    }

    /// <summary>
    /// Weather: a kind of weather and the list of those chosen.
    /// </summary>
    private void BuildPageSix()
    {
        if (pageSix == null)
        {
            Panel page = NewPage("pageSix");
            weatherDropdown = NewDropdown("weatherDropdown", typeof(Weather), 80, 10);
            weatherListBox = NewListBox("weatherListBox", 310, 10, 280, 270);
            page.AddWidget(Caption("Weather", 10, 12));
            page.AddWidget(weatherListBox);
            // Weather entries can only be added or removed; there is no Load or Replace.
            AddListButtons(page, AddWeatherEntry, null, null, RemoveWeatherEntry);
            page.AddWidget(weatherDropdown);
            pageSix = page;
        }
    }

    /// <summary>
    /// Tiles: a picture for each of the ten layers, which opens the picker, the tile's type, three
    /// numbers, three strings and index, and the tile list.
    /// </summary>
    private void BuildPageSeven()
    {
        if (pageSeven == null)
        {
            Panel page = NewPage("pageSeven");
            // Ten layer pictures in two rows of five, 40 pixels apart. For example, i = 7 gives x
            // = 10 + 40·2 = 90 and y = 10 + 40·1 = 50.
            tileLayerPictures = new PictureBox[10];
            for (int i = 0; i < 10; i++)
            {
                tileLayerPictures[i] = new PictureBox("tileLayerPicture" + i);
                tileLayerPictures[i].Size = new Size(TileSheet.TileSize, TileSheet.TileSize);
                tileLayerPictures[i].Location = new Point(10 + 40 * (i % 5), 10 + 40 * (i / 5));
                // Each picture starts as a blank surface one tile in size.
                tileLayerPictures[i].Image = new SdlDotNet.Graphics.Surface(TileSheet.TileSize, TileSheet.TileSize);
                tileLayerPictures[i].BorderStyle = BorderStyle.FixedSingle;
                // Clicking any of the ten pictures goes to the same handler,
                // SelectAttributeFromPalette.
                tileLayerPictures[i].Click += SelectAttributeFromPalette;
                page.AddWidget(tileLayerPictures[i]);
            }
            tileData1Input = NewInput("tileData1Input", 80, 130, int.MinValue, int.MaxValue);
            tileData2Input = NewInput("tileData2Input", 80, 155, int.MinValue, int.MaxValue);
            tileData3Input = NewInput("tileData3Input", 80, 180, int.MinValue, int.MaxValue);
            tileString1Box = NewTextBox("tileString1Box", 80, 205);
            tileString2Box = NewTextBox("tileString2Box", 80, 230);
            tileString3Box = NewTextBox("tileString3Box", 80, 255);
            tileIndexInput = NewInput("tileIndexInput", 80, 280, 0, int.MaxValue);
            // The type dropdown sits at y 100, under the second row of layer pictures, which
            // starts at y 50.
            tileTypeDropdown = NewDropdown("tileTypeDropdown", typeof(TileType), 80, 100);
            tileListBox = NewListBox("tileListBox", 310, 10, 280, 270);
            page.AddWidget(Caption("Type", 10, 102));
            page.AddWidget(Caption("Data", 10, 132));
            page.AddWidget(Caption("Strings", 10, 207));
            page.AddWidget(Caption("Index", 10, 282));
            page.AddWidget(tileData1Input);
            page.AddWidget(tileData2Input);
            page.AddWidget(tileData3Input);
            page.AddWidget(tileString1Box);
            page.AddWidget(tileString2Box);
            page.AddWidget(tileString3Box);
            page.AddWidget(tileIndexInput);
            page.AddWidget(tileListBox);
            AddListButtons(page, AddTileEntry, LoadTileEntry, ReplaceTileEntry, RemoveTileEntry);
            page.AddWidget(tileTypeDropdown);
            pageSeven = page;
        }
    }

    /// <summary>
    /// The three text labels that the header's inputs set.
    /// </summary>
    private void BuildPageEight()
    {
        if (pageEight == null)
        {
            Panel page = NewPage("pageEight");
            // The three labels are created elsewhere; this page only hosts them.
            page.AddWidget(firstTextLabel);
            page.AddWidget(secondTextLabel);
            page.AddWidget(thirdTextLabel);
            pageEight = page;
        }
    }

    /// <summary>
    /// Shop items: an item id with three texts, and the shop's list.
    /// </summary>
    private void BuildPageNine()
    {
        if (pageNine == null)
        {
            Panel page = NewPage("pageNine");
            shopItemIdInput = NewInput("shopItemIdInput", 80, 10, 0, int.MaxValue);
            shopText1Box = NewTextBox("shopText1Box", 80, 40);
            shopText2Box = NewTextBox("shopText2Box", 80, 70);
            shopText3Box = NewTextBox("shopText3Box", 80, 100);
            shopItemListBox = NewListBox("shopItemListBox", 310, 10, 280, 270);
            page.AddWidget(Caption("Item", 10, 12));
            page.AddWidget(Caption("Texts", 10, 42));
            page.AddWidget(shopItemIdInput);
            page.AddWidget(shopText1Box);
            page.AddWidget(shopText2Box);
            page.AddWidget(shopText3Box);
            page.AddWidget(shopItemListBox);
            AddListButtons(page, AddShopItemEntry, null, null, RemoveShopItemEntry);
            pageNine = page;
        }
    }

    /// <summary>
    /// Music: the first entry stops playback, the others are the files of the music folder.
    /// </summary>
    private void BuildPageTen()
    {
        if (pageTen == null)
        {
            Panel page = NewPage("pageTen");
            optionListBox = NewListBox("optionListBox", 10, 10, 400, 270);
            // "Stop" takes index 0, so the music file listed i-th sits at list index i + 1.
            optionListBox.Items.Add(new ListBoxTextItem(optionListBox.Font, "Stop"));
            // The music folder is read only when the page is first built, so files added later do
            // not appear. The folder must already exist, because Directory.GetFiles throws when it
            // is missing.
            foreach (string file in Directory.GetFiles(AppPaths.MusicPath))
            {
                optionListBox.Items.Add(new ListBoxTextItem(optionListBox.Font, Path.GetFileName(file)));
            }
            page.AddWidget(optionListBox);
            // Play hands the selected entry to ApplySelectedOption.
            page.AddWidget(NewButton("pageTen/Play", "Play", 420, 10, ApplySelectedOption));
            pageTen = page;
        }
    }

    /// <summary>
    /// Tile preview: a sheet number and the sheet it names.
    /// </summary>
    private void BuildPageEleven()
    {
        if (pageEleven == null)
        {
            Panel page = NewPage("pageEleven");
            tilePreview = new MapViewPanel("tilePreview");
            tilePreview.Size = new Size(288, 288);
            tilePreview.Location = new Point(300, 10);
            // Sheet numbers run from 0 to 999.
            tileSheetInput = NewInput("tileSheetInput", 80, 10, 0, 999);
            tileSheetInput.ValueChanged += UpdateTilePreview;
            page.AddWidget(Caption("Sheet", 10, 12));
            page.AddWidget(tileSheetInput);
            page.AddWidget(tilePreview);
            // ValueChanged fires only on a change, so the first sheet is loaded here; without this
            // call the preview stays empty until the number is edited.
            tilePreview.SetTiles(TileSheetManager.Instance.GetSheet(tileSheetInput.Value));
            pageEleven = page;
        }
    }

    /// <summary>
    /// The tile picker: a sheet number, the sheet, and OK, which writes the picked tile to the
    /// slot that opened the picker.
    /// </summary>
    private void BuildPickerPanel()
    {
        if (pickerPanel == null)
        {
            Panel page = NewPage("pickerPanel");
            pickerView = new MapViewPanel("pickerView");
            pickerView.Size = new Size(288, 288);
            pickerView.Location = new Point(300, 10);
            pickerSheetInput = NewInput("pickerSheetInput", 80, 10, 0, 999);
            // The picker reloads its view directly on each sheet change, rather than through a
            // named handler as page eleven does.
            pickerSheetInput.ValueChanged += (sender, e) => pickerView.SetTiles(TileSheetManager.Instance.GetSheet(pickerSheetInput.Value));
            page.AddWidget(Caption("Sheet", 10, 12));
            page.AddWidget(pickerSheetInput);
            page.AddWidget(pickerView);
            page.AddWidget(NewButton("pickerPanel/OK", "OK", 10, 290, PickTile));
            // The same initial load as page eleven, for the picker's starting sheet number.
            pickerView.SetTiles(TileSheetManager.Instance.GetSheet(pickerSheetInput.Value));
            pickerPanel = page;
        }
    }

    /// <summary>
    /// Row 0 of the slot's values array takes the sheet and row 1 the tile; the slot's picture
    /// shows the tile and its page comes back.
    /// </summary>
    private void PickTile(object sender, MouseButtonEventArgs e)
    {
        // selectedSlot counts across five ranges that start at these offsets. The loop finds the
        // last offset that is not above it. For example, selectedSlot 50 passes 89 and 67, stops
        // at 44, and gives range 2 and slot 6.
        int[] offsets = { 0, 22, 44, 67, 89 };
        int[][,] values;
        PictureBox[][] pictures;
        Panel[] pages;
        // PickerSlots fills one entry per range: a values table, that range's pictures, and the
        // page to show again.
        PickerSlots(out values, out pictures, out pages);
        int range = offsets.Length - 1;
        // With a selectedSlot of zero or more, the loop stops at range 0 at the latest, because
        // offsets[0] is 0.
        while (selectedSlot < offsets[range])
        {
            range--;
        }
        int slot = selectedSlot - offsets[range];
        int sheet = pickerSheetInput.Value;
        // The tile is the one at the view's current offset, as ToTileIndex converts it.
        int tile = pickerView.ToTileIndex(pickerView.GetViewOffset().X, pickerView.GetViewOffset().Y);
        // Each values table has two rows with one column per slot: row 0 holds the sheet and row 1
        // the tile index.
        values[range][0, slot] = sheet;
        values[range][1, slot] = tile;
        // The slot's picture is redrawn from the same sheet and tile that were stored.
        pictures[range][slot].Image = TileSheetManager.Instance.GetSheet(sheet).GetTile(tile);
        // The picker is hidden before the slot's page is shown, so the two never appear together.
        pickerPanel.Visible = false;
        pages[range].Visible = true;
    }
}
