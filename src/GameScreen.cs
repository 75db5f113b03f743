using System.Drawing;
using SdlDotNet.Input;
using SdlDotNet.Widgets;

/// <summary>
/// The window that fills the screen under every other: it holds the navigator panel, which gets
/// its keys while shown, and the message panel.
/// </summary>
internal sealed class GameScreen : Window
{
	private readonly ScreenPanel navigator;

	private readonly MessageLogPanel messagePanel;

	private bool playersVisible = true;

	public GameScreen(Size size) : base("gameScreen")
	{
		Size = size;
		BackColor = Color.Black;
		messagePanel = new MessageLogPanel("messagePanel");
		messagePanel.Size = new Size(size.Width - 20, 120);
		messagePanel.Location = new Point(10, size.Height - 130);
		navigator = new ScreenPanel("navigator", new WidgetContext());
		navigator.Size = size;
		navigator.Visible = false;
		AddWidget(messagePanel);
		AddWidget(navigator);
	}

	public ScreenPanel GetNavigator()
	{
		return navigator;
	}

	public MessageLogPanel GetMessagePanel()
	{
		return messagePanel;
	}

	public bool ArePlayersVisible()
	{
		return playersVisible;
	}

	public void SetPlayersVisible(bool value)
	{
		playersVisible = value;
	}

	public override void OnKeyboardDown(KeyboardEventArgs e)
	{
		base.OnKeyboardDown(e);
		if (navigator.Visible)
		{
			navigator.RouteKeyDown(e);
		}
	}

	public override void OnKeyboardUp(KeyboardEventArgs e)
	{
		base.OnKeyboardUp(e);
		if (navigator.Visible)
		{
			navigator.RouteKeyUp(e);
		}
	}
}
