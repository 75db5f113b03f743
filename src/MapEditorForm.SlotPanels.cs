/*
 * Builds three hidden editor panels, once each, and attaches them to rootPanel. One panel holds
 * numeric inputs and a checkbox, and the other two hold grids of labelled 32x32 icon slots (22 and
 * 23 slots). Each builder checks its own built flag and then sets it, so later calls return
 * without touching anything. All three panels share the same size and position and so occupy the
 * same area, and none is made visible here. Icon clicks go to SelectTileFromPalette or
 * SelectSecondTileFromPalette, the slot panels' buttons go to ShowTilePalette or
 * ReturnFromTilePalette, and each slot panel allocates a two-row int table sized to its slot
 * count.
 */
using SdlDotNet.Widgets;
using System;
using System.Drawing;
using SdlDotNet.Graphics;

internal sealed partial class MapEditorForm : BaseScreen
{
    /// <summary>
    /// Creates the input panel on the first call. It holds four inputs bounded 0–255, eight bounded
    /// 0–48, three bounded 0–100, one bounded 0–20 and a checkbox, set out as label-over-input
    /// pairs in four columns at x = 10, 140, 270 and 400.
    /// </summary>
    private void BuildColorPanel()
    {
        // This guard creates the widgets and adds them to rootPanel only once. Without it, a
        // second call would replace every field and add a second panel on top of the first.
        if (!this.colorPanelBuilt)
        {
            // The panel is 600x320 at (0, 80), the same bounds both slot panels use, and it starts
            // hidden; nothing in this method shows it.
            this.colorPanel = new Panel(StringTable.GetString(1220783253));
            this.colorPanel.Size = new Size(600, 320);
            this.colorPanel.Location = new Point(0, 80);
            this.colorPanel.BackColor = Color.LightGray;
            this.colorPanel.Visible = false;
            // The constructor string and the Text caption are looked up with separate StringTable
            // keys, so a widget's identifier and what it displays can differ.
            this.titleLabel2 = new Label(StringTable.GetString(1220783288));
            // Labels use one font key and the numeric inputs use another, both at size 10, and
            // each widget makes its own LoadFont call.
            this.titleLabel2.Font = FontLoader.LoadFont(StringTable.GetString(1220769851), 10);
            this.titleLabel2.Text = StringTable.GetString(1220783307);
            this.titleLabel2.AutoSize = true;
            this.titleLabel2.Location = new Point(10, 4);
            // Every label/input pair follows one pattern: the label sits at a row y of 28, 72, 116
            // or 160, and its input sits 14 pixels lower at 42, 86, 130 or 174, so rows are 44
            // pixels apart. The red pair takes the top row of the first column.
            this.redLabel = new Label(StringTable.GetString(1220783340));
            this.redLabel.Font = FontLoader.LoadFont(StringTable.GetString(1220769851), 10);
            this.redLabel.Text = StringTable.GetString(1220783357);
            this.redLabel.AutoSize = true;
            this.redLabel.Location = new Point(10, 28);
            // Minimum 0 and Maximum 255 span the range of a single byte, and the green, blue and
            // alpha inputs below use the same bounds.
            this.redInput = new NumericUpDown(StringTable.GetString(1220783114));
            this.redInput.Minimum = 0;
            this.redInput.Maximum = 255;
            this.redInput.Size = new Size(80, 20);
            this.redInput.Location = new Point(10, 42);
            this.redInput.Font = FontLoader.LoadFont(StringTable.GetString(1220747331), 10);
            this.greenLabel = new Label(StringTable.GetString(1220783131));
            this.greenLabel.Font = FontLoader.LoadFont(StringTable.GetString(1220769851), 10);
            this.greenLabel.Text = StringTable.GetString(1220783140);
            this.greenLabel.AutoSize = true;
            this.greenLabel.Location = new Point(10, 72);
            this.greenInput = new NumericUpDown(StringTable.GetString(1220783153));
            this.greenInput.Minimum = 0;
            this.greenInput.Maximum = 255;
            this.greenInput.Size = new Size(80, 20);
            this.greenInput.Location = new Point(10, 86);
            this.greenInput.Font = FontLoader.LoadFont(StringTable.GetString(1220747331), 10);
            this.blueLabel = new Label(StringTable.GetString(1220783170));
            this.blueLabel.Font = FontLoader.LoadFont(StringTable.GetString(1220769851), 10);
            this.blueLabel.Text = StringTable.GetString(1220783187);
            this.blueLabel.AutoSize = true;
            this.blueLabel.Location = new Point(10, 116);
            this.blueInput = new NumericUpDown(StringTable.GetString(1220783224));
            this.blueInput.Minimum = 0;
            this.blueInput.Maximum = 255;
            this.blueInput.Size = new Size(80, 20);
            this.blueInput.Location = new Point(10, 130);
            this.blueInput.Font = FontLoader.LoadFont(StringTable.GetString(1220747331), 10);
            // Alpha fills the fourth and last row of the first column, with its label at y 160 and
            // its input at y 174.
            this.alphaLabel = new Label(StringTable.GetString(1220783497));
            this.alphaLabel.Font = FontLoader.LoadFont(StringTable.GetString(1220769851), 10);
            this.alphaLabel.Text = StringTable.GetString(1220783514);
            this.alphaLabel.AutoSize = true;
            this.alphaLabel.Location = new Point(10, 160);
            this.alphaInput = new NumericUpDown(StringTable.GetString(1220783527));
            this.alphaInput.Minimum = 0;
            this.alphaInput.Maximum = 255;
            this.alphaInput.Size = new Size(80, 20);
            this.alphaInput.Location = new Point(10, 174);
            this.alphaInput.Font = FontLoader.LoadFont(StringTable.GetString(1220747331), 10);
            // The eight limit inputs fill the second column (x = 140) and then the third column (x
            // = 270), four to a column from top to bottom, and all are bounded 0–48.
            this.limitOneLabel = new Label(StringTable.GetString(1220783536));
            this.limitOneLabel.Font = FontLoader.LoadFont(StringTable.GetString(1220769851), 10);
            this.limitOneLabel.Text = StringTable.GetString(1220783582);
            this.limitOneLabel.AutoSize = true;
            this.limitOneLabel.Location = new Point(140, 28);
            this.limitOneInput = new NumericUpDown(StringTable.GetString(1220783588));
            this.limitOneInput.Minimum = 0;
            this.limitOneInput.Maximum = 48;
            this.limitOneInput.Size = new Size(80, 20);
            this.limitOneInput.Location = new Point(140, 42);
            this.limitOneInput.Font = FontLoader.LoadFont(StringTable.GetString(1220747331), 10);
            this.limitTwoLabel = new Label(StringTable.GetString(1220783602));
            this.limitTwoLabel.Font = FontLoader.LoadFont(StringTable.GetString(1220769851), 10);
            this.limitTwoLabel.Text = StringTable.GetString(1220783384);
            this.limitTwoLabel.AutoSize = true;
            this.limitTwoLabel.Location = new Point(140, 72);
            this.limitTwoInput = new NumericUpDown(StringTable.GetString(1220783398));
            this.limitTwoInput.Minimum = 0;
            this.limitTwoInput.Maximum = 48;
            this.limitTwoInput.Size = new Size(80, 20);
            this.limitTwoInput.Location = new Point(140, 86);
            this.limitTwoInput.Font = FontLoader.LoadFont(StringTable.GetString(1220747331), 10);
            this.limitThreeLabel = new Label(StringTable.GetString(1220783436));
            this.limitThreeLabel.Font = FontLoader.LoadFont(StringTable.GetString(1220769851), 10);
            this.limitThreeLabel.Text = StringTable.GetString(1220783451);
            this.limitThreeLabel.AutoSize = true;
            this.limitThreeLabel.Location = new Point(140, 116);
            this.limitThreeInput = new NumericUpDown(StringTable.GetString(1220783458));
            this.limitThreeInput.Minimum = 0;
            this.limitThreeInput.Maximum = 48;
            this.limitThreeInput.Size = new Size(80, 20);
            this.limitThreeInput.Location = new Point(140, 130);
            this.limitThreeInput.Font = FontLoader.LoadFont(StringTable.GetString(1220747331), 10);
            this.limitFourLabel = new Label(StringTable.GetString(1220784777));
            this.limitFourLabel.Font = FontLoader.LoadFont(StringTable.GetString(1220769851), 10);
            this.limitFourLabel.Text = StringTable.GetString(1220784784);
            this.limitFourLabel.AutoSize = true;
            this.limitFourLabel.Location = new Point(140, 160);
            this.limitFourInput = new NumericUpDown(StringTable.GetString(1220784831));
            this.limitFourInput.Minimum = 0;
            this.limitFourInput.Maximum = 48;
            this.limitFourInput.Size = new Size(80, 20);
            this.limitFourInput.Location = new Point(140, 174);
            this.limitFourInput.Font = FontLoader.LoadFont(StringTable.GetString(1220747331), 10);
            // limitFive starts the third column at x = 270, back on the top row at y 28.
            this.limitFiveLabel = new Label(StringTable.GetString(1220784838));
            this.limitFiveLabel.Font = FontLoader.LoadFont(StringTable.GetString(1220769851), 10);
            this.limitFiveLabel.Text = StringTable.GetString(1220784851);
            this.limitFiveLabel.AutoSize = true;
            this.limitFiveLabel.Location = new Point(270, 28);
            this.limitFiveInput = new NumericUpDown(StringTable.GetString(1220784889));
            this.limitFiveInput.Minimum = 0;
            this.limitFiveInput.Maximum = 48;
            this.limitFiveInput.Size = new Size(80, 20);
            this.limitFiveInput.Location = new Point(270, 42);
            this.limitFiveInput.Font = FontLoader.LoadFont(StringTable.GetString(1220747331), 10);
            this.limitSixLabel = new Label(StringTable.GetString(1220784646));
            this.limitSixLabel.Font = FontLoader.LoadFont(StringTable.GetString(1220769851), 10);
            this.limitSixLabel.Text = StringTable.GetString(1220784659);
            this.limitSixLabel.AutoSize = true;
            this.limitSixLabel.Location = new Point(270, 72);
            this.limitSixInput = new NumericUpDown(StringTable.GetString(1220784697));
            this.limitSixInput.Minimum = 0;
            this.limitSixInput.Maximum = 48;
            this.limitSixInput.Size = new Size(80, 20);
            this.limitSixInput.Location = new Point(270, 86);
            this.limitSixInput.Font = FontLoader.LoadFont(StringTable.GetString(1220747331), 10);
            this.limitSevenLabel = new Label(StringTable.GetString(1220784710));
            this.limitSevenLabel.Font = FontLoader.LoadFont(StringTable.GetString(1220769851), 10);
            this.limitSevenLabel.Text = StringTable.GetString(1220784722);
            this.limitSevenLabel.AutoSize = true;
            this.limitSevenLabel.Location = new Point(270, 116);
            this.limitSevenInput = new NumericUpDown(StringTable.GetString(1220784756));
            this.limitSevenInput.Minimum = 0;
            this.limitSevenInput.Maximum = 48;
            this.limitSevenInput.Size = new Size(80, 20);
            this.limitSevenInput.Location = new Point(270, 130);
            this.limitSevenInput.Font = FontLoader.LoadFont(StringTable.GetString(1220747331), 10);
            this.limitEightLabel = new Label(StringTable.GetString(1220785024));
            this.limitEightLabel.Font = FontLoader.LoadFont(StringTable.GetString(1220769851), 10);
            this.limitEightLabel.Text = StringTable.GetString(1220785068);
            this.limitEightLabel.AutoSize = true;
            this.limitEightLabel.Location = new Point(270, 160);
            this.limitEightInput = new NumericUpDown(StringTable.GetString(1220785078));
            this.limitEightInput.Minimum = 0;
            this.limitEightInput.Maximum = 48;
            this.limitEightInput.Size = new Size(80, 20);
            this.limitEightInput.Location = new Point(270, 174);
            this.limitEightInput.Font = FontLoader.LoadFont(StringTable.GetString(1220747331), 10);
            // The fourth column, at x = 400, holds percentOne, count, percentTwo and percentThree.
            // The three percent inputs are bounded 0–100.
            this.percentOneLabel = new Label(StringTable.GetString(1220785090));
            this.percentOneLabel.Font = FontLoader.LoadFont(StringTable.GetString(1220769851), 10);
            this.percentOneLabel.Text = StringTable.GetString(1220785130);
            this.percentOneLabel.AutoSize = true;
            this.percentOneLabel.Location = new Point(400, 28);
            this.percentOneInput = new NumericUpDown(StringTable.GetString(1220785137));
            this.percentOneInput.Minimum = 0;
            this.percentOneInput.Maximum = 100;
            this.percentOneInput.Size = new Size(80, 20);
            this.percentOneInput.Location = new Point(400, 42);
            this.percentOneInput.Font = FontLoader.LoadFont(StringTable.GetString(1220747331), 10);
            this.countLabel = new Label(StringTable.GetString(1220784921));
            this.countLabel.Font = FontLoader.LoadFont(StringTable.GetString(1220769851), 10);
            this.countLabel.Text = StringTable.GetString(1220784938);
            this.countLabel.AutoSize = true;
            this.countLabel.Location = new Point(400, 72);
            // The count input sits in the second row of the fourth column, between the first two
            // percent inputs, and has a smaller upper bound of 20.
            this.countInput = new NumericUpDown(StringTable.GetString(1220784953));
            this.countInput.Minimum = 0;
            this.countInput.Maximum = 20;
            this.countInput.Size = new Size(80, 20);
            this.countInput.Location = new Point(400, 86);
            this.countInput.Font = FontLoader.LoadFont(StringTable.GetString(1220747331), 10);
            this.percentTwoLabel = new Label(StringTable.GetString(1220784970));
            this.percentTwoLabel.Font = FontLoader.LoadFont(StringTable.GetString(1220769851), 10);
            this.percentTwoLabel.Text = StringTable.GetString(1220784979);
            this.percentTwoLabel.AutoSize = true;
            this.percentTwoLabel.Location = new Point(400, 116);
            this.percentTwoInput = new NumericUpDown(StringTable.GetString(1220785012));
            this.percentTwoInput.Minimum = 0;
            this.percentTwoInput.Maximum = 100;
            this.percentTwoInput.Size = new Size(80, 20);
            this.percentTwoInput.Location = new Point(400, 130);
            this.percentTwoInput.Font = FontLoader.LoadFont(StringTable.GetString(1220747331), 10);
            this.percentThreeLabel = new Label(StringTable.GetString(1220784285));
            this.percentThreeLabel.Font = FontLoader.LoadFont(StringTable.GetString(1220769851), 10);
            this.percentThreeLabel.Text = StringTable.GetString(1220784294);
            this.percentThreeLabel.AutoSize = true;
            this.percentThreeLabel.Location = new Point(400, 160);
            this.percentThreeInput = new NumericUpDown(StringTable.GetString(1220784335));
            this.percentThreeInput.Minimum = 0;
            this.percentThreeInput.Maximum = 100;
            this.percentThreeInput.Size = new Size(80, 20);
            this.percentThreeInput.Location = new Point(400, 174);
            this.percentThreeInput.Font = FontLoader.LoadFont(StringTable.GetString(1220747331), 10);
            // The checkbox sits one row step below the last row of the fourth column (160 + 44 =
            // 204). It is 100x17, where the numeric inputs are 80x20.
            this.enabledCheckBox = new CheckBox(StringTable.GetString(1220784336));
            this.enabledCheckBox.Size = new Size(100, 17);
            this.enabledCheckBox.Location = new Point(400, 204);
            this.enabledCheckBox.Font = FontLoader.LoadFont(StringTable.GetString(1220747331), 10);
            this.enabledCheckBox.Text = StringTable.GetString(1220784381);
            // Children are added to colorPanel in the order they were created, title first and
            // checkbox last. A widget created above but left out of this list would not appear on
            // the panel.
            this.colorPanel.AddWidget(this.titleLabel2);
            this.colorPanel.AddWidget(this.redLabel);
            this.colorPanel.AddWidget(this.redInput);
            this.colorPanel.AddWidget(this.greenLabel);
            this.colorPanel.AddWidget(this.greenInput);
            this.colorPanel.AddWidget(this.blueLabel);
            this.colorPanel.AddWidget(this.blueInput);
            this.colorPanel.AddWidget(this.alphaLabel);
            this.colorPanel.AddWidget(this.alphaInput);
            this.colorPanel.AddWidget(this.limitOneLabel);
            this.colorPanel.AddWidget(this.limitOneInput);
            this.colorPanel.AddWidget(this.limitTwoLabel);
            this.colorPanel.AddWidget(this.limitTwoInput);
            this.colorPanel.AddWidget(this.limitThreeLabel);
            this.colorPanel.AddWidget(this.limitThreeInput);
            this.colorPanel.AddWidget(this.limitFourLabel);
            this.colorPanel.AddWidget(this.limitFourInput);
            this.colorPanel.AddWidget(this.limitFiveLabel);
            this.colorPanel.AddWidget(this.limitFiveInput);
            this.colorPanel.AddWidget(this.limitSixLabel);
            this.colorPanel.AddWidget(this.limitSixInput);
            this.colorPanel.AddWidget(this.limitSevenLabel);
            this.colorPanel.AddWidget(this.limitSevenInput);
            this.colorPanel.AddWidget(this.limitEightLabel);
            this.colorPanel.AddWidget(this.limitEightInput);
            this.colorPanel.AddWidget(this.percentOneLabel);
            this.colorPanel.AddWidget(this.percentOneInput);
            this.colorPanel.AddWidget(this.countLabel);
            this.colorPanel.AddWidget(this.countInput);
            this.colorPanel.AddWidget(this.percentTwoLabel);
            this.colorPanel.AddWidget(this.percentTwoInput);
            this.colorPanel.AddWidget(this.percentThreeLabel);
            this.colorPanel.AddWidget(this.percentThreeInput);
            this.colorPanel.AddWidget(this.enabledCheckBox);
            // colorPanel becomes a child of rootPanel here, so rootPanel must already be assigned
            // before this method runs.
            this.rootPanel.AddWidget(this.colorPanel);
            // The flag is set only after the panel has been attached, which makes the guard at the
            // top skip every later call.
            this.colorPanelBuilt = true;
        }
    }

