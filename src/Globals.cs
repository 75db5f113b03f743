using System;

internal static class Globals
{
	/// <summary>
	/// When set, name tags show a placeholder instead of each player's status.
	/// </summary>
	public static bool StatusHidden;

	/// <summary>
	/// Milliseconds since the system started.
	/// </summary>
	public static int GetTick()
	{
		return Environment.TickCount;
	}

	public static bool IsStatusHidden()
	{
		return StatusHidden;
	}
}
