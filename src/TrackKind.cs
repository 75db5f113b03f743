namespace Client.Logic.Enums
{
	/// <summary>
	/// The kind of music a track is.
	/// </summary>
	internal enum TrackKind
	{
		Music,
		Sound,
		Voice
	}
}
