namespace Client.Logic.Enums
{
	/// <summary>
	/// What a player may do in the game, from an ordinary player up.
	/// </summary>
	public enum AccessLevel
	{
		Player,
		Mentor,
		Moderator,
		Admin
	}
}
