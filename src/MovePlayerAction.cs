/*
 * A story step that puts the local player on a map tile and sets their movement speed. It can also
 * advance the story cursor at once. Parameters come from the constructor or from a script string
 * of x, y, speed and a hard-move flag.
 */
using Client.Logic.Enums;
using System.Runtime.CompilerServices;
using System;
using PMU.Core;

internal sealed class MovePlayerAction : SceneStep
{
	private bool hardMove;
	/// <summary>
	/// Recorded on each Execute but not read again in this class.
	/// </summary>
	private Cursor activeStoryboard;
	private int x;
	private int y;
	private int speed;
	private string parameters; 
	public MovePlayerAction(int mapPointX, int mapPointY, int movementSpeed, bool hardMove)
	{
		SetParameters(mapPointX, mapPointY, movementSpeed, hardMove);
	}
	public MovePlayerAction()
	{
	}
	public StoryAction Action
	{
		get
		{
			return StoryAction.MovePlayer;
		}
	}
	public bool GetHardMove()
	{
		return hardMove;
	}
	public void SetHardMove(bool value)
	{
		hardMove = value;
	}
	public int GetX()
	{
		return x;
	}
	public void SetX(int value)
	{
		x = value;
	}
	public int GetY()
	{
		return y;
	}
	public void SetY(int value)
	{
		y = value;
	}
	public int GetSpeed()
	{
		return speed;
	}
	public void SetSpeed(int value)
	{
		speed = value;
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
	public void SetParameters(int mapPointX, int mapPointY, int movementSpeed, bool hardMove)
	{
		x = mapPointX;
		y = mapPointY;
		speed = movementSpeed;
		this.hardMove = hardMove;
	}
	public void LoadParameters(string value)
	{
		parameters = value;
		var s = StoryHelper.SplitParameters(parameters);
		// The script needs at least four fields: X, Y, speed, hardMove.
		SetParameters(PMU.Core.Extensions.ToInt(s[0]), PMU.Core.Extensions.ToInt(s[1]), PMU.Core.Extensions.ToInt(s[2]), PMU.Core.Extensions.ToBool(s[3]));
	}
	public void Execute(Cursor storyboard)
	{
		activeStoryboard = storyboard;
		MyPlayer player = Player.GetMyPlayer();
		player.SetX(x);
		player.SetY(y);
		// The stored integer is cast straight to MovementSpeed with no range check, so a value
		// outside the enum still passes through.
		player.SetSpeed((MovementSpeed)(speed));
		// Same as the NPC move: waiting is set around Next and cleared afterwards.
		if (hardMove)
		{
			storyboard.SetWaiting(true);
			storyboard.Next();
			storyboard.SetWaiting(false);
		}
	}
}
