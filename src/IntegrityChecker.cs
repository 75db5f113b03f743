using System.IO;

internal static class IntegrityChecker
{
	/// <summary>
	/// An FNV-1a checksum of the program's own assembly file.
	/// </summary>
	public static long ComputeKey()
	{
		long hash = unchecked((long)14695981039346656037UL);
		foreach (byte b in File.ReadAllBytes(typeof(IntegrityChecker).Assembly.Location))
		{
			hash = unchecked((hash ^ b) * 1099511628211L);
		}
		return hash;
	}
}
