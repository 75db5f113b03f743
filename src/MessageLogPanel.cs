/*
 * Shows recent chat lines in a label that fills the panel, and hides the panel once its
 * five-second timer elapses. WriteMessage records each line in the shared ChatHistory and rebuilds
 * the whole label from the stored lines and colours.
 */
using System;
using System.Text;

using System.Drawing;

using SdlDotNet.Widgets;

class MessageLogPanel : ContainerBase
{
	//**Variables**\\
	Label chatLabel;
	public Timer HideTimer;

	//**Constructor**\\
	public MessageLogPanel(string name)
		: base(name)
	{
		//Set up chat textbox
		this.chatLabel = new Label("chatLabel");
		this.chatLabel.BackColor = Color.Transparent;
		chatLabel.Size = new System.Drawing.Size(this.Size.Width, this.Size.Height);
		this.chatLabel.Font = FontLoader.LoadFont(StringTable.GetString(1220747320), 16);
		this.chatLabel.Location = new Point(0, -4);

		//Events
		this.Resized += new EventHandler(Chat_OnResized);

		//Fadeout Timer
		this.HideTimer = new SdlDotNet.Widgets.Timer("fadeOutTimer");
		// The interval is in milliseconds; the elapsed handler hides the panel and stops the
		// timer, so HideTimer must be started again for the panel to hide again.
		this.HideTimer.Interval = 5000;
		this.HideTimer.Elapsed += new EventHandler(fadeOut_Elapsed);
		this.HideTimer.Start();
		this.AddWidget(HideTimer);

		//Add Widgets
		((ContainerWidget)this.GetContentPanel()).AddWidget(this.chatLabel);
	}

	//**Event Handlers**\\
	void fadeOut_Elapsed(object sender, EventArgs e)
	{
		this.Visible = false;
		HideTimer.Stop();
	}

	void Chat_OnResized(object sender, EventArgs e)
	{
		chatLabel.Size = new System.Drawing.Size(this.Size.Width, this.Size.Height); 
	}

	//**Methods**\\
	public void WriteMessage(string chatText, Color color)
	{
		ChatHistory.AddChatText(chatText, color);
		string[] text = ChatHistory.ChatLines.ToArray();
		Color[] colors = ChatHistory.ChatColors.ToArray();

		// Only the last ChatLinesToStore entries are written, each followed by a separator string:
		// with 25 lines and 20 to keep, i runs from 5 to 24, and colours are read at the same
		// index.
		this.chatLabel.Text = string.Empty;
		//Set the x's up for the colors and write it out
		for (int i = Math.Max(text.Length - ChatHistory.ChatLinesToStore, 0); i < text.Length; ++i)
		{
			this.chatLabel.AppendText(text[i], new SdlDotNet.Widgets.CharRenderOptions(colors[i]));
			this.chatLabel.AppendText(StringTable.GetString(1220747679));
		}
	}
}
