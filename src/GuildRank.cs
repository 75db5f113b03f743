/*
 * The rank IPlayer.GuildAccess reports; None is zero, so it is the default.
 */
namespace Client.Logic.Enums
{
	public enum GuildRank
	{
		None,
		Member,
		Admin,
		Founder
	}
}
