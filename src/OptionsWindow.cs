/*
 * Shows a fixed-size window of clickable labels that edit options held in OptionStore. The
 * constructor builds the labels, then copies each stored option into the PreferenceBools array or
 * the MaxPlayers counter and writes that option's label text. Clicks go through small handlers
 * into ApplyOption, which flips a flag, steps the counter, or, for the OK label, writes every
 * value back to OptionStore and closes. Nothing reaches OptionStore before that OK step, so until
 * then edits live only in this window's fields.
 */
using System;
using System.Drawing;
using System.Text;

using SdlDotNet.Widgets;

using PMU.Core;

/// <summary>
/// Window to configure options
/// </summary>
internal sealed class OptionsWindow : BaseScreen
{
    /// <summary>
    /// Labels act both as fixed text and as buttons: those given a HoverColor and a Click handler
    /// act as toggles or steps, and the rest only show text.
    /// </summary>
    SdlDotNet.Widgets.Label Label1, Label2, Label3, Label4, Label5;
    SdlDotNet.Widgets.Label Label6, Label7, Label8, Label9, Label10;
    SdlDotNet.Widgets.Label Label11, Label12, Label13, Label14, Label15;
    SdlDotNet.Widgets.Label Label16, Label17, Label18;
    // Control Buttons
    SdlDotNet.Widgets.Label OKButton;
    /// <summary>
    /// Flags for option indices 0 to 11, filled from OptionStore by LoadOptionState and flipped by
    /// ApplyOption; slot 3 is never read or written, because that option is held in MaxPlayers.
    /// </summary>
    bool[] PreferenceBools;
    /// <summary>
    /// Counter for option 3, shown by Label5 and saved through SetMaxConnections; the plus and
    /// minus steps keep a value that starts in 0 to 10 within that range, wrapping at both ends.
    /// </summary>
    int MaxPlayers;
    /// <summary>
    /// Wrap helper for the counter: it records that the counter already sits at 0, so the next
    /// minus click jumps to 10. It is never saved and starts at 0 each time the window is built.
    /// </summary>
    int MaxPlayersBoost;

