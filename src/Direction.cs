/*
 * Four directions, valued 0 to 3 in the order declared.
 */
namespace Client.Logic.Enums
{
	internal enum Direction
	{
		Up,
		Down,
		Left,
		Right
	}
}
