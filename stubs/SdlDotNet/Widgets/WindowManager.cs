// Stand-in for SdlDotNet.Widgets (not served by any registry): holds the open windows, routes the
// screen's mouse, keys and ticks to them and draws them onto Video.Screen.
using System.Collections.Generic;
using System.Drawing;
using SdlDotNet.Core;
using SdlDotNet.Graphics;
using SdlDotNet.Input;

namespace SdlDotNet.Widgets
{
    public static class WindowManager
    {
        private static readonly List<Window> windows = new List<Window>();
        private static Window pressedWindow;

        static WindowManager()
        {
            Events.Tick += (s, e) => Tick(e);
            Events.MouseButtonDown += (s, e) => MouseDown(e);
            Events.MouseButtonUp += (s, e) => MouseUp(e);
            Events.MouseMotion += (s, e) => TopmostAt(e.Position)?.OnMouseMotion(e);
            Events.KeyboardDown += (s, e) => ActiveWindow?.OnKeyboardDown(e);
            Events.KeyboardUp += (s, e) => ActiveWindow?.OnKeyboardUp(e);
        }

        /// <summary>
        /// The window that gets the keys: the last one added, clicked or focused.
        /// </summary>
        public static Window ActiveWindow { get; private set; }

        public static IList<Window> Windows => windows.AsReadOnly();

        /// <summary>
        /// Adds a window and gives it the keys; it takes the place of an open window of its name.
        /// </summary>
        public static void AddWindow(Window window)
        {
            windows.RemoveAll(w => w != window && w.Name == window.Name);
            if (!windows.Contains(window))
                windows.Add(window);
            ActiveWindow = window;
        }

        public static void RemoveWindow(Window window)
        {
            windows.Remove(window);
            if (ActiveWindow == window)
                ActiveWindow = windows.Count > 0 ? windows[windows.Count - 1] : null;
        }

        public static Window FindWindow(string name)
        {
            return windows.Find(w => w.Name == name);
        }

        /// <summary>
        /// Brings a windowed window to the front and gives it the keys.
        /// </summary>
        public static void Activate(Window window)
        {
            if (!windows.Contains(window))
                return;
            if (window.Windowed)
            {
                windows.Remove(window);
                windows.Add(window);
            }
            ActiveWindow = window;
        }

        public static void Tick(TickEventArgs e)
        {
            foreach (Window window in windows.ToArray())
                window.OnTick(e);
            if (Video.Screen != null)
                DrawWindows(Video.Screen);
        }

        public static void DrawWindows(Surface screen)
        {
            screen.Fill(Color.Black);
            foreach (Window window in windows.ToArray())
                window.BlitToScreen(screen);
        }

        public static void MouseDown(Input.MouseButtonEventArgs e)
        {
            pressedWindow = TopmostAt(e.Position);
            if (pressedWindow == null)
                return;
            Activate(pressedWindow);
            pressedWindow.OnMouseDown(new MouseButtonEventArgs(e, e.Position));
        }

        public static void MouseUp(Input.MouseButtonEventArgs e)
        {
            Window window = pressedWindow ?? TopmostAt(e.Position);
            pressedWindow = null;
            window?.OnMouseUp(new MouseButtonEventArgs(e, e.Position));
        }

        private static Window TopmostAt(Point point)
        {
            for (int i = windows.Count - 1; i >= 0; i--)
            {
                if (windows[i].Visible && windows[i].Bounds.Contains(point))
                    return windows[i];
            }
            return null;
        }
    }
}
