/*
 * Walks an XmlReader and turns each start element with one given name into a TextEntry added to
 * Entries.
 */
using System.Collections.Generic;
using System.Text;
using System.Xml;

internal sealed class XmlEntryReader
{
	private List<TextEntry> entries;

	public XmlEntryReader()
	{
		this.entries = new List<TextEntry>();
	}

	public List<TextEntry> Entries
	{
		get { 
            return this.entries; 
        }
	}

	public void Load(XmlReader reader)
	{
		while (reader.Read())
		{
			if (reader.IsStartElement())
			{
				if (reader.Name == StringTable.GetString(1220742393))
				{
					// ReadSubtree limits ReadEntry to this element's content; disposing it moves
					// the outer reader to the element's end.
					using (XmlReader reader2 = reader.ReadSubtree())
					{
						this.entries.Add(this.ReadEntry(reader2));
					}
				}
			}
		}
	}

	private TextEntry ReadEntry(XmlReader reader)
	{
		TextEntry entry = new TextEntry();
		while (reader.Read())
		{
			if (reader.IsStartElement())
			{
				// If the child repeats, the last text read wins; with none, Text stays null.
				if (reader.Name == StringTable.GetString(1220742157))
				{
					entry.Text = reader.ReadString();
				}
			}
		}
		return entry;
	}
}