    /// <summary>
    /// Window to configure options
    /// </summary>
    public OptionsWindow()
        : base(StringTable.GetString(1220802886))
    {
        Windowed = true;
        ShowInWindowSwitcher = false;
        // Title Bar Settings
        TitleBar.Text = StringTable.GetString(1220750949);
        // With the title bar close button hidden, the OK label is the only widget in this window
        // whose handler calls Close.
        TitleBar.CloseButton.Visible = false;
        // Settings
        Size = new Size(600, 280);
        // Centering reads Size, so it must follow the Size assignment above.
        Location = DrawingSupport.GetCenter(SdlDotNet.Graphics.Video.Screen.Size, Size);
        // The size 32 labels at x 0 (Label1, Label8, Label12, Label15) have no click handler; the
        // size 24 labels to their right carry the options of that row.
        Label1 = new SdlDotNet.Widgets.Label(StringTable.GetString(1220739112));
        Label1.Location = new Point(0, 0);
        Label1.AutoSize = true;
        Label1.Font = FontLoader.LoadFont(StringTable.GetString(1220747320), 32);
        Label1.Text = StringTable.GetString(1220802903);
        Label2 = new SdlDotNet.Widgets.Label(StringTable.GetString(1220739142));
        Label2.Location = new Point(130, 8);
        Label2.AutoSize = true;
        Label2.Font = FontLoader.LoadFont(StringTable.GetString(1220747320), 24);
        // This text and the other option label texts set here are replaced by RefreshOptionLabel
        // when the loop at the end of the constructor runs.
        Label2.Text = StringTable.GetString(1220752534);
        Label2.HoverColor = System.Drawing.Color.Red;
        Label2.Click += new EventHandler<MouseButtonEventArgs>(SPortChange);
        Label3 = new SdlDotNet.Widgets.Label(StringTable.GetString(1220739182));
        Label3.Location = new Point(250, 8);
        Label3.AutoSize = true;
        Label3.Font = FontLoader.LoadFont(StringTable.GetString(1220747320), 24);
        Label3.Text = StringTable.GetString(1220739184);
        Label3.HoverColor = System.Drawing.Color.Red;
        Label3.Click += new EventHandler<MouseButtonEventArgs>(SNameChange);
        Label4 = new SdlDotNet.Widgets.Label(StringTable.GetString(1220739463));
        Label4.Location = new Point(400, 8);
        Label4.AutoSize = true;
        Label4.Font = FontLoader.LoadFont(StringTable.GetString(1220747320), 24);
        Label4.Text = StringTable.GetString(1220739497);
        Label4.HoverColor = System.Drawing.Color.Red;
        Label4.Click += new EventHandler<MouseButtonEventArgs>(SPassChange);
        // Label5 has no handler; it only shows the counter, and its text is rewritten through
        // RefreshOptionLabel(3).
        Label5 = new SdlDotNet.Widgets.Label(StringTable.GetString(1220739513));
        Label5.Location = new Point(130, 32);
        Label5.AutoSize = true;
        Label5.Font = FontLoader.LoadFont(StringTable.GetString(1220747320), 24);
        Label5.Text = StringTable.GetString(1220739546);
        Label6 = new SdlDotNet.Widgets.Label(StringTable.GetString(1220802914));
        Label6.Location = new Point(100, 32);
        Label6.AutoSize = true;
        Label6.Font = FontLoader.LoadFont(StringTable.GetString(1220747320), 24);
        Label6.Text = StringTable.GetString(1220741762);
        Label6.HoverColor = System.Drawing.Color.Red;
        // Label6 is the minus step (index 13) and Label7 below is the plus step (index 3); both
        // act on MaxPlayers, not on a flag.
        Label6.Click += new EventHandler<MouseButtonEventArgs>(SMaxChangeMinus);
        Label7 = new SdlDotNet.Widgets.Label(StringTable.GetString(1220802928));
        Label7.Location = new Point(300, 32);
        Label7.AutoSize = true;
        Label7.Font = FontLoader.LoadFont(StringTable.GetString(1220747320), 24);
        Label7.Text = StringTable.GetString(1220741798);
        Label7.HoverColor = System.Drawing.Color.Red;
        Label7.Click += new EventHandler<MouseButtonEventArgs>(SMaxChangePlus);
        Label8 = new SdlDotNet.Widgets.Label(StringTable.GetString(1220739554));
        Label8.Location = new Point(0, 56);
        Label8.AutoSize = true;
        Label8.Font = FontLoader.LoadFont(StringTable.GetString(1220747320), 32);
        Label8.Text = StringTable.GetString(1220804231);
        Label9 = new SdlDotNet.Widgets.Label(StringTable.GetString(1220739330));
        Label9.Location = new Point(130, 64);
        Label9.AutoSize = true;
        Label9.Font = FontLoader.LoadFont(StringTable.GetString(1220747320), 24);
        Label9.Text = StringTable.GetString(1220752534);
        Label9.HoverColor = System.Drawing.Color.Red;
        Label9.Click += new EventHandler<MouseButtonEventArgs>(SFlipChange);
        Label10 = new SdlDotNet.Widgets.Label(StringTable.GetString(1220739375));
        Label10.Location = new Point(250, 64);
        Label10.AutoSize = true;
        Label10.Font = FontLoader.LoadFont(StringTable.GetString(1220747320), 24);
        Label10.Text = StringTable.GetString(1220739184);
        Label10.HoverColor = System.Drawing.Color.Red;
        Label10.Click += new EventHandler<MouseButtonEventArgs>(STimeOutChange);
        Label11 = new SdlDotNet.Widgets.Label(StringTable.GetString(1220739382));
        Label11.Location = new Point(400, 64);
        Label11.AutoSize = true;
        Label11.Font = FontLoader.LoadFont(StringTable.GetString(1220747320), 24);
        Label11.Text = StringTable.GetString(1220739497);
        Label11.HoverColor = System.Drawing.Color.Red;
        Label11.Click += new EventHandler<MouseButtonEventArgs>(SSpeedChange);
        Label12 = new SdlDotNet.Widgets.Label(StringTable.GetString(1220739421));
        Label12.Location = new Point(0, 88);
        Label12.AutoSize = true;
        Label12.Font = FontLoader.LoadFont(StringTable.GetString(1220747320), 32);
        Label12.Text = StringTable.GetString(1220804247);
        Label13 = new SdlDotNet.Widgets.Label(StringTable.GetString(1220739449));
        Label13.Location = new Point(130, 96);
        Label13.AutoSize = true;
        Label13.Font = FontLoader.LoadFont(StringTable.GetString(1220747320), 24);
        Label13.Text = StringTable.GetString(1220740737);
        Label13.HoverColor = System.Drawing.Color.Red;
        Label13.Click += new EventHandler<MouseButtonEventArgs>(SViewChange);
        Label14 = new SdlDotNet.Widgets.Label(StringTable.GetString(1220740759));
        Label14.Location = new Point(250, 96);
        Label14.AutoSize = true;
        Label14.Font = FontLoader.LoadFont(StringTable.GetString(1220747320), 24);
        Label14.Text = StringTable.GetString(1220740799);
        Label14.HoverColor = System.Drawing.Color.Red;
        Label14.Click += new EventHandler<MouseButtonEventArgs>(SActorChange);
        Label15 = new SdlDotNet.Widgets.Label(StringTable.GetString(1220740813));
        Label15.Location = new Point(0, 120);
        Label15.AutoSize = true;
        Label15.Font = FontLoader.LoadFont(StringTable.GetString(1220747320), 32);
        Label15.Text = StringTable.GetString(1220740831);
        Label16 = new SdlDotNet.Widgets.Label(StringTable.GetString(1220740847));
        Label16.Location = new Point(130, 128);
        Label16.AutoSize = true;
        Label16.Font = FontLoader.LoadFont(StringTable.GetString(1220747320), 24);
        Label16.Text = StringTable.GetString(1220740622);
        Label16.HoverColor = System.Drawing.Color.Red;
        Label16.Click += new EventHandler<MouseButtonEventArgs>(SConnectChange);
        Label17 = new SdlDotNet.Widgets.Label(StringTable.GetString(1220740629));
        Label17.Location = new Point(300, 128);
        Label17.AutoSize = true;
        Label17.Font = FontLoader.LoadFont(StringTable.GetString(1220747320), 24);
        Label17.Text = StringTable.GetString(1220740665);
        Label17.HoverColor = System.Drawing.Color.Red;
        Label17.Click += new EventHandler<MouseButtonEventArgs>(SPersistentChange);
        Label18 = new SdlDotNet.Widgets.Label(StringTable.GetString(1220740676));
        Label18.Location = new Point(130, 152);
        Label18.AutoSize = true;
        Label18.Font = FontLoader.LoadFont(StringTable.GetString(1220747320), 24);
        Label18.Text = StringTable.GetString(1220740712);
        Label18.HoverColor = System.Drawing.Color.Red;
        Label18.Click += new EventHandler<MouseButtonEventArgs>(SDelayChange);
        // OK Button
        OKButton = new SdlDotNet.Widgets.Label(StringTable.GetString(1220740724));
        OKButton.Location = new Point(480, 170);
        OKButton.AutoSize = true;
        OKButton.Font = FontLoader.LoadFont(StringTable.GetString(1220747320), 72);
        OKButton.Text = StringTable.GetString(1220741002);
        OKButton.HoverColor = System.Drawing.Color.Red;
        OKButton.Click += new EventHandler<MouseButtonEventArgs>(SCheckConfig);

        // Add Controls
        AddWidget(Label1);
        AddWidget(Label2);
        AddWidget(Label3);
        AddWidget(Label4);
        AddWidget(Label5);
        AddWidget(Label6);
        AddWidget(Label7);
        AddWidget(Label8);
        AddWidget(Label9);
        AddWidget(Label10);
        AddWidget(Label11);
        AddWidget(Label12);
        AddWidget(Label13);
        AddWidget(Label14);
        AddWidget(Label15);
        AddWidget(Label16);
        AddWidget(Label17);
        AddWidget(Label18);
        AddWidget(OKButton);
        
        // Done Control Restore
        LoadComplete();

        // Settings Restorer
        PreferenceBools = new bool[12];
        MaxPlayers = 0;
        MaxPlayersBoost = 0;
        // Each pass loads one index from OptionStore and then redraws it. For i = 3 this fills
        // MaxPlayers and Label5. MaxPlayersBoost stays 0, so a counter loaded as 0 needs two minus
        // clicks to reach 10.
        for (int i = 0; i < 12; i++)
        {
            LoadOptionState(i);
            RefreshOptionLabel(i);
        }
    }
    #region Core Methods

