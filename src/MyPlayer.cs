using Client.Logic.Enums;
using Client.Logic.Graphics;
using Client.Logic.Players;

/// <summary>
/// The player this client plays as: its sprite, its name tag, its speed, its belly, and which of
/// its party is active.
/// </summary>
internal sealed class MyPlayer : CharacterSprite, IPlayer
{
	private MovementSpeed speed;

	public string Name { get; set; } = "";

	public bool Hidden { get; set; }

	public bool Dead { get; set; }

	public AccessLevel Access { get; set; }

	public string Status { get; set; }

	public GuildRank GuildAccess { get; set; }

	public string GuildName { get; set; }

	public int Belly { get; set; }

	public int MaxBelly { get; set; }

	public int ActiveTeamMember { get; set; }

	public MovementSpeed GetSpeed()
	{
		return speed;
	}

	public void SetSpeed(MovementSpeed value)
	{
		speed = value;
	}

	public TeamMember GetActiveTeamMember()
	{
		return Player.GetInstance().GetMyPlayers()[ActiveTeamMember];
	}

	public int GetBelly()
	{
		return Belly;
	}

	public int GetMaxBelly()
	{
		return MaxBelly;
	}
}
