/// <summary>
/// Names one item, such as a map, by its id.
/// </summary>
internal sealed class ItemHandle
{
	private readonly int id;

	public ItemHandle(int id)
	{
		this.id = id;
	}

	public int GetId()
	{
		return id;
	}
}
