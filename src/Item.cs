/// <summary>
/// An item: its id and its picture in the item sheet.
/// </summary>
internal sealed class Item
{
	private readonly int id;
	private readonly int pic;

	public Item(int id, int pic)
	{
		this.id = id;
		this.pic = pic;
	}

	public int GetId()
	{
		return id;
	}

	public int GetPic()
	{
		return pic;
	}
}
