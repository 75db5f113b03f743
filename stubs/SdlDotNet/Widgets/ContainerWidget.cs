// Stand-in for SdlDotNet.Widgets (not served by any registry): a widget that holds others, draws
// them over itself and passes on mouse, keys and ticks.
using System.Collections.Generic;
using System.Drawing;
using SdlDotNet.Core;
using SdlDotNet.Graphics;
using SdlDotNet.Input;

namespace SdlDotNet.Widgets
{
    public class ContainerWidget : Widget
    {
        private readonly List<Widget> children = new List<Widget>();

        public ContainerWidget(string name) : base(name)
        {
        }

        public IList<Widget> ChildWidgets => children.AsReadOnly();

        /// <summary>
        /// The child that gets this container's keys: the last one clicked or focused.
        /// </summary>
        public Widget FocusedWidget { get; set; }

        /// <summary>
        /// Where the children's coordinates start, inside this widget.
        /// </summary>
        protected virtual Point ClientOrigin => Location;

        public virtual void AddWidget(Widget widget)
        {
            widget.Parent = this;
            children.Add(widget);
        }

        public void RemoveWidget(string name)
        {
            Widget widget = children.Find(w => w.Name == name);
            if (widget == null)
                return;
            children.Remove(widget);
            widget.Parent = null;
            if (FocusedWidget == widget)
                FocusedWidget = null;
        }

        public override void FreeResources()
        {
            foreach (Widget child in children)
                child.FreeResources();
            base.FreeResources();
        }

        public override void OnMouseDown(MouseButtonEventArgs e)
        {
            base.OnMouseDown(e);
            MouseButtonEventArgs local = ToClient(e);
            Widget child = ChildAt(local.Position);
            if (child != null)
            {
                FocusedWidget = child;
                child.OnMouseDown(local);
            }
        }

        public override void OnMouseUp(MouseButtonEventArgs e)
        {
            MouseButtonEventArgs local = ToClient(e);
            ChildAt(local.Position)?.OnMouseUp(local);
            base.OnMouseUp(e);
        }

        public override void OnMouseMotion(MouseMotionEventArgs e)
        {
            base.OnMouseMotion(e);
            Point origin = ClientOrigin;
            MouseMotionEventArgs local = new MouseMotionEventArgs(new Point(e.Position.X - origin.X, e.Position.Y - origin.Y));
            ChildAt(local.Position)?.OnMouseMotion(local);
        }

        public override void OnKeyboardDown(KeyboardEventArgs e)
        {
            base.OnKeyboardDown(e);
            FocusedWidget?.OnKeyboardDown(e);
        }

        public override void OnKeyboardUp(KeyboardEventArgs e)
        {
            base.OnKeyboardUp(e);
            FocusedWidget?.OnKeyboardUp(e);
        }

        public override void OnTick(TickEventArgs e)
        {
            base.OnTick(e);
            foreach (Widget child in children.ToArray())
                child.OnTick(e);
        }

        protected override void DrawContent(Surface buffer)
        {
            base.DrawContent(buffer);
            foreach (Widget child in children.ToArray())
            {
                if (!child.OnTop)
                    child.BlitToScreen(buffer);
            }
            foreach (Widget child in children.ToArray())
            {
                if (child.OnTop)
                    child.BlitToScreen(buffer);
            }
        }

        private MouseButtonEventArgs ToClient(MouseButtonEventArgs e)
        {
            Point origin = ClientOrigin;
            return new MouseButtonEventArgs(e.MouseEventArgs, new Point(e.Position.X - origin.X, e.Position.Y - origin.Y));
        }

        /// <summary>
        /// The topmost visible child under a point in this container's coordinates: one drawn on
        /// top of the others first.
        /// </summary>
        private Widget ChildAt(Point point)
        {
            Widget found = null;
            for (int i = children.Count - 1; i >= 0; i--)
            {
                if (children[i].Visible && children[i].Bounds.Contains(point))
                {
                    if (children[i].OnTop)
                        return children[i];
                    found = found ?? children[i];
                }
            }
            return found;
        }
    }

    public class Panel : ContainerWidget
    {
        public Panel(string name) : base(name)
        {
        }
    }
}
