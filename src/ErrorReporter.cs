using System;
using System.IO;

/// <summary>
/// Reports an error that the program goes on after: it is added to errors.log in the start
/// folder.
/// </summary>
internal static class ErrorReporter
{
	public static void Report(Exception ex)
	{
		lock (typeof(ErrorReporter))
		{
			File.AppendAllText(AppPaths.StartPath + "errors.log", DateTime.Now.ToString("s") + " " + ex + Environment.NewLine);
		}
	}
}
