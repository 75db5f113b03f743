/// <summary>
/// The navigator's detail panel.
/// </summary>
internal sealed class DetailPanel : HostedPanel
{
	public readonly DetailData Detail;

	public DetailPanel(string name, DetailData detail) : base(name)
	{
		Detail = detail;
	}
}
