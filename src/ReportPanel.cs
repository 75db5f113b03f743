/// <summary>
/// The navigator's report panel for one item.
/// </summary>
internal sealed class ReportPanel : HostedPanel
{
	public readonly int ItemId;

	public ReportPanel(string name, int itemId) : base(name)
	{
		ItemId = itemId;
	}
}
