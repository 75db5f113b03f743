using System.Collections.Generic;
using Client.Logic.Players;

/// <summary>
/// The players it goes through, and the lock that guards them.
/// </summary>
internal sealed partial class PlayerValueIterator
{
	private readonly object SyncRoot = new object();

	private readonly Dictionary<string, IPlayer> _players;

	public PlayerValueIterator(Dictionary<string, IPlayer> players)
	{
		_players = players;
	}
}
