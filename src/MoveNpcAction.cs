/*
 * A story step that places every scripted NPC with a given name at a map tile. It can also advance
 * the cursor at once. Parameters come either from the constructor or from a script string split
 * into name, x, y, animation and a hide flag. Execute only repositions matching NPCs; the
 * animation value is stored but not used there.
 */
using Client.Logic.Enums;
using System.Runtime.CompilerServices;
using System;
using PMU.Core;

internal sealed class MoveNpcAction : SceneStep
{
	private string npcName;
	private bool hideAfter;
	/// <summary>
	/// Set on each Execute and not read again in this class.
	/// </summary>
	private Cursor activeStoryboard;
	private int x;
	private int y;
	private int animation;
	private string parameters; 
	public MoveNpcAction(string name, int mapPointX, int mapPointY, int animation, bool hideAfter)
	{
		SetParameters(name, mapPointX, mapPointY, animation, hideAfter);
	}
	public MoveNpcAction()
	{
	}
	public StoryAction Action
	{
		get
		{
			return StoryAction.MoveFNPC;
		}
	}
	public string GetNpcName()
	{
		return npcName;
	}
	public void SetNpcName(string value)
	{
		npcName = value;
	}
	public string Parameters
	{
		get
		{
			return parameters;
		}
	}
	public bool GetHideAfter()
	{
		return hideAfter;
	}
	public void SetHideAfter(bool value)
	{
		hideAfter = value;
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
	public int GetAnimation()
	{
		return animation;
	}
	public void SetAnimation(int value)
	{
		animation = value;
	}
	public bool IsBlocking
	{
		get
		{
			return false;
		}
	}
	public void SetParameters(string npcName, int mapPointX, int mapPointY, int animation, bool hideAfter)
	{
		this.npcName = npcName;
		x = mapPointX;
		y = mapPointY;
		this.animation = animation;
		this.hideAfter = hideAfter;
	}
	public void LoadParameters(string value)
	{
		parameters = value;
		var s = StoryHelper.SplitParameters(parameters);
		// The script must split into at least five fields in this order: name, X, Y, animation,
		// hideAfter. Fewer fields make the indexing throw.
		SetParameters(s[0], PMU.Core.Extensions.ToInt(s[1]), PMU.Core.Extensions.ToInt(s[2]), PMU.Core.Extensions.ToInt(s[3]), PMU.Core.Extensions.ToBool(s[4]));
	}
	public void Execute(Cursor storyboard)
	{
		activeStoryboard = storyboard;
		int i = 0;
		// Every NPC whose name matches exactly (ordinal ==) is moved, so duplicates all land on
		// the same tile. No match is a silent no-op.
		while (i < storyboard.GetNpcs().Count)
		{
			if (storyboard.GetNpcs()[i].GetName() == npcName)
			{
				storyboard.GetNpcs()[i].SetX(x);
				storyboard.GetNpcs()[i].SetY(y);
			}
			i++;
		}
		// The cursor is marked waiting while Next runs, then cleared, so the next step starts
		// during this Execute.
		if (hideAfter)
		{
			storyboard.SetWaiting(true);
			storyboard.Next();
			storyboard.SetWaiting(false);
		}
	}
}
