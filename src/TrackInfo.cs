/*
 * Holds the descriptive fields of one track; each property reads or writes its own backing field
 * with no checks, so any value, null strings and negative numbers included, is kept as given.
 */
using PMU.Sockets;

internal sealed class TrackInfo
{
	private string title;
	private string artist;
	private string album;
	private int number;
	private int length;
	/// <summary>
	/// Kind, Format and Category hold enums from Client.Logic.Enums and start at each enum's zero
	/// value until set.
	/// </summary>
	private Client.Logic.Enums.TrackKind kind;
	private Client.Logic.Enums.TrackFormat format;
	private int rating;
	private int year;
	private int bitrate;
	private int channels;
	private int weight;
	private Client.Logic.Enums.TrackCategory category;
	private bool isFavorite;

	/// <summary>
	/// Sets nothing, so strings start null, numbers start at 0 and IsFavorite starts false.
	/// </summary>
	public TrackInfo()
	{
	}

	public string Title
	{
		get { return this.title; }
		set { this.title = value; }
	}

	public string Artist
	{
		get { return this.artist; }
		set { this.artist = value; }
	}

	public string Album
	{
		get { return this.album; }
		set { this.album = value; }
	}

	public int Number
	{
		get { return this.number; }
		set { this.number = value; }
	}

	public int Length
	{
		get { return this.length; }
		set { this.length = value; }
	}

	public Client.Logic.Enums.TrackKind Kind
	{
		get { return this.kind; }
		set { this.kind = value; }
	}

	public Client.Logic.Enums.TrackFormat Format
	{
		get { return this.format; }
		set { this.format = value; }
	}

	/// <summary>
	/// Rating, Year, Bitrate, Channels and Weight accept any int, since no setter checks a range.
	/// </summary>
	public int Rating
	{
		get { return this.rating; }
		set { this.rating = value; }
	}

	public int Year
	{
		get { return this.year; }
		set { this.year = value; }
	}

	public int Bitrate
	{
		get { return this.bitrate; }
		set { this.bitrate = value; }
	}

	public int Channels
	{
		get { return this.channels; }
		set { this.channels = value; }
	}

	public int Weight
	{
		get { return this.weight; }
		set { this.weight = value; }
	}

	public Client.Logic.Enums.TrackCategory Category
	{
		get { return this.category; }
		set { this.category = value; }
	}

	/// <summary>
	/// The flag is stored and returned as is; nothing in this class sets it except the setter.
	/// </summary>
	public bool IsFavorite
	{
		get { return this.isFavorite; }
		set { this.isFavorite = value; }
	}
}
