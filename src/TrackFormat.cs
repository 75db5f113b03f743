namespace Client.Logic.Enums
{
	/// <summary>
	/// How a track is encoded.
	/// </summary>
	internal enum TrackFormat
	{
		Ogg,
		Wave,
		Midi,
		Mp3
	}
}
