namespace Client.Logic.Enums
{
	/// <summary>
	/// A party member's state; every state but Normal has a row in the theme's status sheet.
	/// </summary>
	public enum PlayerStatus
	{
		Normal,
		Dead,
		Poisoned,
		Sleeping
	}
}
