/*
 * The five movement speeds, from Standing up to Fast.
 */
namespace Client.Logic.Enums
{
	public enum MovementSpeed
	{
		Standing,
		Slow,
		Walking,
		Running,
		Fast
	}
}
