/// <summary>
/// The players this client knows of: the one it plays as, and that player's party of four.
/// </summary>
internal sealed class Player
{
	private static readonly Player instance = new Player();

	private static readonly MyPlayer myPlayer = new MyPlayer();

	private readonly TeamMember[] myPlayers = { new TeamMember(), new TeamMember(), new TeamMember(), new TeamMember() };

	public static Player GetInstance()
	{
		return instance;
	}

	public static MyPlayer GetMyPlayer()
	{
		return myPlayer;
	}

	public TeamMember[] GetMyPlayers()
	{
		return myPlayers;
	}

	/// <summary>
	/// The index in ItemManager of the item with the id, or -1.
	/// </summary>
	public int ItemWithID(int id)
	{
		return ItemManager.GetInstance().IndexOf(id);
	}
}
