/// <summary>
/// An NPC taking part in a scene, found by its name and placed on a tile.
/// </summary>
internal sealed class SceneNpc
{
	private readonly string name;
	private int x;
	private int y;

	public SceneNpc(string name)
	{
		this.name = name;
	}

	public string GetName()
	{
		return name;
	}

	public int GetX()
	{
		return x;
	}

	public void SetX(int value)
	{
		x = value;
	}

	public int GetY()
	{
		return y;
	}

	public void SetY(int value)
	{
		y = value;
	}
}
