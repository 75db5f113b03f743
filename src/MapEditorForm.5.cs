using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Xml;
using Client.Logic.Maps;
using SdlDotNet.Widgets;

/// <summary>
/// The map editor: a header with the pattern buttons above eleven pages, which open from the page
/// buttons, and a tile picker that the slot pictures open.
/// </summary>
internal sealed partial class MapEditorForm : BaseScreen
{
    public const string WindowName = "mapEditor";

    private const string SaveFileName = "MapEditor.xml";

    private const string PatternFileName = "MapEditorPattern.xml";

    private Panel rootPanel, buttonPanel, colorPanel, slotsPanel, secondSlotsPanel, firstPage, secondPage, pickerPanel;
    private Panel pageFour, pageFive, pageSix, pageSeven, pageEight, pageNine, pageTen, pageEleven;
    private bool eof, buttonPanelBuilt, colorPanelBuilt, slotsPanelBuilt, secondSlotsPanelBuilt, firstBuilt, secondBuilt;

    private Label titleLabel, firstLabel, secondLabel, hintLabel;
    private Button headerButton, confirmButton, cancelButton, resetButton;
    private NumericUpDown firstCountInput, secondCountInput;
    private Button choiceButton1, choiceButton2, choiceButton3, choiceButton4, choiceButton5, choiceButton6, choiceButton7, choiceButton8, choiceButton9, choiceButton10, choiceButton11;

    private Label titleLabel2, redLabel, greenLabel, blueLabel, alphaLabel, countLabel, percentOneLabel, percentTwoLabel, percentThreeLabel;
    private Label limitOneLabel, limitTwoLabel, limitThreeLabel, limitFourLabel, limitFiveLabel, limitSixLabel, limitSevenLabel, limitEightLabel;
    private NumericUpDown redInput, greenInput, blueInput, alphaInput, countInput, percentOneInput, percentTwoInput, err;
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
        rootPanel.Visible = true;
        buttonPanel.Visible = true;
        LoadValues(SaveFileName);
    }

    /// <summary>
    /// OK: back from a page to the page buttons; on the page buttons, closes the editor.
    /// </summary>
    private void OnHeaderButtonClick(object sender, MouseButtonEventArgs e)
    {
        if (buttonPanel.Visible)
        {
            Close();
            return;
        }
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
        LoadValues(PatternFileName);
    }

    /// <summary>
    /// Make pattern file: writes the values to the pattern file.
    /// </summary>
    private void OnResetButtonClick(object sender, MouseButtonEventArgs e)
    {
        SaveValues(PatternFileName);
    }

    private IEnumerable<KeyValuePair<string, int[,]>> ValueArrays()
    {
        yield return new KeyValuePair<string, int[,]>("slots", slotCounts);
        yield return new KeyValuePair<string, int[,]>("secondSlots", secondSlotCounts);
        yield return new KeyValuePair<string, int[,]>("general", firstValues);
        yield return new KeyValuePair<string, int[,]>("hotbar", secondValues);
        yield return new KeyValuePair<string, int[,]>("tiles", tileValues);
    }

    /// <summary>
    /// Writes the header's two numbers and each values array, row by row, as XML.
    /// </summary>
    private void SaveValues(string fileName)
    {
        using (XmlWriter writer = XmlWriter.Create(AppPaths.StartPath + fileName, OptionStore.GeneralSettings))
        {
            writer.WriteStartElement("MapEditor");
            writer.WriteAttributeString("first", firstCountInput.Value.ToString());
            writer.WriteAttributeString("second", secondCountInput.Value.ToString());
            foreach (KeyValuePair<string, int[,]> values in ValueArrays())
            {
                for (int row = 0; row < values.Value.GetLength(0); row++)
                {
                    string[] cells = new string[values.Value.GetLength(1)];
                    for (int column = 0; column < cells.Length; column++)
                    {
                        cells[column] = values.Value[row, column].ToString();
                    }
                    writer.WriteElementString(values.Key, string.Join(" ", cells));
                }
            }
            writer.WriteEndElement();
        }
    }

    /// <summary>
    /// Reads what SaveValues wrote; with no file the values stay as they are.
    /// </summary>
    private void LoadValues(string fileName)
    {
        if (!StorageHelper.FileExists(fileName))
        {
            return;
        }
        XmlDocument document = new XmlDocument();
        document.Load(AppPaths.StartPath + fileName);
        firstCountInput.Value = int.Parse(document.DocumentElement.GetAttribute("first"));
        secondCountInput.Value = int.Parse(document.DocumentElement.GetAttribute("second"));
        foreach (KeyValuePair<string, int[,]> values in ValueArrays())
        {
            XmlNodeList rows = document.DocumentElement.SelectNodes(values.Key);
            for (int row = 0; row < rows.Count && row < values.Value.GetLength(0); row++)
            {
                string[] cells = rows[row].InnerText.Split(' ');
                for (int column = 0; column < cells.Length && column < values.Value.GetLength(1); column++)
                {
                    values.Value[row, column] = int.Parse(cells[column]);
                }
            }
        }
    }
}
