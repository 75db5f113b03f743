/*
 * Builds on demand the widgets of a 600 by 400 screen. A white root panel holds a header of
 * labels, two number inputs and four buttons, and a light gray sub-panel holds a three-column grid
 * of eleven buttons. BuildMainPanel creates rootPanel and attaches it to the screen through
 * base.AddWidget. BuildButtonPanel then nests buttonPanel inside that same rootPanel, so it must
 * run after BuildMainPanel has created it. Each method is guarded by its own built flag, so each
 * handler is subscribed once per created widget, and both panels start hidden.
 */
using System;

internal sealed partial class MapEditorForm : BaseScreen
{
    /// <summary>
    /// Builds the header controls once and adds them to the screen inside one root panel. The mainPanelBuilt
    /// flag is set only after base.AddWidget succeeds, so repeated calls add nothing. If
    /// construction throws partway, the flag stays false and the next call rebuilds from scratch.
    /// </summary>
    private void BuildMainPanel()
    {
        if (!mainPanelBuilt)
        {
            // The root panel is the only widget handed to the screen itself; every other control
            // in these methods reaches the screen through it.
            rootPanel = new SdlDotNet.Widgets.Panel("PANELAMA");
            rootPanel.Size = new System.Drawing.Size(600, 400);
            rootPanel.Location = new System.Drawing.Point(0, 0);
            rootPanel.BackColor = System.Drawing.Color.White;
            // Created hidden, and nothing in these two methods sets Visible to true.
            rootPanel.Visible = false;

            #region Label titleLabel

            // Labels here are AutoSize, so their width follows their text; only the buttons and
            // number inputs get fixed sizes.
            titleLabel = new SdlDotNet.Widgets.Label("lkmuotnese");
            // Labels use the font from string-table entry 1220769851, while buttons and inputs use
            // entry 1220747331, both at size 10 in the header.
            titleLabel.Font = FontLoader.LoadFont(StringTable.GetString(1220769851), 10);
            titleLabel.Text = "Minta betöltése / mentése a Flash memóriába";
            titleLabel.AutoSize = true;
            // The title starts at x 100, which clears headerButton: that button spans x 10 to 74
            // (10 + 64) on the same top row.
            titleLabel.Location = new System.Drawing.Point(100, 4);

            #endregion

            #region Button headerButton

            headerButton = new SdlDotNet.Widgets.Button("OKBUTTON");
            headerButton.Font = FontLoader.LoadFont(StringTable.GetString(1220747331), 10);
            headerButton.Size = new System.Drawing.Size(64, 16);
            headerButton.Location = new System.Drawing.Point(10, 0);
            headerButton.Text = "OK";
            // This subscription sits inside the flag guard, so a second call to BuildMainPanel
            // cannot attach OnHeaderButtonClick to this button again.
            headerButton.Click += new EventHandler<SdlDotNet.Widgets.MouseButtonEventArgs>(OnHeaderButtonClick);

            #endregion

            #region Label firstLabel

            firstLabel = new SdlDotNet.Widgets.Label("LIBELLLC");

            firstLabel.Font = FontLoader.LoadFont(StringTable.GetString(1220769851), 10);
            firstLabel.Text = "Szerv pin kód:";
            firstLabel.AutoSize = true;
            // Second header row, left to right: firstLabel at x 10, firstCountInput at x 80,
            // secondLabel at x 160 where the first input ends (80 + 80), and secondCountInput from
            // x 220 to 300.
            firstLabel.Location = new System.Drawing.Point(10, 24);

            #endregion

            #region Label secondLabel

            secondLabel = new SdlDotNet.Widgets.Label("LIBALASSS");
            secondLabel.Font = FontLoader.LoadFont(StringTable.GetString(1220769851), 10);
            secondLabel.Text = "Azonosító:";
            secondLabel.AutoSize = true;
            secondLabel.Location = new System.Drawing.Point(160, 24);

            #endregion

            #region NumericUpDown firstCountInput

            firstCountInput = new SdlDotNet.Widgets.NumericUpDown("NUMERIGUPDOWN");
            // Both inputs accept 1 up to int.MaxValue, so zero and negative values are outside
            // their range.
            firstCountInput.Minimum = 1;
            firstCountInput.Maximum = int.MaxValue;
            firstCountInput.Size = new System.Drawing.Size(80, 20);
            firstCountInput.Location = new System.Drawing.Point(80, 24);
            firstCountInput.Font = FontLoader.LoadFont(StringTable.GetString(1220747331), 10);
            // A change in this input runs ResetTextLabelsDefault, while a change in
            // secondCountInput runs SetTextLabelsFirstState, so the two inputs trigger different
            // handlers.
            firstCountInput.ValueChanged += new EventHandler<SdlDotNet.Widgets.ValueChangedEventArgs>(ResetTextLabelsDefault);

            #endregion

            #region NumericUpDown secondCountInput

            secondCountInput = new SdlDotNet.Widgets.NumericUpDown("AZONOSITOSUD");
            secondCountInput.Minimum = 1;
            secondCountInput.Maximum = int.MaxValue;
            secondCountInput.Size = new System.Drawing.Size(80, 20);
            secondCountInput.Location = new System.Drawing.Point(220, 24);
            secondCountInput.Font = FontLoader.LoadFont(StringTable.GetString(1220747331), 10);
            secondCountInput.ValueChanged += new EventHandler<SdlDotNet.Widgets.ValueChangedEventArgs>(SetTextLabelsFirstState);

            #endregion

            #region Button confirmButton

            confirmButton = new SdlDotNet.Widgets.Button("GOMMPUMPAM");
            confirmButton.Font = FontLoader.LoadFont(StringTable.GetString(1220747331), 10);
            confirmButton.Size = new System.Drawing.Size(80, 24);
            // The three action buttons share y 52 with 10 px gaps: confirm spans x 10 to 90,
            // cancel 100 to 250 and reset 260 to 410. Their bottom edge at y 76 (52 + 24) stays
            // above buttonPanel's top at y 80.
            confirmButton.Location = new System.Drawing.Point(10, 52);
            confirmButton.Text = "Mentés";
            confirmButton.Click += new EventHandler<SdlDotNet.Widgets.MouseButtonEventArgs>(OnConfirmButtonClick);

            #endregion

            #region Button cancelButton

            cancelButton = new SdlDotNet.Widgets.Button("DAHJDFJHSS");
            cancelButton.Font = FontLoader.LoadFont(StringTable.GetString(1220747331), 10);
            cancelButton.Size = new System.Drawing.Size(150, 24);
            cancelButton.Location = new System.Drawing.Point(100, 52);
            cancelButton.Text = "Minta betöltés";
            cancelButton.Click += new EventHandler<SdlDotNet.Widgets.MouseButtonEventArgs>(OnCancelButtonClick);

            #endregion

            #region Button resetButton

            resetButton = new SdlDotNet.Widgets.Button("BUTTTUBBSAV");
            resetButton.Font = FontLoader.LoadFont(StringTable.GetString(1220747331), 10);
            resetButton.Size = new System.Drawing.Size(150, 24);
            resetButton.Location = new System.Drawing.Point(260, 52);
            resetButton.Text = "Mintafájl készítése";
            resetButton.Click += new EventHandler<SdlDotNet.Widgets.MouseButtonEventArgs>(OnResetButtonClick);

            #endregion

            #region Label hintLabel

            hintLabel = new SdlDotNet.Widgets.Label("LIBELLLE");
            hintLabel.Font = FontLoader.LoadFont(StringTable.GetString(1220769851), 10);
            hintLabel.Text = "A cellagazda azonosítója a belépési ponttól:";
            hintLabel.AutoSize = true;
            // hintLabel starts at x 420, 10 px right of resetButton's right edge at 410, and sits
            // 8 px lower than the buttons at y 60.
            hintLabel.Location = new System.Drawing.Point(420, 60);

            #endregion

            #region Add to panel rootPanel

            // Widgets are added only after every one is fully configured, so the panel never
            // receives a half-set-up control.
            rootPanel.AddWidget(titleLabel);
            rootPanel.AddWidget(headerButton);
            rootPanel.AddWidget(firstLabel);
            rootPanel.AddWidget(secondLabel);
            rootPanel.AddWidget(firstCountInput);
            rootPanel.AddWidget(secondCountInput);
            rootPanel.AddWidget(confirmButton);
            rootPanel.AddWidget(cancelButton);
            rootPanel.AddWidget(resetButton);
            rootPanel.AddWidget(hintLabel);

            #endregion

            base.AddWidget(rootPanel);
            mainPanelBuilt = true;
        }
    }

