/// <summary>
/// The navigator's options panel.
/// </summary>
internal sealed class OptionsPanel : HostedPanel
{
	public OptionsPanel(string name) : base(name)
	{
	}
}
