/*
 * Lets the user pick one of three save slots and then start, save to or load that slot. The three
 * buttons act as one radio group: each button's click handler selects that button and clears the
 * other two, and the first button starts selected. The labels under them read which button is
 * selected and map it to slot 1, 2 or 3. The load and save paths also compare the button's text
 * with the string SetButtonText writes for an empty name. The back label closes the window, ends
 * and resets the session, and shows the main menu.
 */
using System;
using System.Drawing;
using SdlDotNet.Widgets;

using PMU.Core;
using Client.Logic;
using Client.Logic.Enums;

/// <summary>
/// the play(new/load) & edit game window
/// </summary>
internal sealed class ProfileSelectWindow : BaseScreen
{
    /// <summary>
    /// Public, so code outside the class can change Selected and Text, which the label handlers
    /// read.
    /// </summary>
    public Button FirstButton;
    public Button SecondButton;
    public Button ThirdButton;
    Label confirmLabel = null;
    Label loadLabel = null;
    Label backLabel = null;
    Label startLabel = null;

    public ProfileSelectWindow() : base(StringTable.GetString(1220747144))
    {
        this.Windowed = true;
        this.ShowInWindowSwitcher = false;
        this.TitleBar.Text = StringTable.GetString(1220804257);
        this.TitleBar.CloseButton.Visible = false;

        this.BackgroundImage = ThemeManager.GetImage(StringTable.GetString(1220804277));
        // The window takes the background image's size, and the next line centres it on the screen
        // using that size, so these two lines must stay in this order.
        this.Size = this.BackgroundImage.Size;
        this.Location = SdlDotNet.Widgets.DrawingSupport.GetCenter(SdlDotNet.Graphics.Video.Screen.Size, this.Size);

        FirstButton = new Button(StringTable.GetString(1220804316));
        FirstButton.Font = FontLoader.LoadFont(StringTable.GetString(1220747320), 32);
        // The three buttons are 41 high and placed 41 apart at y 104, 145 and 186, so they stack
        // with no gap.
        FirstButton.Location = new Point(16, 104);
        FirstButton.Size = new Size(359, 41);
        FirstButton.BackColor = Color.SteelBlue;
        FirstButton.HighlightColor = Color.SkyBlue;
        FirstButton.BorderStyle = BorderStyle.None;
        FirstButton.Text = StringTable.GetString(1220804307);
        // Starting with the first button selected means a label click finds a slot selected even
        // before any button is clicked.
        FirstButton.Selected = true;
        FirstButton.Click += new EventHandler<MouseButtonEventArgs>(WindowNewOrLoadGame_Click_New);

        SecondButton = new Button(StringTable.GetString(1220804349));
        SecondButton.Font = FontLoader.LoadFont(StringTable.GetString(1220747320), 32);
        SecondButton.Location = new Point(16, 145);
        SecondButton.Size = new Size(359, 41);
        SecondButton.BackColor = Color.SteelBlue;
        SecondButton.HighlightColor = Color.SkyBlue;
        SecondButton.BorderStyle = BorderStyle.None;
        SecondButton.Text = StringTable.GetString(1220804108);
        SecondButton.Click += new EventHandler<MouseButtonEventArgs>(WindowNewOrLoadGame_Click_Edit);

        ThirdButton = new Button(StringTable.GetString(1220804126));
        ThirdButton.Font = FontLoader.LoadFont(StringTable.GetString(1220747320), 32);
        ThirdButton.Location = new Point(16, 186);
        ThirdButton.Size = new Size(359, 41);
        ThirdButton.BackColor = Color.SteelBlue;
        ThirdButton.HighlightColor = Color.SkyBlue;
        ThirdButton.BorderStyle = BorderStyle.None;
        ThirdButton.Text = StringTable.GetString(1220804141);
        ThirdButton.Click += new EventHandler<MouseButtonEventArgs>(WindowNewOrLoadGame_Click_LoadOver);

        // The start, confirm and load labels share y 225 at x 26, 158 and 286, and each one's
        // handler acts on whichever button is selected at the moment of the click.
        startLabel = new Label(StringTable.GetString(1220804159));
        startLabel.Font = FontLoader.LoadFont(StringTable.GetString(1220747320), 16);
        startLabel.Location = new Point(26, 225);
        startLabel.AutoSize = true;
        startLabel.ForeColor = Color.Black;
        startLabel.Text = StringTable.GetString(1220804165);
        startLabel.Click += new EventHandler<MouseButtonEventArgs>(WindowNewOrLoadGame_Click_Intro);

        confirmLabel = new Label(StringTable.GetString(1220804177));
        confirmLabel.Font = FontLoader.LoadFont(StringTable.GetString(1220747320), 16);
        confirmLabel.Location = new Point(158, 225);
        confirmLabel.AutoSize = true;
        confirmLabel.ForeColor = Color.Black;
        confirmLabel.Text = StringTable.GetString(1220804218);
        confirmLabel.Click += new EventHandler<MouseButtonEventArgs>(WindowNewOrLoadGame_Click_Done);

        loadLabel = new Label(StringTable.GetString(1220804481));
        loadLabel.Font = FontLoader.LoadFont(StringTable.GetString(1220747320), 16);
        loadLabel.Location = new Point(286, 225);
        loadLabel.AutoSize = true;
        loadLabel.ForeColor = Color.Black;
        loadLabel.Text = StringTable.GetString(1220802998);
        loadLabel.Click += new EventHandler<MouseButtonEventArgs>(WindowNewOrLoadGame_Click_Load);

        backLabel = new Label(StringTable.GetString(1220804527));
        backLabel.Font = FontLoader.LoadFont(StringTable.GetString(1220747320), 16);
        backLabel.Location = new Point(140, 345);
        backLabel.AutoSize = true;
        backLabel.ForeColor = Color.Black;
        backLabel.Text = StringTable.GetString(1220797654);
        backLabel.Click += new EventHandler<MouseButtonEventArgs>(Window_Close);

        this.AddWidget(FirstButton);
        this.AddWidget(SecondButton);
        this.AddWidget(ThirdButton);

        this.AddWidget(startLabel);
        this.AddWidget(confirmLabel);
        this.AddWidget(loadLabel);
        this.AddWidget(backLabel);

    }

