/*
 * Covers key bindings written to and read from controls.xml, the storage folder and path helpers,
 * options read back from settings.xml, the string table with no resource, its string cache and the
 * byte-weighted LRU cache.
 */
using System.IO;
using System.Xml;
using PMU.Core;
using SdlDotNet.Input;
using Xunit;

public class SettingsAndStorageTests : TestSetup
{
	[Fact]
	public void KeyBindingsWriteDefaultsThenReadAnEditedFile()
	{
		// With no file, LoadBindings writes the defaults to controls.xml in Root, each as an
		// integer key code in text.
		KeyBindings.LoadBindings();
		string file = Path.Combine(Root, "controls.xml");
		XmlDocument document = new XmlDocument();
		document.Load(file);
		Assert.Equal("273", document.SelectSingleNode("/Controls/Motions/Up").InnerText);
		Assert.Equal("304", document.SelectSingleNode("/Controls/Motions/Actions").InnerText);

		Assert.Equal("102", document.SelectSingleNode("/Controls/Menu/Start").InnerText);

		// A partial file overrides only what it names: Up, Left and Start change, Start 13 reads
		// back as FKey = Key.Return, and Down and Home keep their defaults.
		File.WriteAllText(file, "<Controls><Motions><Up>119</Up><Left>97</Left></Motions><Menu><Start>13</Start></Menu></Controls>");
		KeyBindings.LoadBindings();
		Assert.Equal(Key.Return, KeyBindings.FKey);
		Assert.Equal((Key)119, KeyBindings.UpKey);
		Assert.Equal((Key)97, KeyBindings.LeftKey);
		Assert.Equal(Key.DownArrow, KeyBindings.DownKey);
		Assert.Equal(Key.Home, KeyBindings.HomeKey);
	}

	[Fact]
	public void StorageHelperCreatesTheFoldersAndAnswersForFiles()
	{
		StorageHelper.EnsureDirectories();
		Assert.True(Directory.Exists(Path.Combine(Root, "Music")));
		Assert.True(StorageHelper.DirectoryExists(AppPaths.SoundPath));
		Assert.False(StorageHelper.FileExists("Music/a.xml"));
		File.WriteAllText(Path.Combine(Root, "Music", "a.xml"), "x");
		// A backslash path is resolved under Root with the platform separator, while an absolute
		// path comes back unchanged.
		Assert.True(StorageHelper.FileExists(@"Music\a.xml"));
		Assert.Equal(Path.Combine(Root, "Music", "a.xml"), StorageHelper.ResolvePath(@"Music\a.xml"));
		Assert.Equal("/x/a.xml", StorageHelper.ResolvePath("/x/a.xml"));
	}

	[Fact]
	public void OptionStoreValuesAreReadBackFromTheSettingsFile()
	{
		Assert.True(OptionStore.IsMusicOn());
		// Setting an option writes settings.xml at once, and after AppPaths.Initialize the values
		// read back; Mark, never set, reads false.
		OptionStore.SetOrderView(true);
		OptionStore.SetMaxConnections(7);
		Assert.True(File.Exists(Path.Combine(Root, "settings.xml")));

		AppPaths.Initialize();
		Assert.True(OptionStore.GetOrderView());
		Assert.Equal(7, OptionStore.GetMaxConnections());
		Assert.False(OptionStore.GetMark());
	}

	[Fact]
	public void StringTableAnswersWithoutItsResource()
	{
		// With no resource loaded, GetString is expected to return the id itself as text.
		Assert.Equal("1220747331", StringTable.GetString(1220747331));
	}

	[Fact]
	public void StringCacheFindsOverwritesAndGrows()
	{
		StringTable.StringCache cache = new StringTable.StringCache();
		for (int i = 1; i <= 20; i++)
		{
			cache.Store(i * 16, "v" + i);
		}
		// Keys 16 to 320 in steps of 16 make 20 entries, and storing 32 again overwrites, so the
		// count stays 20; a key never stored gives null.
		cache.Store(32, "again");
		Assert.Equal(20, cache.GetCount());
		Assert.Equal("again", cache.Find(32));
		Assert.Equal("v20", cache.Find(320));
		Assert.Null(cache.Find(5));
	}

	private sealed class Weighed : ICacheable
	{
		/// <summary>
		/// Each entry weighs 40, so a budget of 100 holds two.
		/// </summary>
		public int BytesUsed => 40;
	}

	[Fact]
	public void LRUCacheEvictsTheLeastRecentlyUsedEntry()
	{
		LRUCache<int, Weighed> cache = new LRUCache<int, Weighed>(100);
		cache.Add(1, new Weighed());
		cache.Add(2, new Weighed());
		// Getting 1 marks it recently used, so adding 3 (120 > 100) evicts 2, the least recently
		// used.
		Assert.NotNull(cache.Get(1));
		cache.Add(3, new Weighed());
		Assert.Null(cache.Get(2));
		Assert.NotNull(cache.Get(1));
		Assert.NotNull(cache.Get(3));
	}
}
