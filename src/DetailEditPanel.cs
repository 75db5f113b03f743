/// <summary>
/// The navigator's detail editing panel.
/// </summary>
internal sealed class DetailEditPanel : HostedPanel
{
	public readonly DetailData Detail;

	public DetailEditPanel(string name, DetailData detail) : base(name)
	{
		Detail = detail;
	}
}
