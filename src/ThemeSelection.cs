/// <summary>
/// A theme picked by name, held while it is previewed or in use.
/// </summary>
internal sealed class ThemeSelection
{
	private string gameName;

	public void LoadGame(string name)
	{
		gameName = name;
	}

	public void ResetGame()
	{
		gameName = null;
	}

	public string UseGameName()
	{
		return gameName;
	}
}
