/*
 * Yields the stored players while holding SyncRoot.
 */
using System.Collections.Generic;
using Client.Logic.Players;

internal sealed partial class PlayerValueIterator
{
    public IEnumerable<IPlayer> Players
    {
        get
        {
            // The lock is held from the first MoveNext until enumeration ends or the enumerator is
            // disposed.
            lock (this.SyncRoot)
            {
                foreach (var player in _players.Values)
                    yield return player;
            }
        }
    }
}
