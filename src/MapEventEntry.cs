namespace Client.Logic.Maps
{
	/// <summary>
	/// A map event placed by the editor: the event's id, its four numbers, tag and four flags.
	/// </summary>
	internal sealed class MapEventEntry
	{
		public int Id, Data1, Data2, Data3, Data4;

		public string Tag;

		public bool Flag1, Flag2, Flag3, Flag4;
	}
}
