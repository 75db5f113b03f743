/*
 * Paints a small right-pointing triangle on a transparent 30 by 20 widget, filled WhiteSmoke and
 * edged in black, and keeps an integer direction that callers set and read back.
 */
using System;
using System.Drawing;

using SdlDotNet.Graphics.Primitives;
using SdlDotNet.Widgets;

class ArrowWidget : Widget
{
	//**Variables**\\
	int direction;
	/// <summary>
	/// The triangle's corners are (0,0), (0,10) and (10,5), so the arrow fills the top-left
	/// 10-pixel square with its tip at the right.
	/// </summary>
	short arrowSize = 10;

	//**Constructor**\\
	public ArrowWidget(string name)
		: base(name)
	{
		this.Size = new Size(30, 20);
		this.BackColor = Color.Transparent;
		this.Paint += new EventHandler(ArrowWidget_Paint);
	}

	//**Methods**\\
	public int GetDirection()
	{
		return direction;
	}

	public void SetDirection(int direction)
	{
		this.direction = direction;
	}

	//**Event Handlers**\\
	void ArrowWidget_Paint(object sender, EventArgs e)
	{
		// Filled arrow, then its outline
		this.Buffer.Draw(new Triangle(0, 0, 0, arrowSize, arrowSize, (short)(arrowSize / 2)), Color.WhiteSmoke, false, true);
		// Same points drawn again unfilled, so the black edge lands on top of the fill.
		this.Buffer.Draw(new Triangle(0, 0, 0, arrowSize, arrowSize, (short)(arrowSize / 2)), Color.Black, false, false);
	}
}
