/// <summary>
/// The navigator's leaderboard panel.
/// </summary>
internal sealed class LeaderboardPanel : HostedPanel
{
	public LeaderboardPanel(string name) : base(name)
	{
	}
}
