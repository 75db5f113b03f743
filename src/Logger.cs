/*
 * A small window near the bottom of the screen that shows one line of text. Each Write replaces
 * the line, and GetMessage reads back what is shown now.
 */
using System.Drawing;
using SdlDotNet.Widgets;

/// <summary>
/// The loading panel: a window that shows the last message written to it.
/// </summary>
internal sealed class Logger : BaseScreen
{
	private readonly Label messageLabel;

	public Logger() : base(StringTable.GetString(1220747912))
	{
		Size = new Size(400, 40);
		// Centred across the screen and 60 pixels above its bottom edge, so the 40-pixel-high
		// window leaves a 20-pixel gap below it.
		Location = new Point(DrawingSupport.GetCenter(SdlDotNet.Graphics.Video.Screen.Width, Width), SdlDotNet.Graphics.Video.Screen.Height - 60);
		BackColor = Color.FromArgb(220, 24, 32, 64);
		messageLabel = new Label("message");
		messageLabel.ForeColor = Color.WhiteSmoke;
		messageLabel.Location = new Point(10, 10);
		messageLabel.Size = new Size(380, 20);
		AddWidget(messageLabel);
	}

	public string GetMessage()
	{
		return messageLabel.Text;
	}

	public void Write(string text)
	{
		messageLabel.Text = text;
	}
}
