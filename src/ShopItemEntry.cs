namespace Client.Logic.Maps
{
	/// <summary>
	/// An item a shop sells: the item's id and three texts.
	/// </summary>
	internal sealed class ShopItemEntry
	{
		public int Id;

		public string Text1, Text2, Text3;
	}
}
