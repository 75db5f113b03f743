/// <summary>
/// The navigator's detail panel.
/// </summary>
internal sealed class bp : HostedPanel
{
	public readonly gc Detail;

	public bp(string name, gc detail) : base(name)
	{
		Detail = detail;
	}
}
