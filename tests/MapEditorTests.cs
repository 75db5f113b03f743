/*
 * Drives the map editor window the way a user would: the constructor opens it from the home menu,
 * each test presses its named buttons, and the results are then read from private fields of the
 * form by reflection. The BUT buttons each open one page, and OKBUTTON either returns from a page
 * to the button panel or, when only the button panel shows, closes the form. Sheet writes tile
 * sheets into GFX/Tiles so the picker, the previews and the pictures have images to draw. Each
 * list (events, NPCs, tiles, weather, shop items) is checked both in its backing entry list and in
 * its list box texts. Field always reads from the current form, so a test that reopens the editor
 * must assign form again.
 */
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Reflection;
using SdlDotNet.Widgets;
using Xunit;

public class MapEditorTests : TestSetup
{
	/// <summary>
	/// As a field initializer, Ui.Start runs before the constructor body opens the menu; the music
	/// test reads what this player recorded.
	/// </summary>
	private readonly RecordingPlayer player = Ui.Start();

	private MapEditorForm form;

	public MapEditorTests()
	{
		ScreenHost.ShowMainMenu();
		Ui.Click(Ui.Find<Button>(WindowManager.FindWindow(HomeMenu.WindowName), "homeMenu/Map editor"));
		form = (MapEditorForm)WindowManager.ActiveWindow;
	}

	private T Field<T>(string name)
	{
		// A wrong field name makes GetField return null, so the call throws
		// NullReferenceException; a wrong T throws InvalidCastException.
		return (T)typeof(MapEditorForm).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
	}

	private void Open(string pageButton)
	{
		Ui.Press(Ui.Find<Button>(form, pageButton));
	}

	private void Press(string button)
	{
		Ui.Press(Ui.Find<Button>(form, button));
	}

	private static string[] Texts(ListBox list)
	{
		// Identifier texts in list order, so whole lists can be compared before and after an edit.
		return list.Items.Select(item => item.TextIdentifier).ToArray();
	}

	/// <summary>
	/// Tile sheet GFX/Tiles/N.png, blank but for one filled area.
	/// </summary>
	private static void Sheet(int number, int size, Brush brush, Rectangle area)
	{
		// CreateDirectory does nothing when the folder already exists, so several sheets can be
		// written in one test.
		Directory.CreateDirectory(AppPaths.GfxPath + "Tiles");
		using (Bitmap sheet = new Bitmap(size, size))
		{
			using (Graphics g = Graphics.FromImage(sheet))
				g.FillRectangle(brush, area);
			// The file is named by sheet number, which is the number the picker and previews are
			// set to.
			sheet.Save(AppPaths.GfxPath + "Tiles/" + number + ".png", ImageFormat.Png);
		}
	}

	[Fact]
	public void EachPageOpensFromItsButtonAndOkReturnsToTheButtons()
	{
		// The two arrays pair by index: button i is expected to open page i.
		string[] buttons = { "BUT01", "BUT02", "BUT03", "BUT04", "BUT05", "BUT06", "BUT07", "BUT08", "BUT09", "BUT10", "BIT11" };
		string[] pages = { "colorPanel", "slotsPanel", "firstPage", "pageFour", "pageFive", "pageSix", "pageSeven", "pageEight", "pageNine", "pageTen", "pageEleven" };
		Panel buttonPanel = Field<Panel>("buttonPanel");
		for (int i = 0; i < buttons.Length; i++)
		{
			Open(buttons[i]);
			Assert.True(Field<Panel>(pages[i]).Visible);
			Assert.False(buttonPanel.Visible);
			// On an open page OKBUTTON hides it and shows the button panel again without closing
			// the form.
			Ui.Press(Ui.Find<Button>(form, "OKBUTTON"));
			Assert.False(Field<Panel>(pages[i]).Visible);
			Assert.True(buttonPanel.Visible);
		}
		// With only the button panel showing, the same button closes the form and removes it from
		// WindowManager.Windows.
		Ui.Press(Ui.Find<Button>(form, "OKBUTTON"));
		Assert.DoesNotContain(form, WindowManager.Windows);
	}

	[Fact]
	public void ColourAndLimitInputsKeepTheirRanges()
	{
		Open("BUT01");
		NumericUpDown red = Field<NumericUpDown>("redInput");
		NumericUpDown limit = Field<NumericUpDown>("limitOneInput");
		red.Value = 300;
		limit.Value = 60;
		// Out-of-range values are clamped rather than rejected: red stops at 255, the limit at 48
		// above and at 0 below.
		Assert.Equal(255, red.Value);
		Assert.Equal(48, limit.Value);
		limit.Value = -5;
		Assert.Equal(0, limit.Value);
	}

