using System;
using System.IO;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Gives each test a fresh, empty start folder for the program's files.
/// </summary>
public abstract class TestSetup : IDisposable
{
	protected readonly string Root;

	protected TestSetup()
	{
		Root = Path.Combine(Path.GetTempPath(), "client-tests-" + Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(Root);
		Environment.CurrentDirectory = Root;
		StorageHelper.InitializeStorage();
		StorageHelper.EnsureDirectories();
	}

	public void Dispose()
	{
		Environment.CurrentDirectory = Path.GetTempPath();
		Directory.Delete(Root, true);
	}
}