    /// <summary>
    /// Each handler only forwards a fixed index to ApplyOption, so the index, not the handler name,
    /// decides the action. 0 to 11 flip a setting, 3 steps the counter up, 13 steps it down and 12
    /// saves and closes.
    /// </summary>
    void SPortChange(object sender, MouseButtonEventArgs e)
    {
        // Index 0 pairs Label2 with SetAllowOthersToEditMaxConnections on save.
        ApplyOption(0);
    }

    void SNameChange(object sender, MouseButtonEventArgs e)
    {
        // Index 1 pairs Label3 with SetAllowOthersToChangeName.
        ApplyOption(1);
    }

    void SPassChange(object sender, MouseButtonEventArgs e)
    {
        // Index 2 pairs Label4 with SetAllowOthersToChangePass.
        ApplyOption(2);
    }

    /// <summary>
    /// Index 3 raises the counter.
    /// </summary>
    void SMaxChangePlus(object sender, MouseButtonEventArgs e)
    {
        ApplyOption(3);
    }

    /// <summary>
    /// Index 13 lowers the counter. This handler is wired to Label6.
    /// </summary>
    void SMaxChangeMinus(object sender, MouseButtonEventArgs e)
    {
        ApplyOption(13);
    }

    void SFlipChange(object sender, MouseButtonEventArgs e)
    {
        // Index 4 pairs Label9 with SetAllowOthersToFlip.
        ApplyOption(4);
    }