	[Fact]
	public void SlotsAndKeyPagesPickATileThroughThePicker()
	{
		Sheet(7, 256, Brushes.Red, new Rectangle(32, 32, 32, 32));
		Open("BUT02");
		PictureBox[] icons = Field<PictureBox[]>("slotIcons");
		// Pressing slot icon 3 opens the shared picker; the picker's sheet number and view offset
		// become that slot's values.
		Ui.Press(icons[3]);
		Panel picker = Field<Panel>("pickerPanel");
		Assert.True(picker.Visible);
		Field<NumericUpDown>("pickerSheetInput").Value = 7;
		MapViewPanel view = Field<MapViewPanel>("pickerView");
		Ui.Press(view);
		// On the 256-pixel sheet, 8 tiles wide, offset (1,1) is tile 1 * 8 + 1 = 9, stored in
		// slotCounts[1, 3] next to sheet 7 in [0, 3].
		view.SetViewOffset(new Point(1, 1));
		Press("pickerPanel/OK");
		Assert.True(Field<Panel>("slotsPanel").Visible);
		Assert.Equal(7, Field<int[,]>("slotCounts")[0, 3]);
		Assert.Equal(9, Field<int[,]>("slotCounts")[1, 3]);
		// The icon is redrawn from the picked tile, which covers (32,32) to (63,63), the red area.
		Assert.Equal(Color.Red.ToArgb(), icons[3].Image.GetPixel(new Point(5, 5)).ToArgb());

		Ui.Press(Ui.Find<Button>(form, "OKBUTTON"));
		Open("BUT03");
		// The same picker serves the first page, and its sheet input still holds 7, so firstValues
		// gets 7 and, with offset (0,0), tile 0.
		Ui.Press(Field<PictureBox[]>("firstPictures")[2]);
		view.SetViewOffset(new Point(0, 0));
		Press("pickerPanel/OK");
		Assert.True(Field<Panel>("firstPage").Visible);
		Assert.Equal(7, Field<int[,]>("firstValues")[0, 2]);
		Assert.Equal(0, Field<int[,]>("firstValues")[1, 2]);
	}

	[Fact]
	public void MapEventsAddInsertLoadReplaceAndRemove()
	{
		Open("BUT04");
		NumericUpDown id = Field<NumericUpDown>("eventIdInput");
		ListBox list = Field<ListBox>("eventListBox");
		// An Add before any id is chosen leaves the list empty.
		Press("pageFour/Add");
		Assert.Empty(list.Items);
		// Going through 5 first makes the setter see a change at 0; id 0 shows a fixed label text
		// while a positive id such as 4 shows the id itself.
		id.Value = 5;
		id.Value = 0;
		Assert.Equal("1220775481", Field<Label>("eventNameLabel").Text);
		id.Value = 4;
		Assert.Equal("4", Field<Label>("eventNameLabel").Text);
		Press("pageFour/Add");
		id.Value = 6;
		Field<NumericUpDown>("eventData3Input").Value = 33;
		Press("pageFour/Add");
		// With item 0 selected, Add inserts before it instead of appending, so 9 goes first and
		// the order becomes 9, 4, 6.
		list.SelectItem(0);
		id.Value = 9;
		Press("pageFour/Add");
		var entries = Field<System.Collections.Generic.List<Client.Logic.Maps.MapEventEntry>>("eventEntries");
		Assert.Equal(new[] { 9, 4, 6 }, entries.ConvertAll(e => e.Id).ToArray());
		// Each text starts with its 1-based position, here 3, then a fixed middle text and then
		// the data value 33.
		Assert.StartsWith("3" + "1220769805" + "33", Texts(list)[2]);

		list.SelectItem(2);
		// Load copies the selected entry back into the inputs, so the id returns to 6.
		Press("pageFour/Load");
		Assert.Equal(6, id.Value);
		Field<TextBox>("eventTagBox").Text = "door";
		// Replace overwrites the selected entry in place with the tag from the box.
		Press("pageFour/Replace");
		Assert.Equal("door", entries[2].Tag);
		list.SelectItem(0);
		// Removing the first entry renumbers the others, so 6 now reads position 2.
		Press("pageFour/Remove");
		Assert.Equal(new[] { 4, 6 }, entries.ConvertAll(e => e.Id).ToArray());
		Assert.StartsWith("2", Texts(list)[1]);
		// A second Remove and a Load right after it are expected to leave the entries as they
		// were.
		Press("pageFour/Remove");
		Press("pageFour/Load");
		Assert.Equal(new[] { 4, 6 }, entries.ConvertAll(e => e.Id).ToArray());
	}

