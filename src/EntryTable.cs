/*
 * Maps int keys to TrackRecord objects through one ListPair, passing indexer reads, writes, Add
 * and Clear straight to it.
 */
using PMU.Sockets;
using PMU.Core;

internal sealed class EntryTable
{
    /// <summary>
    /// Assigned only in the constructor, so Clear empties this same list rather than replacing it.
    /// </summary>
    private ListPair<int, TrackRecord> records;

    internal EntryTable()
    {
        this.records = new ListPair<int, TrackRecord>();
    }

    public TrackRecord this[int index]
    {
        get { 
            return this.records[index];
        }
        set {
            this.records[index] = value; 
        }
    }

    public void Add(int index, TrackRecord data)
    {
        this.records.Add(index, data);
    }

    public void Clear()
    {
        this.records.Clear();
    }
}
