namespace Client.Logic.Enums
{
	/// <summary>
	/// How a move is shown.
	/// </summary>
	internal enum MoveAnimationType
	{
		Tile,
		Beam
	}
}