	[Fact]
	public void NpcsTilesAndShopItemsGoIntoTheirLists()
	{
		Open("BUT05");
		Field<NumericUpDown>("npcIdInput").Value = 3;
		Field<ComboBox>("npcStatusDropdown").SelectItem(2);
		Press("pageFive/Add");
		Field<ListBox>("npcListBox").SelectItem(0);
		Field<NumericUpDown>("npcIdInput").Value = 8;
		// Replace writes id 8 into the selected entry; the status is then set back to 0, so Load
		// has to restore 2 from the entry.
		Press("pageFive/Replace");
		Field<ComboBox>("npcStatusDropdown").SelectItem(0);
		Field<ListBox>("npcListBox").SelectItem(0);
		Press("pageFive/Load");
		var npcs = Field<System.Collections.Generic.List<Client.Logic.Maps.MapNpcSettings>>("npcEntries");
		Assert.Equal(8, npcs[0].NpcNum);
		Assert.Equal(2, Field<ComboBox>("npcStatusDropdown").SelectedIndex);
		Press("pageFive/Remove");
		Assert.Empty(npcs);

		Ui.Press(Ui.Find<Button>(form, "OKBUTTON"));
		Open("BUT07");
		Field<ComboBox>("tileTypeDropdown").SelectItem(2);
		// tileValues is written directly; Add copies it, so zeroing [1, 4] afterwards leaves the
		// stored entry alone and Load brings back 12.
		Field<int[,]>("tileValues")[1, 4] = 12;
		Field<TextBox>("tileString1Box").Text = "sign";
		Press("pageSeven/Add");
		Field<int[,]>("tileValues")[1, 4] = 0;
		Field<ListBox>("tileListBox").SelectItem(0);
		Press("pageSeven/Load");
		Assert.Equal(12, Field<int[,]>("tileValues")[1, 4]);
		Assert.Equal("sign", Field<TextBox>("tileString1Box").Text);

		Ui.Press(Ui.Find<Button>(form, "OKBUTTON"));
		Open("BUT09");
		Field<NumericUpDown>("shopItemIdInput").Value = 2;
		Press("pageNine/Add");
		Field<NumericUpDown>("shopItemIdInput").Value = 3;
		Press("pageNine/Add");
		Field<ListBox>("shopItemListBox").SelectItem(0);
		// Removing item 0 leaves only id 3, in both the entry list and the list box.
		Press("pageNine/Remove");
		var shop = Field<System.Collections.Generic.List<Client.Logic.Maps.ShopItemEntry>>("shopItemEntries");
		Assert.Equal(3, shop[0].Id);
		Assert.Single(Field<ListBox>("shopItemListBox").Items);
	}

	[Fact]
	public void WeatherEntriesAreRenumberedOnRemoval()
	{
		// Each text starts with its position, then the seeded text and the weather index; after
		// the first of 1, 2, 3 is removed, the first eight characters read 1tok12:2 and 2tok12:3.
		HiddenStrings.Seed(1220764514, "tok12:");
		HiddenStrings.Seed(1220748901, "tok13:");
		Open("BUT06");
		ComboBox weather = Field<ComboBox>("weatherDropdown");
		for (int i = 1; i <= 3; i++)
		{
			weather.SelectItem(i);
			Press("pageSix/Add");
		}
		ListBox list = Field<ListBox>("weatherListBox");
		list.SelectItem(0);
		Press("pageSix/Remove");
		Assert.Equal(new[] { "1tok12:2", "2tok12:3" }, System.Array.ConvertAll(Texts(list), t => t.Substring(0, 8)));
	}

	[Fact]
	public void TheMusicListStopsWithItsFirstEntryAndPlaysTheOthers()
	{
		// The music file adds a second list item; item 0 stops the player instead of playing and
		// adds nothing to Played.
		File.WriteAllText(AppPaths.MusicPath + "town.ogg", "x");
		Open("BUT10");
		ListBox list = Field<ListBox>("optionListBox");
		list.SelectItem(1);
		Press("pageTen/Play");
		Assert.Equal(new[] { "town.ogg" }, player.Played);
		list.SelectItem(0);
		Press("pageTen/Play");
		Assert.True(player.Stopped);
		Assert.Single(player.Played);
	}

	[Fact]
	public void TheTilePreviewFollowsTheSheetNumber()
	{
		Sheet(41, 64, Brushes.Blue, new Rectangle(0, 0, 64, 64));
		Open("BIT11");
		// Changing the sheet number alone reloads the preview from GFX/Tiles/41.png, so its
		// surface becomes 64 by 64.
		Field<NumericUpDown>("tileSheetInput").Value = 41;
		Assert.Equal(new Size(64, 64), Field<MapViewPanel>("tilePreview").GetTiles().Size);
	}

