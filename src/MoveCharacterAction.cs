/*
 * Holds the state of one tile-based character move: target map, move type, range, direction and
 * speed, set by the constructor. It also holds per-step fields (active flag, frame, start tile,
 * pixel offsets, progress) that stay at zero or false until other code sets them. It has no logic
 * of its own; the stepping code reads and writes these properties.
 */
using Client.Logic.Enums;
using Client.Logic.Players;
using System.Runtime.CompilerServices;
using System;

internal sealed class MoveCharacterAction : MoveStepBase
{
	private bool active;
	private int frame;
	private int startX;
	private int startY;
	private int offsetX;
	private int offsetY;
	private int progress;
	private int mapId;
	private int moveType;
	private MoveRange range;
	private int speed;
	private Direction direction;
	/// <summary>
	/// The constructor leaves Active, Frame, StartX/StartY, OffsetX/OffsetY and Progress at their
	/// defaults.
	/// </summary>
	public MoveCharacterAction(int mapId, int mapMoveType, MoveRange moveRange, Direction direction, int speed)
	{
		MapId = mapId;
		MoveType = mapMoveType;
		SetRange(moveRange);
		SetDirection(direction);
		SetSpeed(speed);
	}
	/// <summary>
	/// Always Tile, whatever range or speed was given.
	/// </summary>
	public MoveAnimationType AnimationType
	{
		get
		{
			return MoveAnimationType.Tile;
		}
	}
	public int GetSpeed()
	{
		return speed;
	}
	public void SetSpeed(int value)
	{
		speed = value;
	}
	public Direction GetDirection()
	{
		return direction;
	}
	public void SetDirection(Direction value)
	{
		direction = value;
	}
	public int StartX
	{
		get
		{
			return startX;
		}
		set
		{
			startX = value;
		}
	}
	public int StartY
	{
		get
		{
			return startY;
		}
		set
		{
			startY = value;
		}
	}
	public int OffsetX
	{
		get
		{
			return offsetX;
		}
		set
		{
			offsetX = value;
		}
	}
	public int OffsetY
	{
		get
		{
			return offsetY;
		}
		set
		{
			offsetY = value;
		}
	}
	public int Progress
	{
		get
		{
			return progress;
		}
		set
		{
			progress = value;
		}
	}
	public int MapId
	{
		get
		{
			return mapId;
		}
		set
		{
			mapId = value;
		}
	}
	public int MoveType
	{
		get
		{
			return moveType;
		}
		set
		{
			moveType = value;
		}
	}
	public MoveRange GetRange()
	{
		return range;
	}
	public void SetRange(MoveRange value)
	{
		range = value;
	}
	public bool Active
	{
		get
		{
			return active;
		}
		set
		{
			active = value;
		}
	}
	public int Frame
	{
		get
		{
			return frame;
		}
		set
		{
			frame = value;
		}
	}
}