    /// <summary>
    /// Creates the first slot panel on the first call. It holds 22 labelled 32x32 icons, with slots
    /// 0–15 in a 4x4 grid and slots 16–21 in a two-column, three-row grid, plus one button and a
    /// 2x22 int table.
    /// </summary>
    private void BuildSlotsPanel()
    {
        if (!this.slotsPanelBuilt)
        {
            // The panel has the same bounds and hidden state as the input panel, so whichever
            // panel is visible covers the same screen area.
            this.slotsPanel = new Panel(StringTable.GetString(1220784137));
            this.slotsPanel.Size = new Size(600, 320);
            this.slotsPanel.Location = new Point(0, 80);
            this.slotsPanel.BackColor = Color.LightGray;
            this.slotsPanel.Visible = false;
            this.slotsTitleLabel = new Label(StringTable.GetString(1220784172));
            this.slotsTitleLabel.Font = FontLoader.LoadFont(StringTable.GetString(1220769851), 10);
            this.slotsTitleLabel.Text = StringTable.GetString(1220784191);
            this.slotsTitleLabel.AutoSize = true;
            this.slotsTitleLabel.Location = new Point(10, 4);
            // Both arrays are indexed by slot number 0–21, and index i in one pairs with index i
            // in the other.
            this.slotLabels = new Label[22];
            this.slotIcons = new PictureBox[22];
            for (int slot = 0; slot < 22; slot++)
            {
                // The name is a fixed StringTable prefix followed by the slot index, so every
                // label's identifier is distinct; its caption is assigned after the loop.
                this.slotLabels[slot] = new Label(StringTable.GetString(1220784193) + slot);
                this.slotLabels[slot].Font = FontLoader.LoadFont(StringTable.GetString(1220769851), 10);
                this.slotLabels[slot].AutoSize = true;
                // Slots 0–15 fill the grid column by column: slot / 4 picks the column and slot %
                // 4 picks the row, each step being 70 pixels. Slot 6 gives column 1, row 2, so its
                // label lands at (72, 170).
                if (slot < 16)
                {
                    this.slotLabels[slot].Location = new Point(2 + 70 * (slot / 4), 30 + 70 * (slot % 4));
                }
                else
                {
                    // Slots 16–21 form two columns of three starting at x = 352, to the right of
                    // the 4x4 grid, whose last label column is at x = 212. Slot 20 gives (20 − 16)
                    // / 3 = 1 and (20 − 16) % 3 = 1, so its label sits at (422, 100).
                    this.slotLabels[slot].Location = new Point(352 + 70 * ((slot - 16) / 3), 30 + 70 * ((slot - 16) % 3));
                }
                this.slotIcons[slot] = new PictureBox(StringTable.GetString(1220784238) + slot);
                this.slotIcons[slot].Size = new Size(32, 32);
                this.slotIcons[slot].BackColor = Color.Transparent;
                // Each icon gets its own 32x32 Surface object, so drawing into one slot's image
                // leaves the other slots' images unchanged.
                this.slotIcons[slot].Image = new Surface(32, 32);
                // Every icon is wired to the same SelectTileFromPalette method, and nothing in the
                // subscription carries the slot number.
                this.slotIcons[slot].Click += new EventHandler<MouseButtonEventArgs>(this.SelectTileFromPalette);
                if (slot < 16)
                {
                    // Icons use the same grid formula as their labels, shifted 8 pixels right and
                    // 16 pixels down so each icon sits under its caption. Slot 6's icon lands at
                    // (80, 186).
                    this.slotIcons[slot].Location = new Point(10 + 70 * (slot / 4), 46 + 70 * (slot % 4));
                }
                else
                {
                    // For slot 20 this gives (430, 116), again 8 pixels right of and 16 pixels
                    // below its label.
                    this.slotIcons[slot].Location = new Point(360 + 70 * ((slot - 16) / 3), 46 + 70 * ((slot - 16) % 3));
                }
                // Each slot's label and icon are added as a pair inside the loop, before the title
                // label and button, which are added after it.
                this.slotsPanel.AddWidget(this.slotLabels[slot]);
                this.slotsPanel.AddWidget(this.slotIcons[slot]);
            }
            // These 22 assignments give every slot 0–21 a caption exactly once, in no particular
            // index order, while the numbered name from the loop remains the identifier.
            this.slotLabels[19].Text = StringTable.GetString(1220784251);
            this.slotLabels[16].Text = StringTable.GetString(1220784520);
            this.slotLabels[10].Text = StringTable.GetString(1220784541);
            this.slotLabels[6].Text = StringTable.GetString(1220784556);
            this.slotLabels[2].Text = StringTable.GetString(1220784573);
            this.slotLabels[9].Text = StringTable.GetString(1220784589);
            this.slotLabels[5].Text = StringTable.GetString(1220784607);
            this.slotLabels[1].Text = StringTable.GetString(1220784619);
            this.slotLabels[8].Text = StringTable.GetString(1220784630);
            this.slotLabels[4].Text = StringTable.GetString(1220784384);
            this.slotLabels[0].Text = StringTable.GetString(1220784428);
            this.slotLabels[17].Text = StringTable.GetString(1220784447);
            this.slotLabels[20].Text = StringTable.GetString(1220784452);
            this.slotLabels[18].Text = StringTable.GetString(1220784466);
            this.slotLabels[21].Text = StringTable.GetString(1220784506);
            this.slotLabels[15].Text = StringTable.GetString(1220785795);
            this.slotLabels[12].Text = StringTable.GetString(1220785839);
            this.slotLabels[13].Text = StringTable.GetString(1220785848);
            this.slotLabels[14].Text = StringTable.GetString(1220785860);
            this.slotLabels[3].Text = StringTable.GetString(1220785872);
            this.slotLabels[7].Text = StringTable.GetString(1220785895);
            this.slotLabels[11].Text = StringTable.GetString(1220785904);
            // The 64x16 button at (520, 280) ends at (584, 296). That keeps it inside the 600x320
            // panel and clear of the icons, whose rightmost column ends at x = 462.
            this.slotsApplyButton = new Button(StringTable.GetString(1220785664));
            this.slotsApplyButton.Location = new Point(520, 280);
            this.slotsApplyButton.Font = FontLoader.LoadFont(StringTable.GetString(1220747331), 10);
            this.slotsApplyButton.Size = new Size(64, 16);
            this.slotsApplyButton.Text = StringTable.GetString(1220785711);
            // Clicking this button calls ShowTilePalette.
            this.slotsApplyButton.Click += new EventHandler<MouseButtonEventArgs>(this.ShowTilePalette);
            this.slotsPanel.AddWidget(this.slotsTitleLabel);
            // This table has two rows of 22 ints, one column per slot, all starting at zero. It is
            // allocated once together with the panel, so its values survive later calls to this
            // method.
            this.slotCounts = new int[2, 22];
            this.slotsPanel.AddWidget(this.slotsApplyButton);
            // Attaching the panel needs rootPanel to be assigned already. The flag set next stops
            // any later call from adding a second copy.
            this.rootPanel.AddWidget(this.slotsPanel);
            this.slotsPanelBuilt = true;
        }
    }

