namespace Client.Logic.Enums
{
	/// <summary>
	/// Where the game plays a track.
	/// </summary>
	internal enum TrackCategory
	{
		Town,
		Dungeon,
		Battle,
		Event
	}
}
