/// <summary>
/// What the navigator hands to one of its panels; it carries nothing yet.
/// </summary>
internal sealed class ProfileData
{
}
