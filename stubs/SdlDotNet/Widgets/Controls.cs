// Stand-in for SdlDotNet.Widgets (not served by any registry): the plain controls. Each keeps its
// state, draws it, and changes it from the mouse and keys as a user would.
using System;
using System.Collections.Generic;
using System.Drawing;
using SdlDotNet.Core;
using SdlDotNet.Graphics;
using SdlDotNet.Input;

namespace SdlDotNet.Widgets
{
    public class CharRenderOptions
    {
        public CharRenderOptions(Color foreColor)
        {
            ForeColor = foreColor;
        }

        public Color ForeColor { get; }
    }

    public class Label : Widget
    {
        private readonly List<KeyValuePair<string, Color?>> parts = new List<KeyValuePair<string, Color?>>();

        public Label(string name) : base(name)
        {
        }

        public bool AutoSize { get; set; }

        public Color HoverColor { get; set; }

        public override string Text
        {
            get { return string.Concat(parts.ConvertAll(p => p.Key)); }
            set
            {
                parts.Clear();
                AppendText(value);
            }
        }

        public void AppendText(string text)
        {
            parts.Add(new KeyValuePair<string, Color?>(text ?? "", null));
            if (AutoSize)
                Size = Font.SizeText(Text) + new Size(2, 2);
        }

        public void AppendText(string text, CharRenderOptions options)
        {
            parts.Add(new KeyValuePair<string, Color?>(text ?? "", options.ForeColor));
        }

        protected override void DrawContent(Surface buffer)
        {
            if (AutoSize)
                Size = Font.SizeText(Text) + new Size(2, 2);
            int x = 0, y = 0;
            int lineHeight = Font.Face.Height;
            foreach (var part in parts)
            {
                string[] lines = part.Key.Split('\n');
                for (int i = 0; i < lines.Length; i++)
                {
                    if (i > 0)
                    {
                        x = 0;
                        y += lineHeight;
                    }
                    DrawText(buffer, lines[i], part.Value ?? ForeColor, new Point(x, y));
                    x += Font.SizeText(lines[i]).Width;
                }
            }
        }
    }

    public class Button : Widget
    {
        public Button(string name) : base(name)
        {
            BackColor = Color.LightGray;
            BorderStyle = BorderStyle.FixedSingle;
        }

        /// <summary>
        /// A selected button is drawn in its HighlightColor.
        /// </summary>
        public bool Selected { get; set; }

        public Color HighlightColor { get; set; } = Color.SkyBlue;

        protected override void DrawContent(Surface buffer)
        {
            if (Selected)
                buffer.Fill(HighlightColor);
            Size text = Font.SizeText(Text);
            DrawText(buffer, Text, ForeColor, new Point((Width - text.Width) / 2, (Height - text.Height) / 2));
        }
    }

    public class TextBox : Widget
    {
        public TextBox(string name) : base(name)
        {
            BackColor = Color.White;
            BorderStyle = BorderStyle.FixedSingle;
        }

        /// <summary>
        /// Backspace removes the last character; a key that types a character appends it.
        /// </summary>
        public override void OnKeyboardDown(KeyboardEventArgs e)
        {
            base.OnKeyboardDown(e);
            if (e.Key == Key.Backspace)
            {
                if (Text.Length > 0)
                    Text = Text.Substring(0, Text.Length - 1);
            }
            else if (e.Unicode != '\0')
            {
                Text += e.Unicode;
            }
        }

        protected override void DrawContent(Surface buffer)
        {
            DrawText(buffer, Text, ForeColor, new Point(3, (Height - Font.Face.Height) / 2));
        }
    }

    public class CheckBox : Widget
    {
        public CheckBox(string name) : base(name)
        {
        }

        public bool Checked { get; set; }

        protected override void OnClick(MouseButtonEventArgs e)
        {
            Checked = !Checked;
            base.OnClick(e);
        }

        protected override void DrawContent(Surface buffer)
        {
            int side = Math.Min(12, Height - 2);
            Point top = new Point(1, (Height - side) / 2);
            buffer.Draw(new Graphics.Primitives.Box(top, new Size(side, side)), Color.White, false, true);
            buffer.Draw(new Graphics.Primitives.Box(top, new Size(side, side)), Color.Black);
            if (Checked)
                buffer.Draw(new Graphics.Primitives.Box(new Point(top.X + 3, top.Y + 3), new Size(side - 6, side - 6)), Color.Black, false, true);
            DrawText(buffer, Text, ForeColor, new Point(side + 5, (Height - Font.Face.Height) / 2));
        }
    }

    /// <summary>
    /// A whole number kept between Minimum and Maximum; a change raises ValueChanged.
    /// </summary>
    public abstract class RangeWidget : Widget
    {
        private int value;
        private int minimum;
        private int maximum;

        protected RangeWidget(string name, int maximum) : base(name)
        {
            this.maximum = maximum;
        }

        public event EventHandler<ValueChangedEventArgs> ValueChanged;

        /// <summary>
        /// A new range takes the value into it without raising ValueChanged.
        /// </summary>
        public int Minimum
        {
            get { return minimum; }
            set
            {
                minimum = value;
                this.value = Math.Max(minimum, this.value);
            }
        }

