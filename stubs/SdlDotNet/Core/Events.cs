// Stand-in for SdlDotNet (not served by any registry): the event loop. Run shows Video.Screen in
// a WinForms window, raises Tick about thirty times a second and passes on the window's mouse and
// keyboard input.
using System;
using System.Drawing;
using SdlDotNet.Input;
using Forms = System.Windows.Forms;

namespace SdlDotNet.Core
{
    public class TickEventArgs : EventArgs
    {
        public TickEventArgs(int tick)
        {
            Tick = tick;
        }

        public int Tick { get; }
    }

    public static class Events
    {
        private static Forms.Form form;

        public static event EventHandler<TickEventArgs> Tick;

        public static event EventHandler Quit;

        public static event EventHandler<KeyboardEventArgs> KeyboardDown;

        public static event EventHandler<KeyboardEventArgs> KeyboardUp;

        public static event EventHandler<MouseButtonEventArgs> MouseButtonDown;

        public static event EventHandler<MouseButtonEventArgs> MouseButtonUp;

        public static event EventHandler<MouseMotionEventArgs> MouseMotion;

        /// <summary>
        /// True while Run's window is open.
        /// </summary>
        public static bool IsRunning => form != null;

        public static void Run()
        {
            form = new ScreenForm();
            Forms.Timer timer = new Forms.Timer { Interval = 33 };
            timer.Tick += (s, e) =>
            {
                Tick?.Invoke(null, new TickEventArgs(Environment.TickCount));
                form.Invalidate();
            };
            timer.Start();
            Forms.Application.Run(form);
            timer.Stop();
            form = null;
            Quit?.Invoke(null, EventArgs.Empty);
        }

        public static void QuitApplication()
        {
            form?.Close();
        }

        private sealed class ScreenForm : Forms.Form
        {
            public ScreenForm()
            {
                Text = "Client";
                ClientSize = Graphics.Video.Screen.Size;
                FormBorderStyle = Forms.FormBorderStyle.FixedSingle;
                StartPosition = Forms.FormStartPosition.Manual;
                Location = Point.Empty;
                DoubleBuffered = true;
                KeyPreview = true;
            }

            protected override void OnPaint(Forms.PaintEventArgs e)
            {
                using (Bitmap screen = Graphics.Video.Screen.Bitmap)
                    e.Graphics.DrawImageUnscaled(screen, 0, 0);
            }

            protected override void OnMouseDown(Forms.MouseEventArgs e)
            {
                MouseButtonDown?.Invoke(null, new MouseButtonEventArgs(ToButton(e.Button), true, e.Location));
            }

            protected override void OnMouseUp(Forms.MouseEventArgs e)
            {
                MouseButtonUp?.Invoke(null, new MouseButtonEventArgs(ToButton(e.Button), false, e.Location));
            }

            protected override void OnMouseMove(Forms.MouseEventArgs e)
            {
                MouseMotion?.Invoke(null, new MouseMotionEventArgs(e.Location));
            }

            protected override bool ProcessCmdKey(ref Forms.Message msg, Forms.Keys keyData)
            {
                // Arrow keys, Tab and Return reach the game instead of moving the form's focus.
                OnKeyDown(new Forms.KeyEventArgs(keyData));
                return true;
            }

            protected override void OnKeyDown(Forms.KeyEventArgs e)
            {
                KeyboardDown?.Invoke(null, new KeyboardEventArgs(ToKey(e.KeyCode), ToChar(e)));
            }

            protected override void OnKeyUp(Forms.KeyEventArgs e)
            {
                KeyboardUp?.Invoke(null, new KeyboardEventArgs(ToKey(e.KeyCode), '\0'));
            }

            private static MouseButton ToButton(Forms.MouseButtons button)
            {
                return button == Forms.MouseButtons.Right ? MouseButton.SecondaryButton : MouseButton.PrimaryButton;
            }

            private static Key ToKey(Forms.Keys code)
            {
                switch (code)
                {
                    case Forms.Keys.Up: return Key.UpArrow;
                    case Forms.Keys.Down: return Key.DownArrow;
                    case Forms.Keys.Left: return Key.LeftArrow;
                    case Forms.Keys.Right: return Key.RightArrow;
                    case Forms.Keys.Home: return Key.Home;
                    case Forms.Keys.ShiftKey: return Key.LeftShift;
                    case Forms.Keys.Back: return Key.Backspace;
                    case Forms.Keys.Return: return Key.Return;
                    case Forms.Keys.Escape: return Key.Escape;
                    case Forms.Keys.Tab: return Key.Tab;
                    case Forms.Keys.Delete: return Key.Delete;
                    case Forms.Keys.Space: return Key.Space;
                }
                // Letters and digits share SDL's lower-case ASCII numbering.
                if (code >= Forms.Keys.A && code <= Forms.Keys.Z)
                    return (Key)('a' + (code - Forms.Keys.A));
                if (code >= Forms.Keys.D0 && code <= Forms.Keys.D9)
                    return (Key)('0' + (code - Forms.Keys.D0));
                return Key.Unknown;
            }

            private static char ToChar(Forms.KeyEventArgs e)
            {
                Forms.Keys code = e.KeyCode;
                if (code >= Forms.Keys.A && code <= Forms.Keys.Z)
                    return (char)((e.Shift ? 'A' : 'a') + (code - Forms.Keys.A));
                if (code >= Forms.Keys.D0 && code <= Forms.Keys.D9)
                    return (char)('0' + (code - Forms.Keys.D0));
                return code == Forms.Keys.Space ? ' ' : '\0';
            }
        }
    }
}
