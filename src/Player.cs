/// <summary>
/// The players this client knows of; the one it plays as is its MyPlayer.
/// </summary>
internal sealed class Player
{
	private static readonly MyPlayer myPlayer = new MyPlayer();

	public static MyPlayer GetMyPlayer()
	{
		return myPlayer;
	}
}
