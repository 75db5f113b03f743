using SdlDotNet.Widgets;

/// <summary>
/// The navigator's pending panel, with the widget grouped with it on the navigator.
/// </summary>
internal sealed class PendingPanel : HostedPanel
{
	public PendingPanel(string name) : base(name)
	{
		GroupedWidget = new Panel(name + "/group");
	}

	public Widget GroupedWidget { get; }

	/// <summary>
	/// Shows or hides the grouped widget.
	/// </summary>
	public void SetGroupedWidgetVisible(bool value)
	{
		GroupedWidget.Visible = value;
	}
}
