/*
 * PictureBox whose size is set to 50 by 50 pixels when it is constructed.
 */
using System.Drawing;
using SdlDotNet.Widgets;

internal sealed class FixedSizePictureBox : PictureBox
{
	public FixedSizePictureBox(string name) : base(name)
	{
		base.Size = new Size(50, 50);
	}
}