    public void SetButtonText(Button button, string fullFileName)
    {
        // A null or empty name writes a fixed string instead; WindowNewOrLoadGame_Click_Load and
        // WindowNewOrLoadGame_Click_Done test for that exact string to decide what to do with the
        // slot.
        if (!string.IsNullOrEmpty(fullFileName))
        {
            button.Text = fullFileName;
            return;
        }
        button.Text = StringTable.GetString(1220804532);
    }

    #region events

    /// <summary>
    /// Each of the three button handlers clears the other two buttons and selects its own, so
    /// exactly one button is selected after any of them runs.
    /// </summary>
    private void WindowNewOrLoadGame_Click_New(object o, MouseButtonEventArgs e)
    {
        ThirdButton.Selected = false;
        SecondButton.Selected = false;
        FirstButton.Selected = true;
    }

    private void WindowNewOrLoadGame_Click_Edit(object o, MouseButtonEventArgs e)
    {
        ThirdButton.Selected = false;
        SecondButton.Selected = true;
        FirstButton.Selected = false;
    }

    private void WindowNewOrLoadGame_Click_LoadOver(object o, MouseButtonEventArgs e)
    {
        ThirdButton.Selected = true;
        SecondButton.Selected = false;
        FirstButton.Selected = false;
    }

    private void Window_Close(object o, MouseButtonEventArgs e)
    {
        // This ignores the selected slot: the window closes, the session is ended and then reset,
        // and the main menu is shown last.
        this.Close();
        Session.End();
        Session.Reset();
        ScreenHost.ShowMainMenu();
    }

    /// <summary>
    /// The chosen slot goes to ServerConnection.SetGameType as 1, 2 or 3. If no button is selected, started
    /// stays false, nothing starts and the window stays open.
    /// </summary>
    private void WindowNewOrLoadGame_Click_Intro(object o, MouseButtonEventArgs e)
    {
        bool started = false;
        if (FirstButton.Selected)
        {
            ScreenHost.StartSession(new SessionInfo());
            ServerConnection.SetGameType(1);
            started = true;
        }
        else if (SecondButton.Selected)
        {
            ScreenHost.StartSession(new SessionInfo());
            ServerConnection.SetGameType(2);
            started = true;
        }
        else if (ThirdButton.Selected)
        {
            ScreenHost.StartSession(new SessionInfo());
            ServerConnection.SetGameType(3);
            started = true;
        }
        if (started)
        {
            this.Close();
            // The Logger is added and then looked up by title through FindWindow, and the cast
            // expects the window found under that title to be a Logger.
            WindowManager.AddWindow(new Logger());
            ((Logger)WindowManager.FindWindow(StringTable.GetString(1220747912))).Write(StringTable.GetString(1220804569));
        }
    }

