/// <summary>
/// The navigator's countdown panel.
/// </summary>
internal sealed class CountdownPanel : HostedPanel
{
	public readonly string CountdownText;

	public readonly int Seconds;

	public CountdownPanel(string name, string text, int seconds) : base(name)
	{
		CountdownText = text;
		Seconds = seconds;
	}
}