    /// <summary>
    /// Builds the second slot panel the same way, with 23 slots and its own flag. It differs from
    /// the first in the placement of slots 5 and 22, the caption key for slot 19, the click
    /// handlers and the 2x23 table.
    /// </summary>
    private void BuildSecondSlotsPanel()
    {
        if (!this.secondSlotsPanelBuilt)
        {
            this.secondSlotsPanel = new Panel(StringTable.GetString(1220785724));
            this.secondSlotsPanel.Size = new Size(600, 320);
            this.secondSlotsPanel.Location = new Point(0, 80);
            this.secondSlotsPanel.BackColor = Color.LightGray;
            this.secondSlotsPanel.Visible = false;
            this.secondSlotsTitleLabel = new Label(StringTable.GetString(1220785730));
            this.secondSlotsTitleLabel.Font = FontLoader.LoadFont(StringTable.GetString(1220769851), 10);
            this.secondSlotsTitleLabel.Text = StringTable.GetString(1220785768);
            this.secondSlotsTitleLabel.AutoSize = true;
            this.secondSlotsTitleLabel.Location = new Point(10, 4);
            // The arrays hold 23 entries, indices 0–22; index 22 is the extra slot that the first
            // panel does not have.
            this.secondSlotLabels = new Label[23];
            this.secondSlotIcons = new PictureBox[23];
            for (int slot = 0; slot < 23; slot++)
            {
                this.secondSlotLabels[slot] = new Label(StringTable.GetString(1220786062) + slot);
                this.secondSlotLabels[slot].Font = FontLoader.LoadFont(StringTable.GetString(1220769851), 10);
                this.secondSlotLabels[slot].AutoSize = true;
                // Slot 5 is taken out of the 4x4 grid and placed at (352, 240), a fourth row under
                // the 16–21 columns, whose label rows stop at y 170. Its normal grid cell at (72,
                // 100) stays empty.
                if (slot == 5)
                {
                    this.secondSlotLabels[slot].Location = new Point(352, 240);
                }
                else if (slot == 22)
                {
                    // Slot 22 goes beside slot 5 at (422, 240). The general formula would have
                    // sent it to (492, 30), a third column of the right-hand grid.
                    this.secondSlotLabels[slot].Location = new Point(422, 240);
                }
                else if (slot < 16)
                {
                    // All other slots follow the same column-by-column layout and two-column
                    // layout as the first slot panel.
                    this.secondSlotLabels[slot].Location = new Point(2 + 70 * (slot / 4), 30 + 70 * (slot % 4));
                }
                else
                {
                    this.secondSlotLabels[slot].Location = new Point(352 + 70 * ((slot - 16) / 3), 30 + 70 * ((slot - 16) % 3));
                }
                // Icon names use their own StringTable prefix plus the slot index, separate from
                // the prefix the labels use.
                this.secondSlotIcons[slot] = new PictureBox(StringTable.GetString(1220786070) + slot);
                this.secondSlotIcons[slot].Size = new Size(32, 32);
                this.secondSlotIcons[slot].BackColor = Color.Transparent;
                this.secondSlotIcons[slot].Image = new Surface(32, 32);
                // All 23 icons call SelectSecondTileFromPalette rather than the first panel's
                // handler.
                this.secondSlotIcons[slot].Click += new EventHandler<MouseButtonEventArgs>(this.SelectSecondTileFromPalette);
                // Icon placement mirrors the label branches with the usual offset of 8 pixels
                // right and 16 pixels down, putting slot 5 at (360, 256) and slot 22 at (430,
                // 256).
                if (slot == 5)
                {
                    this.secondSlotIcons[slot].Location = new Point(360, 256);
                }
                else if (slot == 22)
                {
                    this.secondSlotIcons[slot].Location = new Point(430, 256);
                }
                else if (slot < 16)
                {
                    this.secondSlotIcons[slot].Location = new Point(10 + 70 * (slot / 4), 46 + 70 * (slot % 4));
                }
                else
                {
                    this.secondSlotIcons[slot].Location = new Point(360 + 70 * ((slot - 16) / 3), 46 + 70 * ((slot - 16) % 3));
                }
                this.secondSlotsPanel.AddWidget(this.secondSlotLabels[slot]);
                this.secondSlotsPanel.AddWidget(this.secondSlotIcons[slot]);
            }
            // Captions are assigned to all 23 slots. Every key except those for slots 19 and 22 is
            // the same one used for the matching slot on the first panel.
            this.secondSlotLabels[19].Text = StringTable.GetString(1220786110);
            this.secondSlotLabels[16].Text = StringTable.GetString(1220784520);
            this.secondSlotLabels[10].Text = StringTable.GetString(1220784541);
            this.secondSlotLabels[6].Text = StringTable.GetString(1220784556);
            this.secondSlotLabels[2].Text = StringTable.GetString(1220784573);
            this.secondSlotLabels[9].Text = StringTable.GetString(1220784589);
            this.secondSlotLabels[5].Text = StringTable.GetString(1220784607);
            // Slot 22 has its own caption key, used nowhere on the first panel.
            this.secondSlotLabels[22].Text = StringTable.GetString(1220786124);
            this.secondSlotLabels[1].Text = StringTable.GetString(1220784619);
            this.secondSlotLabels[8].Text = StringTable.GetString(1220784630);
            this.secondSlotLabels[4].Text = StringTable.GetString(1220784384);
            this.secondSlotLabels[0].Text = StringTable.GetString(1220784428);
            this.secondSlotLabels[17].Text = StringTable.GetString(1220784447);
            this.secondSlotLabels[20].Text = StringTable.GetString(1220784452);
            this.secondSlotLabels[18].Text = StringTable.GetString(1220784466);
            this.secondSlotLabels[21].Text = StringTable.GetString(1220784506);
            this.secondSlotLabels[15].Text = StringTable.GetString(1220785795);
            this.secondSlotLabels[12].Text = StringTable.GetString(1220785839);
            this.secondSlotLabels[13].Text = StringTable.GetString(1220785848);
            this.secondSlotLabels[14].Text = StringTable.GetString(1220785860);
            this.secondSlotLabels[3].Text = StringTable.GetString(1220785872);
            this.secondSlotLabels[7].Text = StringTable.GetString(1220785895);
            this.secondSlotLabels[11].Text = StringTable.GetString(1220785904);
            // This button has the same position and size as the first panel's button, but clicking
            // it calls ReturnFromTilePalette.
            this.secondSlotsApplyButton = new Button(StringTable.GetString(1220786137));
            this.secondSlotsApplyButton.Location = new Point(520, 280);
            this.secondSlotsApplyButton.Font = FontLoader.LoadFont(StringTable.GetString(1220747331), 10);
            this.secondSlotsApplyButton.Size = new Size(64, 16);
            this.secondSlotsApplyButton.Text = StringTable.GetString(1220786149);
            this.secondSlotsApplyButton.Click += new EventHandler<MouseButtonEventArgs>(this.ReturnFromTilePalette);
            this.secondSlotsPanel.AddWidget(this.secondSlotsTitleLabel);
            // This table has two rows of 23 ints, matching the 23 slots, and starts zeroed. The
            // guard means this method never reallocates it after the first call.
            this.secondSlotCounts = new int[2, 23];
            this.secondSlotsPanel.AddWidget(this.secondSlotsApplyButton);
            // Attaching the panel needs rootPanel to be assigned already. The flag set next makes
            // later calls leave the panel and its table untouched.
            this.rootPanel.AddWidget(this.secondSlotsPanel);
            this.secondSlotsPanelBuilt = true;
        }
    }
}
