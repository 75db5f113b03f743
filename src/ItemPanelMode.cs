/// <summary>
/// How the navigator's item panel shows its item.
/// </summary>
internal enum ItemPanelMode
{
	View,
	Edit,
	Confirm
}