    void STimeOutChange(object sender, MouseButtonEventArgs e)
    {
        // Index 5 pairs Label10 with SetAllowOthersToTimeout.
        ApplyOption(5);
    }

    void SSpeedChange(object sender, MouseButtonEventArgs e)
    {
        // Index 6 pairs Label11 with SetAllowOthersChangePreemptiveFlipSpeed.
        ApplyOption(6);
    }

    void SViewChange(object sender, MouseButtonEventArgs e)
    {
        // Index 7 pairs Label13 with SetOrderView, the flag also checked after saving.
        ApplyOption(7);
    }

    void SActorChange(object sender, MouseButtonEventArgs e)
    {
        // Index 8 pairs Label14 with SetOrderTurn.
        ApplyOption(8);
    }

    void SConnectChange(object sender, MouseButtonEventArgs e)
    {
        // Index 9 pairs Label16 with SetRestricted.
        ApplyOption(9);
    }

    void SPersistentChange(object sender, MouseButtonEventArgs e)
    {
        // Index 10 pairs Label17 with SetSave.
        ApplyOption(10);
    }

    void SDelayChange(object sender, MouseButtonEventArgs e)
    {
        // Index 11 pairs Label18 with SetMark.
        ApplyOption(11);
    }

    void SCheckConfig(object sender, MouseButtonEventArgs e)
    {
        // This is the only handler that leads to OptionStore writes and to Close.
        ApplyOption(12);
    }

