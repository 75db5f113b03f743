/*
 * Lets the user preview, import and apply themes found as subfolders of the themes directory. A
 * background thread fills the combo box with folder names and selects the current theme. Choosing
 * an entry loads a preview image into the picture box through a fresh ThemeSelection, after the
 * previous one is reset. OK applies the selected name through ThemeManager, Load imports a theme
 * file and refills the list, and OK and Cancel both update the message net panel and close.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Text;

using SdlDotNet.Widgets;

using PMU.Core;

/// <summary>
/// Window used for selecting a theme
/// </summary>
internal sealed class ThemePickerWindow : BaseScreen
{
    SdlDotNet.Widgets.PictureBox PictureBox1;
    SdlDotNet.Widgets.ComboBox ComboBox1;
    SdlDotNet.Widgets.Button Button1;
    SdlDotNet.Widgets.Button Button2;
    SdlDotNet.Widgets.Button Button3;
    /// <summary>
    /// Holds the selection being previewed and is replaced on every combo change; ThemeManager is
    /// never given this object, only the combo entry's text.
    /// </summary>
    ThemeSelection CurrentTheme;

    /// <summary>
    /// Window used for selecting a theme
    /// </summary>
    public ThemePickerWindow()
        : base(StringTable.GetString(1220803782))
    {
        Windowed = true;
        Size = new Size(390, 300);
        // Centering reads Size, so it must follow the Size assignment.
        Location = DrawingSupport.GetCenter(SdlDotNet.Graphics.Video.Screen.Size, Size);
        TitleBar.BackgroundImageSizeMode = SdlDotNet.Widgets.ImageSizeMode.StretchImage;
        TitleBar.BackgroundImage = ThemeManager.GetThemeImage(StringTable.GetString(1220803820), StringTable.GetString(1220802398));
        TitleBar.CloseButton.Visible = false;
        Text = StringTable.GetString(1220803820);
        BackgroundImageSizeMode = SdlDotNet.Widgets.ImageSizeMode.StretchImage;
        BackgroundImage = ThemeManager.GetImage(StringTable.GetString(1220803820));

        PictureBox1 = new SdlDotNet.Widgets.PictureBox(StringTable.GetString(1220803832));
        PictureBox1.SizeMode = SdlDotNet.Widgets.ImageSizeMode.StretchImage;
        PictureBox1.Size = new System.Drawing.Size(242, 182);
        // Horizontal centering reads PictureBox1.Width, so the size is set on the line before.
        PictureBox1.Location = new System.Drawing.Point(DrawingSupport.GetCenter(Width, PictureBox1.Width), 10);
        PictureBox1.BackColor = System.Drawing.Color.Green;
        PictureBox1.BorderStyle = BorderStyle.FixedSingle;
        PictureBox1.BorderColor = System.Drawing.Color.Black;
        PictureBox1.BorderWidth = 1;
        
        ComboBox1 = new SdlDotNet.Widgets.ComboBox(StringTable.GetString(1220803589));
        ComboBox1.Location = new Point(10, 200);
        // Width - 20 starting at x 10 leaves a 10 pixel margin on each side of the 390 wide
        // window.
        ComboBox1.Size = new Size(Width - 20, 30);
        ComboBox1.ItemSelected += new EventHandler(ComboBox_ItemSelected);
        
        Button1 = new SdlDotNet.Widgets.Button(StringTable.GetString(1220741962));
        Button1.Size = new Size(100, 30);
        // The three 100 wide buttons sit side by side at x 10, 110 and 210.
        Button1.Location = new Point(10, 240);
        Button1.Font = FontLoader.LoadFont(StringTable.GetString(1220747331), 12);
        Button1.Text = StringTable.GetString(1220803601);
        Button1.Click += Button_OK;

        Button2 = new SdlDotNet.Widgets.Button(StringTable.GetString(1220803645));
        Button2.Size = new Size(100, 30);
        Button2.Location = new Point(110, 240);
        Button2.Font = FontLoader.LoadFont(StringTable.GetString(1220747331), 12);
        Button2.Text = StringTable.GetString(1220803663);
        Button2.Click += Button_Load;
        
        Button3 = new SdlDotNet.Widgets.Button(StringTable.GetString(1220753530));
        Button3.Size = new Size(100, 30);
        Button3.Location = new Point(210, 240);
        Button3.Font = FontLoader.LoadFont(StringTable.GetString(1220747331), 12);
        Button3.Text = StringTable.GetString(1220752878);
        Button3.Click += Button_Cancel;
        
        AddWidget(PictureBox1);
        AddWidget(ComboBox1);
        AddWidget(Button1);
        AddWidget(Button2);
        AddWidget(Button3);
        
        // This parameterless overload fills the list; the two-argument overload with the same name
        // is the preview handler.
        ComboBox_ItemSelected();
    }

    /// <summary>
    /// Imports a new entry from a file
    /// </summary>
    void Button_Load(object sender,MouseButtonEventArgs e)
    {
        // Create File Dialog
        SdlDotNet.Widgets.OpenFileDialog InfoLoader = new SdlDotNet.Widgets.OpenFileDialog();
        InfoLoader.Filter = StringTable.GetString(1220803679);
        // If Okay Button is Selected
        if (InfoLoader.ShowDialog() == SdlDotNet.Widgets.DialogResult.OK)
        {
            // On failure a message box is shown and the list is left as it was; cancelling the
            // dialog does nothing at all.
            bool imported = ThemeManager.ImportTheme(InfoLoader.FileName);

            if (imported)
            {
                // A successful import rebuilds the whole list on a new background thread.
                ComboBox_ItemSelected();
            }
            else
            {
                SdlDotNet.Widgets.MessageBox.Show(StringTable.GetString(1220750571), StringTable.GetString(1220750352));
            }
        }
    }

    /// <summary>
    /// Shows a preview of the selected entry.
    /// </summary>
    void ComboBox_ItemSelected(object sender, System.EventArgs e)
    {
        // Reset the theme
        if (CurrentTheme != null)
        {
            CurrentTheme.Reset();
        }
        // A new selection is made even when nothing is selected; it then keeps no name, and the
        // preview image stays as it was.
        CurrentTheme = new ThemeSelection();
        
        // If Item is Selected
        if (ComboBox1.SelectedItem != null)
        {
            CurrentTheme.SetName(ComboBox1.SelectedItem.TextIdentifier);
            // The preview path is built by concatenating the themes directory, the entry name and
            // a fixed suffix.
            PictureBox1.Image = ImageFileHelper.LoadImage(AppPaths.ThemesDirectory() + CurrentTheme.GetName() + StringTable.GetString(1220803683));
        }
    }

    /// <summary>
    /// Applies the selected entry
    /// </summary>
    void Button_OK(object sender, MouseButtonEventArgs e)
    {
        // With no entry selected, OK skips applying the theme but still updates the panel and
        // closes.
        if (ComboBox1.SelectedItem != null)
        {
            ThemeManager.SelectTheme(ComboBox1.SelectedItem.TextIdentifier);
            // SelectTheme is called before ApplyTheme, both acting on the selected entry's name.
            ThemeManager.ApplyTheme();
        }
        ScreenHost.UpdateMessageNetPanel();
        Close();
    }

    void Button_Cancel(object sender, MouseButtonEventArgs e)
    {
        ScreenHost.UpdateMessageNetPanel();
        Close();
    }

    void ComboBox_ItemSelected()
    {
        // The list is filled off the calling thread; as a background thread, it does not keep the
        // process alive on exit.
        System.Threading.Thread Thread1 = new System.Threading.Thread(RunComboBox_ItemSelected);
        Thread1.IsBackground = true;
        Thread1.Start();            
    }

    void RunComboBox_ItemSelected()
    {
        // Clearing first means every refill, including one after an import, rebuilds the list from
        // a fresh folder scan.
        ComboBox1.Items.Clear();
        
        string[] ComboAssist1 = System.IO.Directory.GetDirectories(AppPaths.ThemesDirectory());
        string ComboAssist2;
        foreach (string General in ComboAssist1)
        {
            // Each subfolder becomes one entry under its whole name. Empty names are skipped.
            ComboAssist2 = System.IO.Path.GetFileName(General);
            if (!string.IsNullOrEmpty(ComboAssist2))
            {
                ComboBox1.Items.Add(new SdlDotNet.Widgets.ListBoxTextItem(FontLoader.LoadFont(StringTable.GetString(1220747331), 12), ComboAssist2));
            }
        }
        
        // Selection is by name, so it finds an entry only when the current theme's name matches a
        // folder name added above.
        ComboBox1.SelectItem(ThemeManager.GetCurrentTheme().GetName());
    }
}
