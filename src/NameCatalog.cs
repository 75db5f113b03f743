using System.IO;

namespace Client.Logic.Maps
{
	/// <summary>
	/// Names by id from a data file in the start folder, one name a line: line 1 names id 1. An id
	/// the file does not name is named by its number.
	/// </summary>
	internal abstract class NameCatalog
	{
		private readonly string fileName;

		protected NameCatalog(string fileName)
		{
			this.fileName = fileName;
		}

		public NamedEntry Get(int id)
		{
			string[] names = StorageHelper.FileExists(fileName) ? File.ReadAllLines(StorageHelper.ResolvePath(fileName)) : new string[0];
			return new NamedEntry(id >= 1 && id <= names.Length ? names[id - 1] : id.ToString());
		}
	}
}
