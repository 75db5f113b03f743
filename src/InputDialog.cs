/*
 * Builds a centred 300 by 200 dialog with a prompt label, a text box and a row of three buttons.
 * Two buttons pass text to ServerConnection.SendCopiedText: one sends what was typed, the other
 * the local player's name. After that, each of them, like the close button, calls
 * ScreenNavigator.HideIfIdle and plays a sound. IsActive reads and writes the isOpen flag, and
 * GetWidget returns the dialog itself as its container.
 */
using Client.Logic.Enums;
using System;
using System.Drawing;
using System.Runtime.CompilerServices;

internal sealed class InputDialog : ContainerBase, IHostedWidget
{
	/// <summary>
	/// Each initial text is looked up by id in StringTable; the constructor replaces the label's
	/// and the buttons' texts, but the text box keeps its initial one.
	/// </summary>
	private SdlDotNet.Widgets.Label lblPrompt = new SdlDotNet.Widgets.Label(StringTable.GetString(1220742862));

	private SdlDotNet.Widgets.TextBox txtInput = new SdlDotNet.Widgets.TextBox(StringTable.GetString(1220742672));

	private SdlDotNet.Widgets.Button btnCopyText = new SdlDotNet.Widgets.Button(StringTable.GetString(1220742695));

	private SdlDotNet.Widgets.Button btnCopyPlayer = new SdlDotNet.Widgets.Button(StringTable.GetString(1220742724));

	private SdlDotNet.Widgets.Button btnClose = new SdlDotNet.Widgets.Button(StringTable.GetString(1220753530));

	private bool isOpen;

	[SpecialName]
	public bool IsActive()
	{
		return this.isOpen;
	}

	[SpecialName]
	public void IsActive(bool value)
	{
		this.isOpen = value;
	}

	[SpecialName]
	public ContainerBase GetWidget()
	{
		return this;
	}

	/// <summary>
	/// p1 goes straight to ContainerBase; the layout below is fixed pixel values, not taken from
	/// any argument.
	/// </summary>
	public InputDialog(string p1) : base(p1)
	{
		base.Size = new Size(300, 200);
		base.SetAlignment(MenuAlignment.Center);
		// Size must already be set here, because GetCenter uses the dialog's size to centre it on
		// the game screen.
		base.Location = SdlDotNet.Widgets.DrawingSupport.GetCenter(ScreenManager.GetGameScreen().Size, base.Size);
		this.lblPrompt.Location = new Point(25, 15);
		this.lblPrompt.AutoSize = false;
		// Leaves a 25 px margin on both sides: 300 - 25 * 2 = 250 px wide.
		this.lblPrompt.Size = new Size(base.Width - this.lblPrompt.X * 2, 40);
		this.lblPrompt.Text = StringTable.GetString(1220742870);
		this.lblPrompt.ForeColor = Color.WhiteSmoke;
		// Stacks the text box 10 px below the label: y = 15 + 40 + 10 = 65.
		this.txtInput.Location = new Point(this.lblPrompt.X, this.lblPrompt.Y + this.lblPrompt.Height + 10);
		this.txtInput.Size = new Size(base.Width - this.lblPrompt.X * 2, 16);
		ThemeManager.SetThemeImage(this.txtInput);
		// The button row sits at y = 65 + 16 + 10 = 91. Each button starts where the previous one
		// ends, at x = 25, 75 and 155.
		this.btnCopyText.Location = new Point(this.lblPrompt.X, this.txtInput.Y + this.txtInput.Height + 10);
		this.btnCopyText.Size = new Size(50, 30);
		this.btnCopyText.Text = StringTable.GetString(1220742711);
		this.btnCopyText.Font = FontLoader.LoadFont(StringTable.GetString(1220747331), 10);
		ThemeManager.SetThemeImage(this.btnCopyText);
		this.btnCopyText.Click += new EventHandler<SdlDotNet.Widgets.MouseButtonEventArgs>(this.CopyText_Click);
		this.btnCopyPlayer.Location = new Point(this.btnCopyText.X + this.btnCopyText.Width, this.txtInput.Y + this.txtInput.Height + 10);
		this.btnCopyPlayer.Size = new Size(80, 30);
		this.btnCopyPlayer.Text = StringTable.GetString(1220742741);
		this.btnCopyPlayer.Font = FontLoader.LoadFont(StringTable.GetString(1220747331), 10);
		ThemeManager.SetThemeImage(this.btnCopyPlayer);
		this.btnCopyPlayer.Click += new EventHandler<SdlDotNet.Widgets.MouseButtonEventArgs>(this.CopyPlayer_Click);
		this.btnClose.Location = new Point(this.btnCopyPlayer.X + this.btnCopyPlayer.Width, this.txtInput.Y + this.txtInput.Height + 10);
		this.btnClose.Size = new Size(50, 30);
		this.btnClose.Text = StringTable.GetString(1220752878);
		this.btnClose.Font = FontLoader.LoadFont(StringTable.GetString(1220747331), 10);
		ThemeManager.SetThemeImage(this.btnClose);
		this.btnClose.Click += new EventHandler<SdlDotNet.Widgets.MouseButtonEventArgs>(this.Close_Click);
		// The widgets only become part of the dialog once they are added here.
		base.AddWidget(this.lblPrompt);
		base.AddWidget(this.txtInput);
		base.AddWidget(this.btnCopyText);
		base.AddWidget(this.btnCopyPlayer);
		base.AddWidget(this.btnClose);
	}

	/// <summary>
	/// Sends the local player's name instead of the text box contents; otherwise it behaves like
	/// CopyText_Click.
	/// </summary>
	private void CopyPlayer_Click(object A_0, SdlDotNet.Widgets.MouseButtonEventArgs A_1)
	{
		ServerConnection.SendCopiedText(Player.GetMyPlayer().Name);
		ScreenNavigator.HideIfIdle();
		MusicPlayback.PlaySound(StringTable.GetString(1220749319));
	}

	private void CopyText_Click(object A_0, SdlDotNet.Widgets.MouseButtonEventArgs A_1)
	{
		// Sends the Text value unchecked, so an empty box sends an empty string.
		ServerConnection.SendCopiedText(this.txtInput.Text);
		ScreenNavigator.HideIfIdle();
		MusicPlayback.PlaySound(StringTable.GetString(1220749319));
	}

	private void Close_Click(object A_0, SdlDotNet.Widgets.MouseButtonEventArgs A_1)
	{
		ScreenNavigator.HideIfIdle();
		// Sends nothing and plays a different sound id from the two copy buttons.
		MusicPlayback.PlaySound(StringTable.GetString(1220753250));
	}
}
