namespace Client.Logic.Graphics
{
	/// <summary>
	/// The kinds of frame strip in a sprite sheet, in the order they stand in it.
	/// </summary>
	internal enum FrameType
	{
		Walk,
		Attack,
		Hurt,
		Sleep
	}
}
