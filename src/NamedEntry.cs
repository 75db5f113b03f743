namespace Client.Logic.Maps
{
	/// <summary>
	/// An entry of a catalog, known by its name.
	/// </summary>
	internal sealed class NamedEntry
	{
		public NamedEntry(string name)
		{
			Name = name;
		}

		public string Name { get; }
	}
}
