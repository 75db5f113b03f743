/// <summary>
/// How the navigator's item panel shows its item.
/// </summary>
internal enum oe
{
	View,
	Edit,
	Confirm
}