    /// <summary>
    /// Needs rootPanel from a completed BuildMainPanel call, because this method only adds to
    /// rootPanel and never creates it.
    /// </summary>
    private void BuildButtonPanel()
    {
        // As with mainPanelBuilt, the flag is set last, so a failed build is retried on the next call.
        if (!buttonPanelBuilt)
        {

            buttonPanel = new SdlDotNet.Widgets.Panel("PPRO");
            // Width 600, top 80 and height 320 make buttonPanel fill rootPanel from just below the
            // header down to its 400 px bottom edge (80 + 320).
            buttonPanel.Size = new System.Drawing.Size(600, 320);
            buttonPanel.Location = new System.Drawing.Point(0, 80);
            buttonPanel.BackColor = System.Drawing.Color.LightGray;
            // Hidden like rootPanel; neither method makes it visible.
            buttonPanel.Visible = false;

            #region Button choiceButton1

            choiceButton1 = new SdlDotNet.Widgets.Button("BUT01");
            // All eleven grid buttons follow one rule. Columns sit at x 10, 200 and 390, and rows
            // are every 40 px from y 10 (a 32 px button plus an 8 px gap), filled left to right.
            // Button 11 therefore lands in row 4, column 2, at (200, 130), with its bottom at 162.
            choiceButton1.Location = new System.Drawing.Point(10, 10);
            // Grid buttons use size 18 of the button font, larger than the header's size 10,
            // inside fixed 100 by 32 boxes.
            choiceButton1.Font = FontLoader.LoadFont(StringTable.GetString(1220747331), 18);
            choiceButton1.Size = new System.Drawing.Size(100, 32);
            choiceButton1.Text = "Alapjelek";
            // Each grid button is wired to its own page handler, ShowPageOne through
            // ShowPageEleven, in the same order as the button numbers.
            choiceButton1.Click += new EventHandler<SdlDotNet.Widgets.MouseButtonEventArgs>(ShowPageOne);

            #endregion

            #region Button choiceButton2

            choiceButton2 = new SdlDotNet.Widgets.Button("BUT02");
            choiceButton2.Location = new System.Drawing.Point(200, 10);
            choiceButton2.Font = FontLoader.LoadFont(StringTable.GetString(1220747331), 18);
            choiceButton2.Size = new System.Drawing.Size(100, 32);
            choiceButton2.Text = "B lovak";
            choiceButton2.Click += new EventHandler<SdlDotNet.Widgets.MouseButtonEventArgs>(ShowPageTwo);

            #endregion

            #region Button choiceButton3

            choiceButton3 = new SdlDotNet.Widgets.Button("BUT03");
            choiceButton3.Location = new System.Drawing.Point(390, 10);
            choiceButton3.Font = FontLoader.LoadFont(StringTable.GetString(1220747331), 18);
            choiceButton3.Size = new System.Drawing.Size(100, 32);
            choiceButton3.Text = "4 pixelbogyó";
            choiceButton3.Click += new EventHandler<SdlDotNet.Widgets.MouseButtonEventArgs>(ShowPageThree);

            #endregion

            #region Button choiceButton4

            choiceButton4 = new SdlDotNet.Widgets.Button("BUT04");
            choiceButton4.Location = new System.Drawing.Point(10, 50);
            choiceButton4.Font = FontLoader.LoadFont(StringTable.GetString(1220747331), 18);
            choiceButton4.Size = new System.Drawing.Size(100, 32);
            choiceButton4.Text = "Villogás";
            choiceButton4.Click += new EventHandler<SdlDotNet.Widgets.MouseButtonEventArgs>(ShowPageFour);

            #endregion

            #region Button choiceButton5

            choiceButton5 = new SdlDotNet.Widgets.Button("BUT05");
            choiceButton5.Location = new System.Drawing.Point(200, 50);
            choiceButton5.Font = FontLoader.LoadFont(StringTable.GetString(1220747331), 18);
            choiceButton5.Size = new System.Drawing.Size(100, 32);
            choiceButton5.Text = "C megoldás";
            choiceButton5.Click += new EventHandler<SdlDotNet.Widgets.MouseButtonEventArgs>(ShowPageFive);

            #endregion

            #region Button choiceButton6

            choiceButton6 = new SdlDotNet.Widgets.Button("BUT06");
            choiceButton6.Location = new System.Drawing.Point(390, 50);
            choiceButton6.Font = FontLoader.LoadFont(StringTable.GetString(1220747331), 18);
            choiceButton6.Size = new System.Drawing.Size(100, 32);
            choiceButton6.Text = "H cellák";
            choiceButton6.Click += new EventHandler<SdlDotNet.Widgets.MouseButtonEventArgs>(ShowPageSix);

            #endregion

            #region Button choiceButton7

            choiceButton7 = new SdlDotNet.Widgets.Button("BUT07");
            choiceButton7.Location = new System.Drawing.Point(10, 90);
            choiceButton7.Font = FontLoader.LoadFont(StringTable.GetString(1220747331), 18);
            choiceButton7.Size = new System.Drawing.Size(100, 32);
            choiceButton7.Text = "Szkenneres";
            choiceButton7.Click += new EventHandler<SdlDotNet.Widgets.MouseButtonEventArgs>(ShowPageSeven);

            #endregion

            #region Button choiceButton8

            choiceButton8 = new SdlDotNet.Widgets.Button("BUT08");
            choiceButton8.Location = new System.Drawing.Point(200, 90);
            choiceButton8.Font = FontLoader.LoadFont(StringTable.GetString(1220747331), 18);
            choiceButton8.Size = new System.Drawing.Size(100, 32);
            choiceButton8.Text = "Whigthy";
            choiceButton8.Click += new EventHandler<SdlDotNet.Widgets.MouseButtonEventArgs>(ShowPageEight);

            #endregion

            #region Button choiceButton9

            choiceButton9 = new SdlDotNet.Widgets.Button("BUT09");
            choiceButton9.Location = new System.Drawing.Point(390, 90);
            choiceButton9.Font = FontLoader.LoadFont(StringTable.GetString(1220747331), 18);
            choiceButton9.Size = new System.Drawing.Size(100, 32);
            choiceButton9.Text = "Mozgó cellák";
            choiceButton9.Click += new EventHandler<SdlDotNet.Widgets.MouseButtonEventArgs>(ShowPageNine);

            #endregion

            #region Button choiceButton10

            choiceButton10 = new SdlDotNet.Widgets.Button("BUT10");
            choiceButton10.Location = new System.Drawing.Point(10, 130);
            choiceButton10.Font = FontLoader.LoadFont(StringTable.GetString(1220747331), 18);
            choiceButton10.Size = new System.Drawing.Size(100, 32);
            choiceButton10.Text = "Figyelmenabuozonott";
            choiceButton10.Click += new EventHandler<SdlDotNet.Widgets.MouseButtonEventArgs>(ShowPageTen);

            #endregion

            #region Button choiceButton11

            choiceButton11 = new SdlDotNet.Widgets.Button("BIT11");
            choiceButton11.Location = new System.Drawing.Point(200, 130);
            choiceButton11.Font = FontLoader.LoadFont(StringTable.GetString(1220747331), 18);
            choiceButton11.Size = new System.Drawing.Size(100, 32);
            choiceButton11.Text = "Futóoo";
            choiceButton11.Click += new EventHandler<SdlDotNet.Widgets.MouseButtonEventArgs>(ShowPageEleven);

            #endregion

            #region Add to panel buttonPanel

            // Adding in number order keeps buttonPanel's widget list in grid order, row by row.
            buttonPanel.AddWidget(choiceButton1);
            buttonPanel.AddWidget(choiceButton2);
            buttonPanel.AddWidget(choiceButton3);
            buttonPanel.AddWidget(choiceButton4);
            buttonPanel.AddWidget(choiceButton5);
            buttonPanel.AddWidget(choiceButton6);
            buttonPanel.AddWidget(choiceButton7);
            buttonPanel.AddWidget(choiceButton8);
            buttonPanel.AddWidget(choiceButton9);
            buttonPanel.AddWidget(choiceButton10);
            buttonPanel.AddWidget(choiceButton11);

            #endregion

            #region Add to panel rootPanel

            // buttonPanel is nested in rootPanel rather than added to the screen, so it appears
            // only through rootPanel.
            rootPanel.AddWidget(buttonPanel);

            #endregion

            buttonPanelBuilt = true;
        }
    }
}