    /// <summary>
    /// Accept Translation of Event Keys
    /// </summary>
    public override void OnKeyboardDown(SdlDotNet.Input.KeyboardEventArgs args)
    {
        // Base handling runs first; Backspace then only refreshes the message net panel, leaving
        // the window open and the pending option values unchanged.
        base.OnKeyboardDown(args);
        // Check Backspace
        if (args.Key == SdlDotNet.Input.Key.Backspace)
        {
            ScreenHost.UpdateMessageNetPanel();
        }
    }

    #endregion

    #region Support Methods (Internal)

    /// <summary>
    /// On Action, reverse Boolean
    /// </summary>
    void ApplyOption(int A)
    {
        // This is checked before the A < 12 branch, so index 3 steps the counter and never flips
        // PreferenceBools[3].
        if (A == 3)
        {
            // Example: from 10, a plus click makes 11, and the check below turns that at once into
            // 0 with MaxPlayersBoost 1, so the user sees 10 and then 0. A counter loaded above 11
            // is left as it is by plus.
            if (MaxPlayers < 11)
            {
                MaxPlayers++;
                // Clearing the helper here keeps a later minus walk from skipping 0: left at 1, a
                // minus from 1 would reach 0 and count the helper to 2 in the same click, jumping
                // straight to 10.
                MaxPlayersBoost = 0;
                RefreshOptionLabel(3);
            }
            // This is a separate if, not an else, so it also catches a counter loaded as 11, which
            // becomes 0 in one click.
            if (MaxPlayers == 11)
            {
                MaxPlayers = 0;
                MaxPlayersBoost = 1;
                RefreshOptionLabel(3);
            }
        }
        // Else Reverse Values
        else if (A < 12)
        {
            PreferenceBools[A] = !PreferenceBools[A];
            RefreshOptionLabel(A);
        }
        else if (A == 13)
        {
            // The three checks of the minus branch run in sequence within one click. Example: at 1
            // with helper 0, the counter drops to 0 and the helper becomes 1; the next click
            // leaves 0, raises the helper to 2, and so sets 10 with helper 0.
            if (MaxPlayers > 0)
            {
                MaxPlayers--;
                RefreshOptionLabel(3);
            }
            if (MaxPlayers == 0)
            {
                MaxPlayersBoost++;
                RefreshOptionLabel(3);
            }
            // The helper reaches 2 only when the counter was already at 0 with the helper at 1
            // before this click, which is the cue to wrap to 10.
            if (MaxPlayersBoost == 2)
            {
                MaxPlayers = 10;
                MaxPlayersBoost = 0;
                RefreshOptionLabel(3);
            }
        }
        else
        {
            // Index 12 and any index above 13 land here. Every flag and the counter are written in
            // index order, with MaxPlayers in place of flag 3.
            OptionStore.SetAllowOthersToEditMaxConnections(PreferenceBools[0]);
            OptionStore.SetAllowOthersToChangeName(PreferenceBools[1]);
            OptionStore.SetAllowOthersToChangePass(PreferenceBools[2]);
            OptionStore.SetMaxConnections(MaxPlayers);
            OptionStore.SetAllowOthersToFlip(PreferenceBools[4]);
            OptionStore.SetAllowOthersToTimeout(PreferenceBools[5]);
            OptionStore.SetAllowOthersChangePreemptiveFlipSpeed(PreferenceBools[6]);
            OptionStore.SetOrderView(PreferenceBools[7]);
            OptionStore.SetOrderTurn(PreferenceBools[8]);
            OptionStore.SetRestricted(PreferenceBools[9]);
            OptionStore.SetSave(PreferenceBools[10]);
            OptionStore.SetMark(PreferenceBools[11]);
            // This runs after all the set calls, so any effect of SetOrderView above is in place
            // before it is read.
            if (!OptionStore.GetOrderView())
            {
                GameHost.Player.LoadMessageBox();
            }
            // The panel update and Close come last, after every value is stored.
            ScreenHost.UpdateMessageNetPanel();
            Close();
        }
    }

