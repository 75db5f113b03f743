using System;

internal static class Globals
{
	/// <summary>
	/// Milliseconds since the system started.
	/// </summary>
	public static int GetTick()
	{
		return Environment.TickCount;
	}
}
