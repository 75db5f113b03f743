using System.Collections.Generic;
using System.Drawing;

namespace RENVAVEX.Core
{
	/// <summary>
	/// A board of tiles from (0, 0) to (MaxX, MaxY), both inclusive, some of them blocked.
	/// </summary>
	internal class BoardBase
	{
		protected static readonly Point[] NeighborOffsets = { new Point(0, -1), new Point(1, 0), new Point(0, 1), new Point(-1, 0) };

		public int MaxX { get; set; }

		public int MaxY { get; set; }

		public HashSet<Point> Blocked { get; } = new HashSet<Point>();

		public bool IsInBounds(int x, int y)
		{
			return x >= 0 && y >= 0 && x <= MaxX && y <= MaxY;
		}

		public bool IsPassable(int x, int y)
		{
			return !Blocked.Contains(new Point(x, y));
		}
	}
}
