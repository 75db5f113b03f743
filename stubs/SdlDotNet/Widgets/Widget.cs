// Stand-in for SdlDotNet.Widgets (not served by any registry): the widget base. A widget keeps
// its state, draws itself into its Buffer when blitted, and turns a mouse down and up on itself
// into Click.
using System;
using System.Drawing;
using SdlDotNet.Core;
using SdlDotNet.Graphics;
using SdlDotNet.Input;

namespace SdlDotNet.Widgets
{
    public enum ImageSizeMode
    {
        Normal,
        StretchImage,
        CenterImage,
        AutoSize
    }

    public enum BorderStyle
    {
        None,
        FixedSingle
    }

    /// <summary>
    /// A mouse button event for a widget: Position is in the coordinates of the widget's parent,
    /// ScreenPosition in those of the screen.
    /// </summary>
    public class MouseButtonEventArgs : EventArgs
    {
        public MouseButtonEventArgs(Input.MouseButtonEventArgs mouseEventArgs, Point position)
        {
            MouseEventArgs = mouseEventArgs;
            Position = position;
        }

        public Input.MouseButtonEventArgs MouseEventArgs { get; }

        public Point Position { get; }

        public Point ScreenPosition => MouseEventArgs.Position;
    }

    public class ValueChangedEventArgs : EventArgs
    {
        public ValueChangedEventArgs(int oldValue, int newValue)
        {
            OldValue = oldValue;
            NewValue = newValue;
        }

        public int OldValue { get; }

        public int NewValue { get; }
    }

    public class Widget
    {
        internal static readonly Graphics.Font DefaultFont = new Graphics.Font(null, 12);

        private Size size;
        private bool pressed;

        public Widget(string name)
        {
            Name = name;
            size = new Size(100, 20);
        }

        public event EventHandler<MouseButtonEventArgs> Click;

        public event EventHandler Paint;

        public event EventHandler Resized;

        public string Name { get; set; }

        public ContainerWidget Parent { get; set; }

        public Point Location { get; set; }

        public int X => Location.X;

        public int Y => Location.Y;

        public Size Size
        {
            get { return size; }
            set
            {
                if (size == value)
                    return;
                size = value;
                Resized?.Invoke(this, EventArgs.Empty);
            }
        }

        public int Width => Size.Width;

        public int Height => Size.Height;

        public virtual Rectangle Bounds => new Rectangle(Location, Size);

        public bool Visible { get; set; } = true;

        /// <summary>
        /// True while the widget is drawn over its siblings and takes their clicks, as an open
        /// list does.
        /// </summary>
        public virtual bool OnTop => false;

        public Color BackColor { get; set; } = Color.Transparent;

        public Color ForeColor { get; set; } = Color.Black;

        public Graphics.Font Font { get; set; } = DefaultFont;

        public virtual string Text { get; set; } = "";

        public Surface BackgroundImage { get; set; }

        public ImageSizeMode BackgroundImageSizeMode { get; set; }

        public BorderStyle BorderStyle { get; set; }

        public Color BorderColor { get; set; } = Color.Black;

        public int BorderWidth { get; set; } = 1;

        /// <summary>
        /// What the widget drew last, the size of the widget.
        /// </summary>
        public Surface Buffer { get; private set; }

        public virtual void OnMouseDown(MouseButtonEventArgs e)
        {
            pressed = true;
        }

        public virtual void OnMouseUp(MouseButtonEventArgs e)
        {
            bool click = pressed && Bounds.Contains(e.Position);
            pressed = false;
            if (click)
                OnClick(e);
        }

        protected virtual void OnClick(MouseButtonEventArgs e)
        {
            Click?.Invoke(this, e);
        }

        public virtual void OnMouseMotion(MouseMotionEventArgs e)
        {
        }

        public virtual void OnKeyboardDown(KeyboardEventArgs e)
        {
        }

        public virtual void OnKeyboardUp(KeyboardEventArgs e)
        {
        }

        public virtual void OnTick(TickEventArgs e)
        {
        }

        /// <summary>
        /// Gives this widget the keys of its parent, and its window the keys of the screen.
        /// </summary>
        public virtual void Focus()
        {
            if (Parent != null)
            {
                Parent.FocusedWidget = this;
                Parent.Focus();
            }
        }

        public virtual void FreeResources()
        {
            Buffer?.Close();
            Buffer = null;
        }

        /// <summary>
        /// Widgets are drawn anew each time they are blitted, so this only marks the wish.
        /// </summary>
        public void RequestRedraw()
        {
        }

        public virtual void BlitToScreen(Surface destination)
        {
            if (!Visible)
                return;
            Render();
            destination.Blit(Buffer, Location);
        }

        /// <summary>
        /// Draws the widget into its Buffer: background, background image, its own content, then
        /// whatever its Paint handlers add.
        /// </summary>
        protected void Render()
        {
            if (Buffer == null || Buffer.Size != Size)
            {
                Buffer?.Close();
                Buffer = new Surface(Size.Width, Size.Height);
            }
            Buffer.Fill(BackColor);
            if (BackgroundImage != null)
            {
                if (BackgroundImageSizeMode == ImageSizeMode.StretchImage)
                    Buffer.BlitScaled(BackgroundImage, new Rectangle(Point.Empty, Size));
                else
                    Buffer.Blit(BackgroundImage, Point.Empty);
            }
            DrawContent(Buffer);
            Paint?.Invoke(this, EventArgs.Empty);
            if (BorderStyle == BorderStyle.FixedSingle)
                DrawBorder();
        }

        protected virtual void DrawContent(Surface buffer)
        {
        }

        protected void DrawBorder()
        {
            for (int i = 0; i < BorderWidth; i++)
                Buffer.Draw(new Graphics.Primitives.Box(new Point(i, i), new Size(Width - 1 - 2 * i, Height - 1 - 2 * i)), BorderColor);
        }

        protected void DrawText(Surface buffer, string text, Color color, Point point)
        {
            buffer.DrawText(text, Font, color, point);
        }
    }
}
