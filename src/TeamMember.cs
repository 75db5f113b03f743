using Client.Logic.Enums;

/// <summary>
/// One member of the player's party.
/// </summary>
internal sealed class TeamMember
{
	public bool In;
	public int Sprite, Level, Equipment, HP, MaxHP, Mana;
	public Sex Gender;
	public PlayerStatus Status;

	public bool IsIn() => In;

	public int GetSprite() => Sprite;

	public int GetLevel() => Level;

	public Sex GetGender() => Gender;

	public PlayerStatus GetStatus() => Status;

	/// <summary>
	/// The id of the item the member holds; zero or less for none.
	/// </summary>
	public int GetEquipment() => Equipment;

	public int GetHP() => HP;

	public int GetMaxHP() => MaxHP;

	public int GetMana() => Mana;
}
