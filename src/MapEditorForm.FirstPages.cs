/*
 * Builds two settings panels on demand, "General" and "Hotbar", each a hidden 600x320 panel placed
 * at y=80 on rootPanel. Each panel holds a 22-cell grid, and each cell pairs a caption label with
 * a clickable 32x32 picture box. Each panel also gets a title and one button. Each builder checks
 * its own built flag, so repeated calls reuse the existing widgets instead of stacking duplicates
 * on rootPanel. Picture and button clicks go to handlers outside this file, and code elsewhere has
 * to set Visible to show a panel.
 */
using System;
using System.Drawing;
using SdlDotNet.Widgets;
using SdlDotNet.Graphics;

internal sealed partial class MapEditorForm : BaseScreen {

    /// <summary>
    /// Creates the General panel, its widgets and firstValues once; later calls do nothing.
    /// </summary>
    private void BuildFirstPage() {
        if (!firstBuilt) {
            firstPage = new Panel(Settings.ClientTitle + " - General");
            firstPage.Size = new Size(600, 320);
            firstPage.Location = new Point(0, 80);
            firstPage.BackColor = Color.LightGray;
            firstPage.Visible = false;

            firstTitle = new Label("General Controls");
            firstTitle.Font = FontLoader.LoadFont( "VeraBd.ttf", 10 );
            firstTitle.Text = "General Controls";
            firstTitle.AutoSize = true;
            firstTitle.Location = new Point(10, 4);

            // The 22 cells fill two blocks. Indices 0 to 15 form a 4-row block that fills column
            // by column from x=2. Indices 16 to 21 form a 3-row block starting at x=352. Columns
            // and rows are both 70px apart.
            firstLabels = new Label[22];
            firstPictures = new PictureBox[22];
            for (int i = 0; i < 22; i++) {
                firstLabels[i] = new Label("lblGeneral" + i);
                firstLabels[i].Font = FontLoader.LoadFont( "VeraBd.ttf", 10 );
                firstLabels[i].AutoSize = true;
                // Left block: column is i/4 and row is i%4. For example, i=6 gives column 1, row
                // 2, so the label sits at (72,170). Right block: i=20 maps to 4, giving column 1,
                // row 1, so the label sits at (422,100).
                if (i < 16) {
                    firstLabels[i].Location = new Point(2 + ((i/4) * 70), 30 + ((i % 4) * 70));
                } else {
                    firstLabels[i].Location = new Point(352 + (((i - 16)/3)*70), 30 + (((i - 16) % 3) * 70));
                }
                // The picture is placed 8px right of and 16px below its label, so i=6 gives
                // (80,186). Its blank 32x32 surface keeps an empty cell a fixed size until an
                // image is drawn into it.
                firstPictures[i] = new PictureBox("pictGeneral" + i);
                firstPictures[i].Size = new Size(32, 32);
                firstPictures[i].BackColor = Color.Transparent;
                firstPictures[i].Image = new Surface(32, 32);
                // Every picture box on this page shares one click handler, so that handler has to
                // work out which cell was clicked from the event.
                firstPictures[i].Click += new System.EventHandler<SdlDotNet.Widgets.MouseButtonEventArgs>(this.SelectThirdTileFromPalette);
                if (i < 16) {
                    firstPictures[i].Location = new Point(10 + ((i / 4) * 70), 46 + ((i % 4) * 70));
                } else {
                    firstPictures[i].Location = new Point(360 + (((i - 16) / 3) * 70), 46 + (((i - 16) % 3) * 70));
                }
                firstPage.AddWidget(firstLabels[i]);
                firstPage.AddWidget(firstPictures[i]);
            }
            // The assignments below give each of the 22 labels its own caption. Every index from 0
            // to 21 is set once, and the text replaces the "lblGeneral" name passed to the
            // constructor.
            firstLabels[15].Text = "New Character";
            firstLabels[0].Text = "Num 0";
            firstLabels[4].Text = "Num 4";
            firstLabels[8].Text = "Num 8";
            firstLabels[1].Text = "Num 1";
            firstLabels[5].Text = "Num 5";
            firstLabels[9].Text = "Num 9";
            firstLabels[2].Text = "Num 2";
            firstLabels[6].Text = "Num 6";
            firstLabels[10].Text = "Num .";
            firstLabels[16].Text = "Move Up";
            firstLabels[19].Text = "$";
            firstLabels[17].Text = "Move Left";
            firstLabels[20].Text = "Page Up";
            firstLabels[18].Text = "Move Right";
            firstLabels[21].Text = "Page Down";
            firstLabels[12].Text = "Pick Up";
            firstLabels[13].Text = "Move Down";
            firstLabels[14].Text = "Ctrl";
            firstLabels[3].Text = "Num 3";
            firstLabels[7].Text = "Num 7";
            firstLabels[11].Text = "Num Enter";

            firstOkButton = new Button("btnGeneralApply");
            firstOkButton.Location = new Point(520, 280);
            firstOkButton.Font = FontLoader.LoadFont( "Vera.ttf", 10 );
            firstOkButton.Size = new Size(64, 16);
            firstOkButton.Text = "Apply";
            // The Apply button opens the palette view through ShowThirdTilePalette rather than
            // handling the click on this page.
            firstOkButton.Click += new System.EventHandler<SdlDotNet.Widgets.MouseButtonEventArgs>(this.ShowThirdTilePalette);

            firstPage.AddWidget(firstTitle);
            // Allocates two rows of 22 ints, one column per cell index. The rows start at zero and
            // are only allocated here.
            firstValues = new int[2, 22];
            firstPage.AddWidget(firstOkButton);
            rootPanel.AddWidget(firstPage);
            // The flag is set only after the panel is attached to rootPanel, so a throw partway
            // through leaves it unset and the next call builds again.
            firstBuilt = true;
        }
    }

