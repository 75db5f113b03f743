namespace Client.Logic.Graphics
{
	/// <summary>
	/// The emote a sprite shows: its row in the emote sheet and the frame of it.
	/// </summary>
	public sealed class Emote
	{
		private int index;
		private int frame;

		public int GetIndex()
		{
			return index;
		}

		public void SetIndex(int value)
		{
			index = value;
		}

		public int GetFrame()
		{
			return frame;
		}

		public void SetFrame(int value)
		{
			frame = value;
		}
	}
}
