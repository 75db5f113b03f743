/*
 * Picks a file name that exists by testing folder prefix A plus name B with File.Exists; A and B
 * are joined by plain concatenation.
 */
using System.Text;
using System.IO;

using PMU.Core;

internal sealed class FileLocator
{
    // Find a file with one of the known extensions
    public static string FindExistingFile(string A, string B)
    {
        // The first extension, in array order, whose file exists wins; null means none did.
        string[] ExtentionArray = {StringTable.GetString(1220743162),
             StringTable.GetString(1220742925),
             StringTable.GetString(1220742912) };

        // Test
        for (int i = 0; i < ExtentionArray.Length; i++)
        {
            if (File.Exists(A + B + ExtentionArray[i]))
            {
                return A + B + ExtentionArray[i];
            }
        }
        return null;
    }

    // Get File
    public static string NormalizeFileName(string A, string B)
    {
        if (File.Exists(A + B))
        {
            return B;
        }
        // This is tried only when B is missing as given, and it returns the name, not A plus the
        // name.
        if (File.Exists(A + Path.ChangeExtension(B, StringTable.GetString(1220742925))))
        {
            return Path.ChangeExtension(B, StringTable.GetString(1220742925));
        }
        return B;
    }
}