    /// <summary>
    /// Builds the Hotbar panel with the same grid geometry and captions as the General page. It
    /// differs in its widget names, its picture click handler, its button text and handler, and its
    /// own value array and flag.
    /// </summary>
    private void BuildSecondPage() {
        if (!secondBuilt) {
            secondPage = new Panel(Settings.ClientTitle + " - Hotbar");
            secondPage.Size = new Size(600, 320);
            secondPage.Location = new Point(0, 80);
            secondPage.BackColor = Color.LightGray;
            secondPage.Visible = false;

            secondTitle = new Label("Hotbar Controls");
            secondTitle.Font = FontLoader.LoadFont( "VeraBd.ttf", 10 );
            secondTitle.Text = "Hotbar Controls";
            secondTitle.AutoSize = true;
            secondTitle.Location = new Point(10, 4);

            secondLabels = new Label[22];
            secondPictures = new PictureBox[22];
            for (int i = 0; i < 22; i++) {
                secondLabels[i] = new Label("lblHotbar" + i);
                secondLabels[i].Font = FontLoader.LoadFont( "VeraBd.ttf", 10 );
                secondLabels[i].AutoSize = true;
                if (i < 16) {
                    secondLabels[i].Location = new Point(2 + ((i / 4) * 70), 30 + ((i % 4) * 70));
                } else {
                    secondLabels[i].Location = new Point(352 + (((i - 16) / 3) * 70), 30 + (((i - 16) % 3) * 70));
                }
                secondPictures[i] = new PictureBox("pictHotbar" + i);
                secondPictures[i].Size = new Size(32, 32);
                secondPictures[i].BackColor = Color.Transparent;
                secondPictures[i].Image = new Surface(32, 32);
                // The Hotbar pictures route clicks to SelectFourthTileFromPalette, which keeps
                // them apart from the General page's handler.
                secondPictures[i].Click += new System.EventHandler<SdlDotNet.Widgets.MouseButtonEventArgs>(this.SelectFourthTileFromPalette);
                if (i < 16) {
                    secondPictures[i].Location = new Point(10 + ((i / 4) * 70), 46 + ((i % 4) * 70));
                } else {
                    secondPictures[i].Location = new Point(360 + (((i - 16) / 3) * 70), 46 + (((i - 16) % 3) * 70));
                }
                secondPage.AddWidget(secondLabels[i]);
                secondPage.AddWidget(secondPictures[i]);
            }
            // As on the General page, the captions below cover indices 0 to 21 exactly once.
            secondLabels[15].Text = "New Character";
            secondLabels[0].Text = "Num 0";
            secondLabels[4].Text = "Num 4";
            secondLabels[8].Text = "Num 8";
            secondLabels[1].Text = "Num 1";
            secondLabels[5].Text = "Num 5";
            secondLabels[9].Text = "Num 9";
            secondLabels[2].Text = "Num 2";
            secondLabels[6].Text = "Num 6";
            secondLabels[10].Text = "Num .";
            secondLabels[16].Text = "Move Up";
            secondLabels[19].Text = "$";
            secondLabels[17].Text = "Move Left";
            secondLabels[20].Text = "Page Up";
            secondLabels[18].Text = "Move Right";
            secondLabels[21].Text = "Page Down";
            secondLabels[12].Text = "Pick Up";
            secondLabels[13].Text = "Move Down";
            secondLabels[14].Text = "Ctrl";
            secondLabels[3].Text = "Num 3";
            secondLabels[7].Text = "Num 7";
            secondLabels[11].Text = "Num Enter";

            secondOkButton = new Button("btnHotbarApply");
            secondOkButton.Location = new Point(520, 280);
            secondOkButton.Font = FontLoader.LoadFont( "Vera.ttf", 10 );
            secondOkButton.Size = new Size(64, 16);
            secondOkButton.Text = "Default";
            // The "Default" button hands its click to ReturnFromThirdTilePalette.
            secondOkButton.Click += new System.EventHandler<SdlDotNet.Widgets.MouseButtonEventArgs>(this.ReturnFromThirdTilePalette);

            secondPage.AddWidget(secondTitle);
            // Holds a separate 2x22 block, so values for the Hotbar page do not share storage with
            // firstValues.
            secondValues = new int[2, 22];
            secondPage.AddWidget(secondOkButton);
            rootPanel.AddWidget(secondPage);
            secondBuilt = true;
        }
    }
}
