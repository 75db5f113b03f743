/// <summary>
/// The navigator's target panel: two values in a mode.
/// </summary>
internal sealed class TargetPanel : HostedPanel
{
	public readonly int FirstValue;

	public readonly int SecondValue;

	public readonly ItemPanelMode Mode;

	public TargetPanel(string name, int firstValue, int secondValue, ItemPanelMode mode) : base(name)
	{
		FirstValue = firstValue;
		SecondValue = secondValue;
		Mode = mode;
	}
}