    private void WindowNewOrLoadGame_Click_Load(object o, MouseButtonEventArgs e)
    {
        // -1 means nothing is loaded; it stays -1 when no button is selected, or when the selected
        // button's text differs from the empty-name string, in which case a message box is shown
        // instead.
        int dataIndex = -1;
        if (FirstButton.Selected)
        {
            // A slot goes ahead only when its text equals the string SetButtonText writes for a
            // null or empty name; for example, the second button selected with that text gives
            // dataIndex 2.
            if (FirstButton.Text == StringTable.GetString(1220804532))
            {
                dataIndex = 1;
            }
            else
            {
                MessageBox.Show(StringTable.GetString(1220804581), StringTable.GetString(1220768306));
            }
        }
        else if (SecondButton.Selected)
        {
            if (SecondButton.Text == StringTable.GetString(1220804532))
            {
                dataIndex = 2;
            }
            else
            {
                MessageBox.Show(StringTable.GetString(1220804581), StringTable.GetString(1220768306));
            }
        }
        else if (ThirdButton.Selected)
        {
            if (ThirdButton.Text == StringTable.GetString(1220804532))
            {
                dataIndex = 3;
            }
            else
            {
                MessageBox.Show(StringTable.GetString(1220804581), StringTable.GetString(1220768306));
            }
        }
        
        if (dataIndex != -1)
        {
            // The BattleWindow gets the 1-based slot number and is added before this window
            // closes.
            WindowManager.AddWindow(new BattleWindow(dataIndex));
            this.Close();
        }
    }

    private void WindowNewOrLoadGame_Click_Done(object o, MouseButtonEventArgs e)
    {
        // Any answer other than Yes leaves the method with nothing saved and the window open.
        if (MessageBox.Show(StringTable.GetString(1220804374), StringTable.GetString(1220804444), MessageBoxButtons.YesNo) == DialogResult.Yes)
        {
            // decide the data which will play
            int dataIndex = -1;
            if (FirstButton.Selected)
            {
                dataIndex = 1;
            }
            else if (SecondButton.Selected)
            {
                dataIndex = 2;
            }
            else if (ThirdButton.Selected)
            {
                dataIndex = 3;
            }

            // is valid
            switch (dataIndex)
            {
                case 1:
                    // Here a slot whose text is the empty-name string is rejected with a message
                    // and dataIndex set back to -1, and any other text goes on to be saved; with
                    // no button selected, dataIndex is already -1 and no case matches.
                    if (FirstButton.Text == StringTable.GetString(1220804532))
                    {
                        dataIndex = -1;
                        MessageBox.Show(StringTable.GetString(1220804452), StringTable.GetString(1220803742));
                    }
                    break;
                case 2:
                    if (SecondButton.Text == StringTable.GetString(1220804532))
                    {
                        dataIndex = -1;
                        MessageBox.Show(StringTable.GetString(1220804452), StringTable.GetString(1220803742));
                    }
                    break;
                case 3:
                    if (ThirdButton.Text == StringTable.GetString(1220804532))
                    {
                        dataIndex = -1;
                        MessageBox.Show(StringTable.GetString(1220804452), StringTable.GetString(1220803742));
                    }
                    break;
            }

            // The window closes and the Logger message is written before ServerConnection.SaveGame runs
            // with the 1-based slot.
            if (dataIndex != -1)
            {
                this.Close();
                WindowManager.AddWindow(new Logger());
                ((Logger)WindowManager.FindWindow(StringTable.GetString(1220747912))).Write(StringTable.GetString(1220803746));
                ServerConnection.SaveGame(dataIndex);
            }
        }
    }

    #endregion
}
