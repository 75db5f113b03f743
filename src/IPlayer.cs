using Client.Logic.Enums;

namespace Client.Logic.Players
{
	/// <summary>
	/// A player as the name tags show it.
	/// </summary>
	public interface IPlayer
	{
		bool Hidden { get; }

		bool Dead { get; }

		AccessLevel Access { get; }

		string Name { get; }

		string Status { get; }

		GuildRank GuildAccess { get; }

		string GuildName { get; }
	}
}
