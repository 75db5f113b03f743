// Stand-in for SdlDotNet (not served by any registry): shapes drawn onto a surface.
using System.Drawing;

namespace SdlDotNet.Graphics
{
    public interface IPrimitive
    {
        void Draw(System.Drawing.Graphics graphics, Color color, bool fill);
    }
}

namespace SdlDotNet.Graphics.Primitives
{
    public struct Box : IPrimitive
    {
        private readonly Rectangle rectangle;

        public Box(Point location, Size size)
        {
            rectangle = new Rectangle(location, size);
        }

        public Box(Point topLeft, Point bottomRight)
        {
            rectangle = Rectangle.FromLTRB(topLeft.X, topLeft.Y, bottomRight.X, bottomRight.Y);
        }

        public void Draw(System.Drawing.Graphics graphics, Color color, bool fill)
        {
            if (fill)
                using (SolidBrush brush = new SolidBrush(color))
                    graphics.FillRectangle(brush, rectangle.X, rectangle.Y, rectangle.Width + 1, rectangle.Height + 1);
            else
                using (Pen pen = new Pen(color))
                    graphics.DrawRectangle(pen, rectangle);
        }
    }

    public struct Triangle : IPrimitive
    {
        private readonly Point[] points;

        public Triangle(short x1, short y1, short x2, short y2, short x3, short y3)
        {
            points = new[] { new Point(x1, y1), new Point(x2, y2), new Point(x3, y3) };
        }

        public void Draw(System.Drawing.Graphics graphics, Color color, bool fill)
        {
            if (fill)
                using (SolidBrush brush = new SolidBrush(color))
                    graphics.FillPolygon(brush, points);
            else
                using (Pen pen = new Pen(color))
                    graphics.DrawPolygon(pen, points);
        }
    }
}
