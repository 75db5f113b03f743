using System.Reflection;

/// <summary>
/// Puts made-up tokens into StringTable's cache, so that code comparing with a hidden string can
/// be reached. The tokens are no guess of the hidden text.
/// </summary>
internal static class HiddenStrings
{
	public static void Seed(int id, string token)
	{
		StringTable.StringCache cache = (StringTable.StringCache)typeof(StringTable)
			.GetField("cache", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
		lock (cache)
		{
			cache.Store(id, token);
		}
	}

	/// <summary>
	/// The ids of ImageFileHelper's extension table.
	/// </summary>
	public static void SeedImageExtensions()
	{
		Seed(1220750149, ".tok0");
		Seed(1220750168, ".tok1");
		Seed(1220750163, ".tok2");
		Seed(1220750182, ".tok3");
		Seed(1220750202, ".tok4");
		Seed(1220749453, ".tok5");
		Seed(1220748760, ".tok6");
	}
}
