namespace Client.Logic.Enums
{
	/// <summary>
	/// What a scene step does.
	/// </summary>
	internal enum StoryAction
	{
		HidePlayers,
		MoveFNPC,
		MovePlayer,
		StopMusic,
		Warp
	}
}
