namespace Client.Logic.Maps
{
	/// <summary>
	/// The names of the map events, from MapEvents.txt.
	/// </summary>
	internal sealed class MapEventCatalog : NameCatalog
	{
		public static readonly MapEventCatalog Instance = new MapEventCatalog();

		private MapEventCatalog() : base("MapEvents.txt")
		{
		}
	}
}
