/// <summary>
/// A theme picked by name, held while it is previewed or in use.
/// </summary>
internal sealed class ThemeSelection
{
	private string name;

	public void SetName(string name)
	{
		this.name = name;
	}

	public void Reset()
	{
		name = null;
	}

	public string GetName()
	{
		return name;
	}
}
