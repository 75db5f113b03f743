/*
 * Lazily yields board points: every grid coordinate, or the in-bounds passable neighbours found
 * through the base class's offsets.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using RENVAVEX.Core;

internal sealed class BoardWalker : BoardBase
{
    internal IEnumerable<Point> EnumerateAllPoints()
    {
        // Both bounds are inclusive, and x is the outer loop, so points come column by column.
        for (int x = 0; x <= MaxX; x++)
        for (int y = 0; y <= MaxY; y++)
            yield return new Point(x, y);
    }

    internal IEnumerable<Point> EnumerateNeighbors(int x, int y)
    {
        foreach (var offset in NeighborOffsets)
        {
            int xi = x + offset.X, yi = y + offset.Y;
            if (IsInBounds(xi, yi) && IsPassable(xi, yi))
                yield return new Point(xi, yi);
        }
    }
}
