internal static class Program
{
	private static void Main()
	{
		StorageHelper.InitializeStorage();
		StorageHelper.EnsureDirectories();
		KeyBindings.LoadBindings();
	}
}