        public int Maximum
        {
            get { return maximum; }
            set
            {
                maximum = value;
                this.value = Math.Min(maximum, this.value);
            }
        }

        public int Value
        {
            get { return value; }
            set
            {
                int clamped = Math.Max(Minimum, Math.Min(Maximum, value));
                if (clamped == this.value)
                    return;
                int old = this.value;
                this.value = clamped;
                ValueChanged?.Invoke(this, new ValueChangedEventArgs(old, clamped));
            }
        }
    }

    /// <summary>
    /// A number input; the upper half of the arrow strip on the right steps up, the lower half
    /// down.
    /// </summary>
    public class NumericUpDown : RangeWidget
    {
        public NumericUpDown(string name) : base(name, 100)
        {
            BackColor = Color.White;
            BorderStyle = BorderStyle.FixedSingle;
        }

        protected override void OnClick(MouseButtonEventArgs e)
        {
            if (e.Position.X - X >= Width - 14)
                Value += e.Position.Y - Y < Height / 2 ? 1 : -1;
            base.OnClick(e);
        }

        protected override void DrawContent(Surface buffer)
        {
            DrawText(buffer, Value.ToString(), ForeColor, new Point(3, (Height - Font.Face.Height) / 2));
            buffer.Draw(new Graphics.Primitives.Box(new Point(Width - 14, 0), new Size(13, Height - 1)), Color.LightGray, false, true);
            buffer.Draw(new Graphics.Primitives.Triangle((short)(Width - 11), (short)(Height / 2 - 2), (short)(Width - 3), (short)(Height / 2 - 2), (short)(Width - 7), 3), Color.Black, false, true);
            buffer.Draw(new Graphics.Primitives.Triangle((short)(Width - 11), (short)(Height / 2 + 2), (short)(Width - 3), (short)(Height / 2 + 2), (short)(Width - 7), (short)(Height - 4)), Color.Black, false, true);
        }
    }

    public class PictureBox : Widget
    {
        public PictureBox(string name) : base(name)
        {
        }

        public Surface Image { get; set; }

        public ImageSizeMode SizeMode { get; set; }

        protected override void DrawContent(Surface buffer)
        {
            if (Image == null)
                return;
            if (SizeMode == ImageSizeMode.StretchImage)
                buffer.BlitScaled(Image, new Rectangle(Point.Empty, Size));
            else if (SizeMode == ImageSizeMode.CenterImage)
                buffer.Blit(Image, new Point((Width - Image.Width) / 2, (Height - Image.Height) / 2));
            else
                buffer.Blit(Image, Point.Empty);
        }
    }

    public class ProgressBar : Widget
    {
        public ProgressBar(string name) : base(name)
        {
            BackColor = Color.DimGray;
        }

        public int Minimum { get; set; }

        public int Maximum { get; set; } = 100;

        public int Value { get; set; }

        public Color BarColor { get; set; } = Color.Green;

        /// <summary>
        /// How far the value is from Minimum to Maximum, in whole percent.
        /// </summary>
        public int Percent => Maximum == Minimum ? 0 : (Value - Minimum) * 100 / (Maximum - Minimum);

        protected override void DrawContent(Surface buffer)
        {
            int range = Maximum - Minimum;
            int filled = range <= 0 ? 0 : (Math.Max(Minimum, Math.Min(Maximum, Value)) - Minimum) * Width / range;
            if (filled > 0)
                buffer.Draw(new Graphics.Primitives.Box(Point.Empty, new Size(filled - 1, Height - 1)), BarColor, false, true);
            if (Text.Length > 0)
                DrawText(buffer, Text, ForeColor, new Point(2, (Height - Font.Face.Height) / 2));
        }
    }

    /// <summary>
    /// Counts down Interval milliseconds of ticks, then raises Elapsed, again and again until
    /// stopped.
    /// </summary>
    public class Timer : Widget
    {
        private bool running;
        private int? start;

        public Timer(string name) : base(name)
        {
            Size = Size.Empty;
        }

        public event EventHandler Elapsed;

        public int Interval { get; set; } = 1000;

        public void Start()
        {
            running = true;
            start = null;
        }

        public void Stop()
        {
            running = false;
        }

        public override void OnTick(TickEventArgs e)
        {
            base.OnTick(e);
            if (!running)
                return;
            if (start == null)
                start = e.Tick;
            if (e.Tick - start.Value >= Interval)
            {
                start = e.Tick;
                Elapsed?.Invoke(this, EventArgs.Empty);
            }
        }

        public override void BlitToScreen(Surface destination)
        {
        }
    }

    public static class DrawingSupport
    {
        public static Point GetCenter(Size outer, Size inner)
        {
            return new Point(GetCenter(outer.Width, inner.Width), GetCenter(outer.Height, inner.Height));
        }

        public static int GetCenter(int outer, int inner)
        {
            return (outer - inner) / 2;
        }

        public static bool PointInBounds(Point point, Rectangle bounds)
        {
            return bounds.Contains(point);
        }
    }
}
