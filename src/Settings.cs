/// <summary>
/// One compile-time constant string the rest of the program can read.
/// </summary>
internal static class Settings
{
	public const string ClientTitle = "Client";
}
