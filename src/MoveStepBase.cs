using Client.Logic.Enums;

/// <summary>
/// A step of a move: how it is shown, a tile unless a step says otherwise.
/// </summary>
internal abstract class MoveStepBase
{
	public virtual MoveAnimationType MoveType
	{
		get { return MoveAnimationType.Tile; }
	}
}
