/// <summary>
/// The game session in play, from StartSession until it is ended and reset.
/// </summary>
internal static class Session
{
	public static SessionInfo Current { get; private set; }

	public static bool Running { get; private set; }

	public static void Begin(SessionInfo info)
	{
		Current = info;
		Running = true;
	}

	public static void End()
	{
		Running = false;
	}

	public static void Reset()
	{
		Current = null;
	}
}
