/// <summary>
/// What a session is started with; it carries nothing yet.
/// </summary>
internal sealed class SessionInfo
{
}
