using System.Drawing;

/// <summary>
/// A navigator menu: a framed panel in the middle of the game screen that keeps its active flag.
/// </summary>
internal abstract class HostedPanel : ContainerBase, IHostedWidget
{
	private bool active;

	protected HostedPanel(string name) : base(name)
	{
		Size = new Size(300, 200);
		Location = SdlDotNet.Widgets.DrawingSupport.GetCenter(ScreenManager.GetGameScreen().Size, Size);
		BackColor = Color.FromArgb(220, 24, 32, 64);
		BorderStyle = SdlDotNet.Widgets.BorderStyle.FixedSingle;
		BorderColor = Color.WhiteSmoke;
	}

	public ContainerBase GetWidget()
	{
		return this;
	}

	public bool IsActive()
	{
		return active;
	}

	public void IsActive(bool value)
	{
		active = value;
	}
}
