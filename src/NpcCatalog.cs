namespace Client.Logic.Maps
{
	/// <summary>
	/// The names of the NPCs, from Npcs.txt.
	/// </summary>
	internal sealed class NpcCatalog : NameCatalog
	{
		public static readonly NpcCatalog Instance = new NpcCatalog();

		private NpcCatalog() : base("Npcs.txt")
		{
		}
	}
}