    /// <summary>
    /// Set Boolean of Value
    /// </summary>
    public void LoadOptionState(int A)
    {
        // Convert Int Value
        switch (A)
        {
            // Each index in 0 to 11 except 3 copies one OptionStore getter into the flag of the
            // same index. PreferenceBools must be allocated first; out-of-range indices fall to
            // default and change nothing, and MaxPlayersBoost is not reset here.
            case 0:
                PreferenceBools[A] = OptionStore.GetAllowOthersToEditMaxConnections();
                break;
            case 1:
                PreferenceBools[A] = OptionStore.GetAllowOthersToChangeName();
                break;
            case 2:
                PreferenceBools[A] = OptionStore.GetAllowOthersToChangePass();
                break;
            case 3:
                // The stored count is taken as is; the wrap steps in ApplyOption behave as traced
                // there only for values from 0 to 11.
                MaxPlayers = OptionStore.GetMaxConnections();
                break;
            case 4:
                PreferenceBools[A] = OptionStore.GetAllowOthersToFlip();
                break;
            case 5:
                PreferenceBools[A] = OptionStore.GetAllowOthersToTimeout();
                break;
            case 6:
                PreferenceBools[A] = OptionStore.GetAllowOthersChangePreemptiveFlipSpeed();
                break;
            case 7:
                PreferenceBools[A] = OptionStore.GetOrderView();
                break;
            case 8:
                PreferenceBools[A] = OptionStore.GetOrderTurn();
                break;
            case 9:
                PreferenceBools[A] = OptionStore.GetRestricted();
                break;
            case 10:
                PreferenceBools[A] = OptionStore.GetSave();
                break;
            case 11:
                PreferenceBools[A] = OptionStore.GetMark();
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Set String of Value
    /// </summary>
    public void RefreshOptionLabel(int A)
    {
        // Convert Int Value
        switch (A)
        {
            // Maps each index to its label: 0 to 2 are Label2 to Label4, 3 is Label5, 4 to 6 are
            // Label9 to Label11, 7 and 8 are Label13 and Label14, and 9 to 11 are Label16 to
            // Label18. Indices 12 and 13 hit default, which is why the counter branches of
            // ApplyOption redraw through index 3.
            case 0:
                Label2.Text = StringTable.GetString(1220752534) + FormatState(PreferenceBools[A]);
                break;
            case 1:
                Label3.Text = StringTable.GetString(1220739184) + FormatState(PreferenceBools[A]);
                break;
            case 2:
                Label4.Text = StringTable.GetString(1220741021) + FormatState(PreferenceBools[A]);
                break;
            case 3:
                // The int is appended by string concatenation; a count of 7 gives the prefix
                // followed by 7.
                Label5.Text = StringTable.GetString(1220739546) + MaxPlayers;
                break;
            case 4:
                Label9.Text = StringTable.GetString(1220752534) + FormatState(PreferenceBools[A]);
                break;
            case 5:
                Label10.Text = StringTable.GetString(1220739184) + FormatState(PreferenceBools[A]);
                break;
            case 6:
                Label11.Text = StringTable.GetString(1220741021) + FormatState(PreferenceBools[A]);
                break;
            case 7:
                Label13.Text = StringTable.GetString(1220740737) + FormatState(PreferenceBools[A]);
                break;
            case 8:
                Label14.Text = StringTable.GetString(1220741033) + FormatState(PreferenceBools[A]);
                break;
            case 9:
                Label16.Text = StringTable.GetString(1220740622) + FormatState(PreferenceBools[A]);
                break;
            case 10:
                Label17.Text = StringTable.GetString(1220740665) + FormatState(PreferenceBools[A]);
                break;
            case 11:
                Label18.Text = StringTable.GetString(1220740712) + FormatState(PreferenceBools[A]);
                break;
            default:
                break;
        }
    }

    #endregion

    #region Support Methods (Output)

    /// <summary>
    /// Convert Boolean Value Into Text
    /// </summary>
    public string FormatState(bool value)
    {
        
        // Returns one of two fixed table strings, with true selecting the first; each flag label
        // appends it to its prefix.
        if (value)
        {
            return StringTable.GetString(1220741047);
        }
        return StringTable.GetString(1220741064);
    }
    #endregion
}
