using System;
using System.Collections.Generic;

namespace Client.Logic.Graphics
{
	/// <summary>
	/// How many frames of each type a sprite sheet holds, and the size of one frame: the sheet is
	/// one row of equal frames, four strips for each multi-direction type.
	/// </summary>
	internal sealed class FrameLayout
	{
		private readonly Dictionary<FrameType, int> frameCounts = new Dictionary<FrameType, int>();
		private int frameWidth;
		private int frameHeight;

		public int GetFrameCount(FrameType type)
		{
			int count;
			return frameCounts.TryGetValue(type, out count) ? count : 0;
		}

		public void SetFrameCount(FrameType type, int count)
		{
			frameCounts[type] = count;
		}

		public int GetFrameWidth()
		{
			return frameWidth;
		}

		public int GetFrameHeight()
		{
			return frameHeight;
		}

		public void SetSurfaceSize(int width, int height)
		{
			int columns = 0;
			foreach (FrameType type in (FrameType[])Enum.GetValues(typeof(FrameType)))
			{
				columns += GetFrameCount(type) * (FrameTypeHelper.IsSingleDirection(type) ? 1 : 4);
			}
			frameWidth = columns == 0 ? width : width / columns;
			frameHeight = height;
		}
	}
}
