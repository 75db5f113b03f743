/*
 * A story step that hides every player on the game screen when run. It never blocks the cursor,
 * and its parameter text is kept but never read.
 */
using Client.Logic.Enums;
using System;

internal sealed class HidePlayersAction : SceneStep
{
	private string parameters; 
	public HidePlayersAction()
	{
	}
	public StoryAction Action
	{
		get
		{
			return StoryAction.HidePlayers;
		}
	}
	public void Reset()
	{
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
	public void LoadParameters(string script)
	{
		parameters = script;
	}
	/// <summary>
	/// The cursor is ignored. Only the game screen's player visibility changes.
	/// </summary>
	public void Execute(Cursor storyboard)
	{
		ScreenManager.GetGameScreen().SetPlayersVisible(false);
	}
}
