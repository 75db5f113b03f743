/// <summary>
/// The navigator's trade panel.
/// </summary>
internal sealed class TradePanel : HostedPanel
{
	public TradePanel(string name) : base(name)
	{
	}
}
