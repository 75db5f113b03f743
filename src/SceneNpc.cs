using Client.Logic.Graphics;

/// <summary>
/// An NPC taking part in a scene, found by its name and placed on a tile.
/// </summary>
internal sealed class SceneNpc : CharacterSprite
{
	private readonly string name;

	public SceneNpc(string name)
	{
		this.name = name;
	}

	public string GetName()
	{
		return name;
	}
}
