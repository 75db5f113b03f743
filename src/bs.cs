/// <summary>
/// The navigator's detail editing panel.
/// </summary>
internal sealed class bs : HostedPanel
{
	public readonly gc Detail;

	public bs(string name, gc detail) : base(name)
	{
		Detail = detail;
	}
}
