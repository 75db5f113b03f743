namespace Client.Logic.Maps
{
	/// <summary>
	/// What a tile does to whatever steps on it.
	/// </summary>
	public enum TileType
	{
		Walkable,
		Blocked,
		Warp,
		Item,
		NpcAvoid,
		Key,
		KeyOpen,
		Heal,
		Kill,
		Sign,
		Story
	}
}
