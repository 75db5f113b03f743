/// <summary>
/// The navigator's profile panel.
/// </summary>
internal sealed class ProfilePanel : HostedPanel
{
	public readonly ProfileData Profile;

	public readonly bool Editable;

	public ProfilePanel(string name, ProfileData profile, bool editable) : base(name)
	{
		Profile = profile;
		Editable = editable;
	}
}
