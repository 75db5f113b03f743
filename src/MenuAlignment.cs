/*
 * Whether a menu is laid out with no alignment or centered.
 */
namespace Client.Logic.Enums
{
	internal enum MenuAlignment
	{
		None,
		Center
	}
}
