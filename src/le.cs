/// <summary>
/// The navigator's target panel: two values in a mode.
/// </summary>
internal sealed class le : HostedPanel
{
	public readonly int FirstValue;

	public readonly int SecondValue;

	public readonly oe Mode;

	public le(string name, int firstValue, int secondValue, oe mode) : base(name)
	{
		FirstValue = firstValue;
		SecondValue = secondValue;
		Mode = mode;
	}
}
