/*
 * A story step that stops the host's music player. It resumes the cursor before stopping. It is
 * non-blocking, and its parameter text is kept but never read.
 */
using Client.Logic.Enums;
using System;

internal sealed class StopMusicAction : SceneStep
{
	private string parameters;
	public StopMusicAction()
	{
	}
	public StoryAction Action
	{
		get
		{
			return StoryAction.StopMusic;
		}
	}
	public string Parameters
	{
		get
		{
			return parameters;
		}
	}
	public bool IsBlocking
	{
		get
		{
			return false;
		}
	}
	public void LoadParameters(string value)
	{
		parameters = value;
	}
	public void Execute(Cursor value)
	{
		// Resume is called on the cursor before the music stops.
		value.Resume();
		GameHost.Player.Stop();
	}
}