	[Fact]
	public void SaveAndLoadPatternRoundTripTheValuesAndRedrawThePictures()
	{
		Sheet(5, 64, Brushes.Red, new Rectangle(32, 0, 32, 32));
		Field<int[,]>("secondSlotCounts")[0, 22] = 5;
		Field<int[,]>("secondSlotCounts")[1, 22] = 1;
		Field<NumericUpDown>("firstCountInput").Value = 1234;
		// The first DAHJDFJHSS runs before anything is saved and leaves 1234 in place.
		Press("DAHJDFJHSS");
		Assert.Equal(1234, Field<NumericUpDown>("firstCountInput").Value);
		// After BUTTTUBBSAV the values are changed, and DAHJDFJHSS brings back both the 1 in [1,
		// 22] and the 1234.
		Press("BUTTTUBBSAV");
		Field<int[,]>("secondSlotCounts")[1, 22] = 0;
		Field<NumericUpDown>("firstCountInput").Value = 5;
		Press("DAHJDFJHSS");
		Assert.Equal(1, Field<int[,]>("secondSlotCounts")[1, 22]);
		Assert.Equal(1234, Field<NumericUpDown>("firstCountInput").Value);
		// Sheet 5 is 64 wide, so tile 1 is (32,0), the red area, and the reloaded pattern redraws
		// icon 22 from it.
		Assert.Equal(Color.Red.ToArgb(), Field<PictureBox[]>("secondSlotIcons")[22].Image.GetPixel(new Point(5, 5)).ToArgb());
	}

	[Fact]
	public void SaveKeepsEveryInputAndListForTheNextOpening()
	{
		// Values are set on several pages through their fields without opening the pages;
		// GOMMPUMPAM stores them, and OKBUTTON from the button panel closes the form.
		Field<NumericUpDown>("redInput").Value = 200;
		Field<NumericUpDown>("eventIdInput").Value = 4;
		Field<TextBox>("eventTagBox").Text = "door";
		Press("pageFour/Add");
		Field<NumericUpDown>("npcIdInput").Value = 3;
		Field<ComboBox>("npcStatusDropdown").SelectItem(2);
		Press("pageFive/Add");
		Field<ComboBox>("tileTypeDropdown").SelectItem(1);
		Field<int[,]>("tileValues")[1, 4] = 12;
		Field<NumericUpDown>("tileIndexInput").Value = 7;
		Press("pageSeven/Add");
		Field<ComboBox>("weatherDropdown").SelectItem(2);
		Press("pageSix/Add");
		Field<TextBox>("shopText1Box").Text = "apple";
		Press("pageNine/Add");
		string[] lists = { "eventListBox", "npcListBox", "tileListBox", "weatherListBox", "shopItemListBox" };
		string[][] texts = System.Array.ConvertAll(lists, name => Texts(Field<ListBox>(name)));
		Press("GOMMPUMPAM");
		Press("OKBUTTON");

		// A fresh form is opened and assigned, and every input and list text must match what was
		// stored.
		ScreenHost.ShowMainMenu();
		Ui.Click(Ui.Find<Button>(WindowManager.FindWindow(HomeMenu.WindowName), "homeMenu/Map editor"));
		form = (MapEditorForm)WindowManager.ActiveWindow;
		Assert.Equal(200, Field<NumericUpDown>("redInput").Value);
		Assert.Equal(texts, System.Array.ConvertAll(lists, name => Texts(Field<ListBox>(name))));
		Assert.Equal("door", Field<System.Collections.Generic.List<Client.Logic.Maps.MapEventEntry>>("eventEntries")[0].Tag);
		// Dropdown index 2 is expected to read back as StatusAilment.Freeze.
		Assert.Equal(Client.Logic.Enums.StatusAilment.Freeze, Field<System.Collections.Generic.List<Client.Logic.Maps.MapNpcSettings>>("npcEntries")[0].Status);
		MapCursor tile = Field<System.Collections.Generic.List<MapCursor>>("tileEntries")[0];
		// The tile entry keeps tileValues[1, 4] as Layer4 and the tile index input as Index().
		Assert.Equal(12, tile.Tile.Layer4);
		Assert.Equal(7, tile.Index());
		Assert.Equal("apple", Field<System.Collections.Generic.List<Client.Logic.Maps.ShopItemEntry>>("shopItemEntries")[0].Text1);
	}
}
