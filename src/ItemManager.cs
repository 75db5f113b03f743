/*
 * One shared list of items in the order they were added; IndexOf turns an id into a list position,
 * which GetItem then reads.
 */
using System.Collections.Generic;

/// <summary>
/// The items the client knows of.
/// </summary>
internal sealed class ItemManager
{
	private static readonly ItemManager instance = new ItemManager();

	private readonly List<Item> items = new List<Item>();

	public static ItemManager GetInstance()
	{
		return instance;
	}

	public void Add(Item item)
	{
		items.Add(item);
	}

	public Item GetItem(int index)
	{
		return items[index];
	}

	public int IndexOf(int id)
	{
		// Returns -1 when no item has the id; if ids repeat, the one added first wins.
		return items.FindIndex(item => item.GetId() == id);
	}
}
