namespace Client.Logic.Graphics
{
	/// <summary>
	/// Something drawn on the map: its tile and the emote it shows.
	/// </summary>
	public abstract class CharacterSprite
	{
		private int x;
		private int y;

		public Emote Emote { get; } = new Emote();

		public int GetX()
		{
			return x;
		}

		public void SetX(int value)
		{
			x = value;
		}

		public int GetY()
		{
			return y;
		}

		public void SetY(int value)
		{
			y = value;
		}
	}
}
