namespace Client.Logic.Enums
{
	/// <summary>
	/// What a move reaches.
	/// </summary>
	internal enum MoveRange
	{
		Self,
		Tile,
		Line,
		Room
	}
}
