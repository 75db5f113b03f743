// Stand-in for SdlDotNet.Widgets (not served by any registry): a top-level window with an
// optional title bar, held and drawn by the WindowManager.
using System.Drawing;
using SdlDotNet.Graphics;

namespace SdlDotNet.Widgets
{
    /// <summary>
    /// Window and TitleBar keep a title strip above a client area. When Windowed, Bounds grows by
    /// TitleBarHeight and the buffer is drawn that far lower. Mouse presses and releases above that
    /// line go to the title bar, which PlaceTitleBar moves to the window's top edge and widens to
    /// it each time before use.
    /// </summary>
    public class TitleBar : ContainerWidget
    {
        public TitleBar(Window window) : base(window.Name + "_titleBar")
        {
            BackColor = Color.SteelBlue;
            ForeColor = Color.White;
            CloseButton = new Button(window.Name + "_close") { Text = "x", Size = new Size(18, 16) };
            CloseButton.Click += (s, e) => window.Close();
            AddWidget(CloseButton);
        }

        public Button CloseButton { get; }

        protected override void DrawContent(Surface buffer)
        {
            CloseButton.Location = new Point(Width - CloseButton.Width - 2, 2);
            DrawText(buffer, Text, ForeColor, new Point(4, 3));
            base.DrawContent(buffer);
        }
    }

    public class Window : ContainerWidget
    {
        public const int TitleBarHeight = 20;

        public Window(string name) : base(name)
        {
            BackColor = Color.WhiteSmoke;
            TitleBar = new TitleBar(this);
        }

        public TitleBar TitleBar { get; }

        /// <summary>
        /// A windowed window has a title bar above its client area.
        /// </summary>
        public bool Windowed { get; set; }

        public bool ShowInWindowSwitcher { get; set; } = true;

        public override string Text
        {
            get { return TitleBar.Text; }
            set { TitleBar.Text = value; }
        }

        public override Rectangle Bounds => Windowed
            ? new Rectangle(Location.X, Location.Y, Width, Height + TitleBarHeight)
            : base.Bounds;

        protected override Point ClientOrigin => Windowed ? new Point(Location.X, Location.Y + TitleBarHeight) : Location;

        /// <summary>
        /// Marks the end of the window's set-up.
        /// </summary>
        public void LoadComplete()
        {
        }

        public override void Focus()
        {
            WindowManager.Activate(this);
        }

        public virtual void Close()
        {
            WindowManager.RemoveWindow(this);
            FreeResources();
        }

        public override void OnMouseDown(MouseButtonEventArgs e)
        {
            if (Windowed && e.Position.Y < Location.Y + TitleBarHeight)
                PlaceTitleBar().OnMouseDown(e);
            else
                base.OnMouseDown(e);
        }

        public override void OnMouseUp(MouseButtonEventArgs e)
        {
            if (Windowed && e.Position.Y < Location.Y + TitleBarHeight)
                PlaceTitleBar().OnMouseUp(e);
            else
                base.OnMouseUp(e);
        }

        private TitleBar PlaceTitleBar()
        {
            TitleBar.Location = Location;
            TitleBar.Size = new Size(Width, TitleBarHeight);
            return TitleBar;
        }

        public override void BlitToScreen(Surface destination)
        {
            if (!Visible)
                return;
            Render();
            if (Windowed)
            {
                PlaceTitleBar().BlitToScreen(destination);
                destination.Blit(Buffer, ClientOrigin);
            }
            else
            {
                destination.Blit(Buffer, Location);
            }
        }
    }
}
