/*
 * A party member's gender, parsed by name from member packets.
 */
namespace Client.Logic.Enums
{
	public enum Sex
	{
		Genderless,
		Male,
		Female
	}
}
