/*
 * Keeps the map editor's state between sessions as XML. The state is every named input found under
 * rootPanel, five two-row value arrays, and each page list with the entries behind its rows. The
 * constructor builds the panels first and then loads the saved file, so every saved value has a
 * widget to land in. The header's Save writes the saved file, Load pattern reads the pattern file,
 * and Make pattern writes it. SaveValues and LoadValues walk the same inputs, arrays (ValueArrays)
 * and lists (Lists) and match them by name. After loading, PickerSlots pairs each array with its
 * slot pictures so the picked tiles are drawn again.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Xml;
using Client.Logic.Maps;
using SdlDotNet.Widgets;

/// <summary>
/// The map editor: a header with the pattern buttons above eleven pages, which open from the page
/// buttons, and a tile picker that the slot pictures open.
/// </summary>
internal sealed partial class MapEditorForm : BaseScreen
{
    /// <summary>
    /// Passed to the base screen as the window's name.
    /// </summary>
    public const string WindowName = "mapEditor";

    /// <summary>
    /// Written under AppPaths.StartPath by SaveValues, and read back when the editor opens.
    /// </summary>
    private const string SaveFileName = "MapEditor.xml";

    /// <summary>
    /// Written by Make pattern and read by Load pattern; it has the same layout as the saved file.
    /// </summary>
    private const string PatternFileName = "MapEditorPattern.xml";

    private Panel rootPanel, buttonPanel, colorPanel, slotsPanel, secondSlotsPanel, firstPage, secondPage, pickerPanel;
    private Panel pageFour, pageFive, pageSix, pageSeven, pageEight, pageNine, pageTen, pageEleven;
    private bool mainPanelBuilt, buttonPanelBuilt, colorPanelBuilt, slotsPanelBuilt, secondSlotsPanelBuilt, firstBuilt, secondBuilt;

    private Label titleLabel, firstLabel, secondLabel, hintLabel;
    private Button headerButton, confirmButton, cancelButton, resetButton;
    private NumericUpDown firstCountInput, secondCountInput;
    private Button choiceButton1, choiceButton2, choiceButton3, choiceButton4, choiceButton5, choiceButton6, choiceButton7, choiceButton8, choiceButton9, choiceButton10, choiceButton11;

    private Label titleLabel2, redLabel, greenLabel, blueLabel, alphaLabel, countLabel, percentOneLabel, percentTwoLabel, percentThreeLabel;
    private Label limitOneLabel, limitTwoLabel, limitThreeLabel, limitFourLabel, limitFiveLabel, limitSixLabel, limitSevenLabel, limitEightLabel;
    private NumericUpDown redInput, greenInput, blueInput, alphaInput, countInput, percentOneInput, percentTwoInput, percentThreeInput;
    private NumericUpDown limitOneInput, limitTwoInput, limitThreeInput, limitFourInput, limitFiveInput, limitSixInput, limitSevenInput, limitEightInput;
    private CheckBox enabledCheckBox;

    private Label slotsTitleLabel, secondSlotsTitleLabel, firstTitle, secondTitle;
    private Label[] slotLabels, secondSlotLabels, firstLabels, secondLabels;
    private PictureBox[] slotIcons, secondSlotIcons, firstPictures, secondPictures;
    private Button slotsApplyButton, secondSlotsApplyButton, firstOkButton, secondOkButton;

    /// <summary>
    /// Row 0 of each values array holds a sheet number, row 1 a tile number, one column a slot.
    /// </summary>
    private int[,] slotCounts, secondSlotCounts, firstValues, secondValues;
    /// <summary>
    /// The only values array created here: 2 rows by 10 columns, so it saves as two "tiles"
    /// elements of ten numbers each.
    /// </summary>
    private int[,] tileValues = new int[2, 10];

    /// <summary>
    /// The slot the picker writes to, in the ranges the Select handlers give: 0, 22, 44, 67, 89.
    /// </summary>
    private int selectedSlot;

    private NumericUpDown eventIdInput, eventData1Input, eventData2Input, eventData3Input, eventData4Input;
    private Label eventNameLabel;
    private TextBox eventTagBox;
    private CheckBox eventFlag1Checkbox, eventFlag2Checkbox, eventFlag3Checkbox, eventFlag4Checkbox;
    private ListBox eventListBox;
    /// <summary>
    /// Entry i belongs to row i of eventListBox. SaveValues reads the two by the same index, so
    /// rows and entries must be added and removed together.
    /// </summary>
    private List<MapEventEntry> eventEntries = new List<MapEventEntry>();

    private NumericUpDown npcIdInput, npcData1Input, npcData2Input, npcData3Input, npcData4Input, npcData5Input;
    private Label npcNameLabel;
    private ComboBox npcStatusDropdown;
    private ListBox npcListBox;
    private List<MapNpcSettings> npcEntries = new List<MapNpcSettings>();

    private PictureBox[] tileLayerPictures;
    private ComboBox tileTypeDropdown;
    private NumericUpDown tileData1Input, tileData2Input, tileData3Input, tileIndexInput;
    private TextBox tileString1Box, tileString2Box, tileString3Box;
    private ListBox tileListBox;
    private List<MapCursor> tileEntries = new List<MapCursor>();

    private ComboBox weatherDropdown;
    private ListBox weatherListBox;

    private Label firstTextLabel, secondTextLabel, thirdTextLabel;

    private NumericUpDown shopItemIdInput;
    private TextBox shopText1Box, shopText2Box, shopText3Box;
    private ListBox shopItemListBox;
    private List<ShopItemEntry> shopItemEntries = new List<ShopItemEntry>();

    private ListBox optionListBox;

    private NumericUpDown tileSheetInput;
    private MapViewPanel tilePreview;

    private NumericUpDown pickerSheetInput;
    private MapViewPanel pickerView;

    /// <summary>
    /// Opens on the header and the page buttons, with the values last saved.
    /// </summary>
    public MapEditorForm() : base(WindowName)
    {
        Windowed = true;
        Text = Settings.ClientTitle;
        Size = new Size(600, 400);
        // Centers the 600 by 400 window on the screen.
        Location = DrawingSupport.GetCenter(SdlDotNet.Graphics.Video.Screen.Size, Size);
        // The header's inputs set these labels, so they exist before any page is built.
        firstTextLabel = NewLabel("firstTextLabel", 10, 40);
        secondTextLabel = NewLabel("secondTextLabel", 10, 70);
        thirdTextLabel = NewLabel("thirdTextLabel", 10, 100);
        BuildMainPanel();
        BuildButtonPanel();
        BuildSlotsPanel();
        BuildSecondSlotsPanel();
        BuildFirstPage();
        BuildSecondPage();
        // The pages that hold inputs and lists are built now, so saved values have a place.
        BuildColorPanel();
        BuildPageFour();
        BuildPageFive();
        BuildPageSix();
        BuildPageSeven();
        BuildPageNine();
        BuildPageEleven();
        // The header and the page buttons are shown first.
        rootPanel.Visible = true;
        buttonPanel.Visible = true;
        // Loaded last, after every input, list and picture exists. With no saved file, the values
        // set while building stay.
        LoadValues(SaveFileName);
    }

    /// <summary>
    /// OK: back from a page to the page buttons; on the page buttons, closes the editor.
    /// </summary>
    private void OnHeaderButtonClick(object sender, MouseButtonEventArgs e)
    {
        // The page buttons are showing only when no page is open, so OK closes the editor from
        // there.
        if (buttonPanel.Visible)
        {
            Close();
            return;
        }
        // Every Panel directly under rootPanel is hidden, and then only the page buttons are shown
        // again.
        foreach (Widget page in rootPanel.ChildWidgets)
        {
            if (page is Panel)
            {
                page.Visible = false;
            }
        }
        buttonPanel.Visible = true;
    }

    /// <summary>
    /// Save: keeps the values for the next time the editor opens.
    /// </summary>
    private void OnConfirmButtonClick(object sender, MouseButtonEventArgs e)
    {
        SaveValues(SaveFileName);
    }

    /// <summary>
    /// Load pattern: takes the values from the pattern file.
    /// </summary>
    private void OnCancelButtonClick(object sender, MouseButtonEventArgs e)
    {
        // Replaces the current values, but nothing is written to the saved file until Save is
        // pressed.
        LoadValues(PatternFileName);
    }

    /// <summary>
    /// Make pattern file: writes the values to the pattern file.
    /// </summary>
    private void OnResetButtonClick(object sender, MouseButtonEventArgs e)
    {
        SaveValues(PatternFileName);
    }

    /// <summary>
    /// Gives each values array the element name it is saved under. Loading matches rows by these
    /// names, so renaming a key makes rows already in files be ignored.
    /// </summary>
    private IEnumerable<KeyValuePair<string, int[,]>> ValueArrays()
    {
        yield return new KeyValuePair<string, int[,]>("slots", slotCounts);
        yield return new KeyValuePair<string, int[,]>("secondSlots", secondSlotCounts);
        yield return new KeyValuePair<string, int[,]>("general", firstValues);
        yield return new KeyValuePair<string, int[,]>("hotbar", secondValues);
        yield return new KeyValuePair<string, int[,]>("tiles", tileValues);
    }

    /// <summary>
    /// Each list of the pages with the entries behind its rows; the weather list has only rows.
    /// </summary>
    private IEnumerable<KeyValuePair<ListBox, IList>> Lists()
    {
        // The list box's Name becomes the XML element name of each of its rows.
        yield return new KeyValuePair<ListBox, IList>(eventListBox, eventEntries);
        yield return new KeyValuePair<ListBox, IList>(npcListBox, npcEntries);
        yield return new KeyValuePair<ListBox, IList>(tileListBox, tileEntries);
        // Null entries, so SaveValues writes only the row text and LoadValues restores only the
        // rows.
        yield return new KeyValuePair<ListBox, IList>(weatherListBox, null);
        yield return new KeyValuePair<ListBox, IList>(shopItemListBox, shopItemEntries);
    }

    /// <summary>
    /// The inputs of the header and of every page, by name.
    /// </summary>
    private static void FindInputs(ContainerWidget parent, Dictionary<string, Widget> inputs)
    {
        // Descends into every container, so inputs nested inside pages are found too.
        foreach (Widget child in parent.ChildWidgets)
        {
            if (child is ContainerWidget)
            {
                FindInputs((ContainerWidget)child, inputs);
            }
            else if (child is RangeWidget || child is TextBox || child is CheckBox || child is ComboBox)
            {
                // Keyed by Name, so of two inputs with the same name only the last one found is
                // saved and loaded.
                inputs[child.Name] = child;
            }
        }
    }

    /// <summary>
    /// Turns an input into text that SetInputValue can read back. A range gives its number, a check
    /// box "True" or "False", a combo box its selected index, and anything else its Text.
    /// </summary>
    private static string InputValue(Widget input)
    {
        if (input is RangeWidget)
        {
            return ((RangeWidget)input).Value.ToString();
        }
        if (input is CheckBox)
        {
            return ((CheckBox)input).Checked.ToString();
        }
        if (input is ComboBox)
        {
            return ((ComboBox)input).SelectedIndex.ToString();
        }
        return input.Text;
    }

    /// <summary>
    /// The reverse of InputValue. Text that does not parse, such as "abc" for a range, throws, and
    /// LoadValues does not catch it.
    /// </summary>
    private static void SetInputValue(Widget input, string value)
    {
        if (input is RangeWidget)
        {
            ((RangeWidget)input).Value = int.Parse(value);
        }
        else if (input is CheckBox)
        {
            ((CheckBox)input).Checked = bool.Parse(value);
        }
        else if (input is ComboBox)
        {
            ((ComboBox)input).SelectItem(int.Parse(value));
        }
        else
        {
            input.Text = value;
        }
    }

    /// <summary>
    /// An entry's fields as attributes; a tile entry's are those of its tile and its index.
    /// </summary>
    private static void WriteFields(XmlWriter writer, object entry)
    {
        // A tile entry saves its index, then its tile's fields in place of the cursor's own.
        MapCursor cursor = entry as MapCursor;
        if (cursor != null)
        {
            writer.WriteAttributeString("index", cursor.Index().ToString());
            entry = cursor.Tile;
        }
        // Only public fields are written. A null field, such as an unset Tag, is skipped and stays
        // at its default when read back.
        foreach (FieldInfo field in entry.GetType().GetFields())
        {
            if (field.GetValue(entry) != null)
            {
                // The invariant culture keeps numbers in a form that ReadFields reads back with
                // the same culture.
                writer.WriteAttributeString(field.Name, Convert.ToString(field.GetValue(entry), CultureInfo.InvariantCulture));
            }
        }
    }

    /// <summary>
    /// Rebuilds an entry that WriteFields wrote. The type needs a constructor with no parameters,
    /// and attributes with no matching field are ignored.
    /// </summary>
    private static object ReadFields(XmlElement element, Type type)
    {
        object entry = Activator.CreateInstance(type);
        MapCursor cursor = entry as MapCursor;
        object target = entry;
        if (cursor != null)
        {
            // A tile entry needs its "index" attribute, and the fields that follow go into the
            // cursor's tile.
            cursor.SetIndex(int.Parse(element.GetAttribute("index")));
            target = cursor.Tile;
        }
        foreach (FieldInfo field in target.GetType().GetFields())
        {
            if (element.HasAttribute(field.Name))
            {
                string text = element.GetAttribute(field.Name);
                // Enums are written by name, for example a Status, and Enum.Parse reads that name
                // back. Other types go through ChangeType.
                field.SetValue(target, field.FieldType.IsEnum ? Enum.Parse(field.FieldType, text) : Convert.ChangeType(text, field.FieldType, CultureInfo.InvariantCulture));
            }
        }
        return entry;
    }

    /// <summary>
    /// The picture of each picker slot with the values behind it, in the ranges of selectedSlot.
    /// </summary>
    private void PickerSlots(out int[][,] values, out PictureBox[][] pictures, out Panel[] pages)
    {
        // The arrays line up by position: values[r] column c drives pictures[r][c] on pages[r].
        // This order differs from the order in ValueArrays.
        values = new[] { slotCounts, firstValues, secondSlotCounts, secondValues, tileValues };
        pictures = new[] { slotIcons, firstPictures, secondSlotIcons, secondPictures, tileLayerPictures };
        pages = new[] { slotsPanel, firstPage, secondSlotsPanel, secondPage, pageSeven };
    }

    /// <summary>
    /// Writes every input by name, each values array row by row, and each list's rows with their
    /// entries, as XML.
    /// </summary>
    private void SaveValues(string fileName)
    {
        Dictionary<string, Widget> inputs = new Dictionary<string, Widget>();
        FindInputs(rootPanel, inputs);
        // The file under AppPaths.StartPath is written with OptionStore.GeneralSettings and
        // replaced if it exists.
        using (XmlWriter writer = XmlWriter.Create(AppPaths.StartPath + fileName, OptionStore.GeneralSettings))
        {
            writer.WriteStartElement("MapEditor");
            foreach (Widget input in inputs.Values)
            {
                writer.WriteStartElement("input");
                writer.WriteAttributeString("name", input.Name);
                writer.WriteString(InputValue(input));
                writer.WriteEndElement();
            }
            foreach (KeyValuePair<string, int[,]> values in ValueArrays())
            {
                // Each row becomes its own element under the same name, so row 0 (sheets) is
                // written before row 1 (tiles), and loading matches the rows by that order.
                for (int row = 0; row < values.Value.GetLength(0); row++)
                {
                    string[] cells = new string[values.Value.GetLength(1)];
                    for (int column = 0; column < cells.Length; column++)
                    {
                        cells[column] = values.Value[row, column].ToString();
                    }
                    // For example, a row holding 3, 0 and 12 is written as "3 0 12".
                    writer.WriteElementString(values.Key, string.Join(" ", cells));
                }
            }
            foreach (KeyValuePair<ListBox, IList> list in Lists())
            {
                for (int i = 0; i < list.Key.Items.Count; i++)
                {
                    // Each row is written as an element named after its list, with its text and,
                    // when the list has entries, entry i's fields.
                    writer.WriteStartElement(list.Key.Name);
                    writer.WriteAttributeString("text", list.Key.Items[i].TextIdentifier);
                    if (list.Value != null)
                    {
                        WriteFields(writer, list.Value[i]);
                    }
                    writer.WriteEndElement();
                }
            }
            writer.WriteEndElement();
        }
    }

    /// <summary>
    /// Reads what SaveValues wrote and shows the picked tiles again; with no file the values stay
    /// as they are.
    /// </summary>
    private void LoadValues(string fileName)
    {
        // Returns before anything is touched, so a missing file leaves every value as it is.
        if (!StorageHelper.FileExists(fileName))
        {
            return;
        }
        XmlDocument document = new XmlDocument();
        document.Load(AppPaths.StartPath + fileName);
        Dictionary<string, Widget> inputs = new Dictionary<string, Widget>();
        FindInputs(rootPanel, inputs);
        // Inputs named in the file but not found here are skipped. Inputs found here but not in
        // the file keep their values.
        foreach (XmlElement element in document.DocumentElement.SelectNodes("input"))
        {
            Widget input;
            if (inputs.TryGetValue(element.GetAttribute("name"), out input))
            {
                SetInputValue(input, element.InnerText);
            }
        }
        foreach (KeyValuePair<string, int[,]> values in ValueArrays())
        {
            XmlNodeList rows = document.DocumentElement.SelectNodes(values.Key);
            // Extra rows and cells are ignored, and missing ones leave the old values. For
            // example, a single "tiles" element of "4 7" sets only row 0, columns 0 and 1.
            for (int row = 0; row < rows.Count && row < values.Value.GetLength(0); row++)
            {
                string[] cells = rows[row].InnerText.Split(' ');
                for (int column = 0; column < cells.Length && column < values.Value.GetLength(1); column++)
                {
                    values.Value[row, column] = int.Parse(cells[column]);
                }
            }
        }
        foreach (KeyValuePair<ListBox, IList> list in Lists())
        {
            // Each list is emptied even when the file has no rows for it.
            list.Key.Items.Clear();
            list.Value?.Clear();
            foreach (XmlElement element in document.DocumentElement.SelectNodes(list.Key.Name))
            {
                // Every row is rebuilt with a size-10 font taken from the string table, and only
                // its text is kept.
                list.Key.Items.Add(new ListBoxTextItem(FontLoader.LoadFont(StringTable.GetString(1220747331), 10), element.GetAttribute("text")));
                // The entry type comes from the list's type argument, so npcEntries gives
                // MapNpcSettings. For the weather list, the whole Add, including reading the
                // fields, is skipped.
                list.Value?.Add(ReadFields(element, list.Value.GetType().GetGenericArguments()[0]));
            }
        }
        int[][,] slotValues;
        PictureBox[][] pictures;
        Panel[] pages;
        PickerSlots(out slotValues, out pictures, out pages);
        // For example, a column holding sheet 3 in row 0 and tile 15 in row 1 shows tile 15 of
        // sheet 3 in that slot's picture.
        for (int range = 0; range < pictures.Length; range++)
        {
            for (int slot = 0; slot < pictures[range].Length; slot++)
            {
                pictures[range][slot].Image = TileSheetManager.Instance.GetSheet(slotValues[range][0, slot]).GetTile(slotValues[range][1, slot]);
            }
        }
    }
}
