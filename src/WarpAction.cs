/*
 * A story step that moves the player to another map. It holds a map id string and X/Y target
 * values, set directly or parsed from a three-field script. Execute sends a packet and then
 * advances the cursor.
 */
using Client.Logic.Enums;
using System;

internal sealed class WarpAction : SceneStep
{
	private int targetX;
	private int targetY;
	private string mapId;
	private string parameters; 
	public WarpAction(string mapid, int x, int y)
	{
		SetDestination(mapid, x, y);
	}
	public WarpAction()
	{
	}
	public StoryAction Action
	{
		get
		{
			return StoryAction.Warp;
		}
	}
	public int GetY()
	{
		return targetY;
	}
	public void SetY(int value)
	{
		targetY = value;
	}
	/// <summary>
	/// Reads and writes targetX, the same field SetDestination fills from its x argument.
	/// </summary>
	public int GetMapIndex()
	{
		return targetX;
	}
	public void SetMapIndex(int value)
	{
		targetX = value;
	}
	public string GetMapName()
	{
		return mapId;
	}
	public void SetMapName(string value)
	{
		mapId = value;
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
	public void SetDestination(string mapid, int x, int y)
	{
		mapId = mapid;
		targetX = x;
		targetY = y;
	}
	public void LoadParameters(string value)
	{
		parameters = value;
		var s = StoryHelper.SplitParameters(parameters);
		// The script needs at least three fields: map id, X, Y.
		SetDestination(s[0], PMU.Core.Extensions.ToInt(s[1]), PMU.Core.Extensions.ToInt(s[2]));
	}
	public void Execute(Cursor storyboard)
	{
		// The packet text is a fixed table string and does not include the stored map or
		// coordinates.
		ServerConnection.SendPacket(PMU.Sockets.TcpPacket.CreatePacket(StringTable.GetString(1220764917)));
		// Unlike the move steps, waiting is left set after Next, not cleared here.
		storyboard.SetWaiting(true);
		storyboard.Next();
	}
}
