/*
 * Holds one track record, the value EntryTable stores under an int key; each property only reads
 * or writes its field, with no validation or change notice. Genre and Encoding use the same enum
 * types that TrackInfo uses for Kind and Format.
 */
using System;
using PMU.Sockets;

internal sealed class TrackRecord
{
    private string label;
    private string creator;
    private string collection;
    private int index;
    private int size;
    private Client.Logic.Enums.TrackKind genre;
    private Client.Logic.Enums.TrackFormat encoding;
    private int score;
    private int priority;
    private int stage;
    private int depth;

    /// <summary>
    /// Sets nothing, so strings start null, numbers 0 and both enums at their zero value.
    /// </summary>
    public TrackRecord()
    {
    }

    public string Label
    {
        get {
            return this.label;
        }
        set {
            this.label = value;  
        }
    }
    
    public string Creator
    {
        get {
            return this.creator;
        }
        set {
            this.creator = value;  
        }
    }

    public string Collection
    {
        get { 
            return this.collection; 
        }
        set { 
            this.collection = value; 
        }
    }

    /// <summary>
    /// Index is a separate field from the key EntryTable.Add receives, and nothing here keeps the
    /// two equal.
    /// </summary>
    public int Index
    {
        get {
            return this.index;
        }
        set {
            this.index = value;
        }
    }

    public int Size
    {
        get {
            return this.size;
        }
        set {
            this.size = value;  
        }
    }

    public Client.Logic.Enums.TrackKind Genre
    {
        get {
            return this.genre;
        }
        set {
            this.genre = value;  
        }
    }

    public Client.Logic.Enums.TrackFormat Encoding
    {
        get {
            return this.encoding;
        }
        set {
            this.encoding = value;  
        }
    }

    /// <summary>
    /// Score, Priority, Stage and Depth take any int, zero or negative included, because the
    /// setters check no range.
    /// </summary>
    public int Score
    {
        get {
            return this.score;
        }
        set {
            this.score = value;
        }
    }

    public int Priority
    {
        get {
            return this.priority;
        }
        set {
            this.priority = value;
        }
    }

    public int Stage
    {
        get {
            return this.stage;
        }
        set {
            this.stage = value;
        }
    }

    public int Depth
    {
        get {
            return this.depth;
        }
        set {
            this.depth = value;
        }
    }
}
