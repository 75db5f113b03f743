// Stand-in for SdlDotNet (not served by any registry): keyboard and mouse event arguments.
using System;
using System.Drawing;

namespace SdlDotNet.Input
{
    /// <summary>
    /// SdlDotNet's own enum also names None, the middle button and the two wheel directions; this
    /// stub has only these two.
    /// </summary>
    public enum MouseButton
    {
        PrimaryButton = 1,
        SecondaryButton = 3
    }

    public class KeyboardEventArgs : EventArgs
    {
        public KeyboardEventArgs(Key key, char unicode)
        {
            Key = key;
            Unicode = unicode;
        }

        public Key Key { get; }

        /// <summary>
        /// The character the key types, or '\0'.
        /// </summary>
        public char Unicode { get; }
    }

    public class MouseButtonEventArgs : EventArgs
    {
        public MouseButtonEventArgs(MouseButton button, bool buttonPressed, Point position)
        {
            Button = button;
            ButtonPressed = buttonPressed;
            Position = position;
        }

        public MouseButton Button { get; }

        public bool ButtonPressed { get; }

        public Point Position { get; }
    }

    public class MouseMotionEventArgs : EventArgs
    {
        public MouseMotionEventArgs(Point position)
        {
            Position = position;
        }

        public Point Position { get; }
    }
}
