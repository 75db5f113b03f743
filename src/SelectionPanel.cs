/// <summary>
/// The navigator's leaderboard panel.
/// </summary>
internal sealed class SelectionPanel : HostedPanel
{
	public SelectionPanel(string name) : base(name)
	{
	}
}
