/*
 * A plain container for one story section: id, name, position, start and end indices, started and
 * completed flags, its cursor, and its lists of steps and integer segments. It holds no logic
 * beyond appending steps. The constructor makes both lists empty rather than null, so AddCommand
 * and GetSegments work on a new block at once.
 */
using Client.Logic.Enums;
using System.Collections.Generic;

internal sealed class StoryBlock
{
	#region Fields (10) 
	private List<int> segments;
	private bool started;
	private bool completed;
	private int id;
	private string name;
	private int position;
	private List<SceneStep> commands;
	private Cursor cursor;
	private int startIndex;
	private int endIndex;
	#endregion Fields 
	#region Constructors (1) 
	public StoryBlock()
	{
		SetCommands(new List<SceneStep>());
		SetSegments(new List<int>());
	}
	#endregion Constructors 
	#region Methods (21) 
	#region Gets and Sets (20)
	public List<int> GetSegments()
	{
		return segments;
	}
	public void SetSegments(List<int> value)
	{
		segments = value;
	}
	public bool IsStarted()
	{
		return started;
	}
	public void SetStarted(bool value)
	{
		started = value;
	}
	public bool IsCompleted()
	{
		return completed;
	}
	public void SetCompleted(bool value)
	{
		completed = value;
	}
	public int GetId()
	{
		return id;
	}
	public void SetId(int value)
	{
		id = value;
	}
	public string GetName()
	{
		return name;
	}
	public void SetName(string value)
	{
		name = value;
	}
	public int GetPosition()
	{
		return position;
	}
	public void SetPosition(int value)
	{
		position = value;
	}
	public List<SceneStep> GetCommands()
	{
		return commands;
	}
	/// <summary>
	/// Replaces the list outright. Later AddCommand calls append to the new list, and a null list
	/// would make them throw.
	/// </summary>
	public void SetCommands(List<SceneStep> value)
	{
		commands = value;
	}
	public Cursor GetCursor()
	{
		return cursor;
	}
	public void SetCursor(Cursor value)
	{
		cursor = value;
	}
	public int GetStartIndex()
	{
		return startIndex;
	}
	public void SetStartIndex(int value)
	{
		startIndex = value;
	}
	public int GetEndIndex()
	{
		return endIndex;
	}
	public void SetEndIndex(int value)
	{
		endIndex = value;
	}
	#endregion Gets and Sets 
	public void AddCommand(SceneStep command)
	{
		GetCommands().Add(command);
	}
	#endregion Methods 
}
