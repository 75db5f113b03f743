/// <summary>
/// The navigator's profile panel.
/// </summary>
internal sealed class lb : HostedPanel
{
	public readonly du Profile;

	public readonly bool Editable;

	public lb(string name, du profile, bool editable) : base(name)
	{
		Profile = profile;
		Editable = editable;
	}
}
