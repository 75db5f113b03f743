/// <summary>
/// The navigator's countdown panel.
/// </summary>
internal sealed class jy : HostedPanel
{
	public readonly string CountdownText;

	public readonly int Seconds;

	public jy(string name, string text, int seconds) : base(name)
	{
		CountdownText = text;
		Seconds = seconds;
	}
}
