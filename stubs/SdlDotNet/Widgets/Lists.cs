// Stand-in for SdlDotNet.Widgets (not served by any registry): list boxes, combo boxes and scroll
// bars.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using SdlDotNet.Graphics;

namespace SdlDotNet.Widgets
{
    public class ListBoxTextItem
    {
        public ListBoxTextItem(Graphics.Font font, string text)
        {
            Font = font;
            TextIdentifier = text;
        }

        public Graphics.Font Font { get; }

        /// <summary>
        /// The text the item shows.
        /// </summary>
        public string TextIdentifier { get; set; }

        public string Text => TextIdentifier;
    }

    /// <summary>
    /// Rows of items; a click selects the row under it.
    /// </summary>
    public class ListBox : Widget
    {
        public const int RowHeight = 16;

        public ListBox(string name) : base(name)
        {
            BackColor = Color.White;
            BorderStyle = BorderStyle.FixedSingle;
            Items = new ItemCollection(this);
        }

        public event EventHandler ItemSelected;

        public ItemCollection Items { get; }

        public int SelectedIndex { get; set; } = -1;

        /// <summary>
        /// The selected item, as a list of one, or an empty list.
        /// </summary>
        public List<ListBoxTextItem> SelectedItems => SelectedIndex >= 0 && SelectedIndex < Items.Count
            ? new List<ListBoxTextItem> { Items[SelectedIndex] }
            : new List<ListBoxTextItem>();

        public void SelectItem(int index)
        {
            SelectedIndex = index >= 0 && index < Items.Count ? index : -1;
            ItemSelected?.Invoke(this, EventArgs.Empty);
        }

        protected override void OnClick(MouseButtonEventArgs e)
        {
            int row = (e.Position.Y - Y) / RowHeight;
            if (row < Items.Count)
                SelectItem(row);
            base.OnClick(e);
        }

        /// <summary>
        /// The rows; clearing them drops the selection, and removing the selected row drops it too.
        /// </summary>
        public sealed class ItemCollection : Collection<ListBoxTextItem>
        {
            private readonly ListBox owner;

            internal ItemCollection(ListBox owner)
            {
                this.owner = owner;
            }

            protected override void ClearItems()
            {
                base.ClearItems();
                owner.SelectedIndex = -1;
            }

            protected override void RemoveItem(int index)
            {
                base.RemoveItem(index);
                if (owner.SelectedIndex == index)
                    owner.SelectedIndex = -1;
                else if (owner.SelectedIndex > index)
                    owner.SelectedIndex--;
            }
        }

        protected override void DrawContent(Surface buffer)
        {
            for (int i = 0; i < Items.Count; i++)
            {
                if (i == SelectedIndex)
                    buffer.Draw(new Graphics.Primitives.Box(new Point(1, i * RowHeight), new Size(Width - 3, RowHeight - 1)), Color.SkyBlue, false, true);
                buffer.DrawText(Items[i].TextIdentifier, Items[i].Font ?? Font, ForeColor, new Point(3, i * RowHeight + 1));
            }
        }
    }

    /// <summary>
    /// Shows the selected item; a click opens the list below it, and a click on a row there
    /// selects that row and closes the list.
    /// </summary>
    public class ComboBox : Widget
    {
        private int closedHeight;

        public ComboBox(string name) : base(name)
        {
            BackColor = Color.White;
            BorderStyle = BorderStyle.FixedSingle;
        }

        public event EventHandler ItemSelected;

        public List<ListBoxTextItem> Items { get; } = new List<ListBoxTextItem>();

        public int SelectedIndex { get; private set; } = -1;

        public ListBoxTextItem SelectedItem => SelectedIndex >= 0 ? Items[SelectedIndex] : null;

        public bool IsOpen { get; private set; }

        public override bool OnTop => IsOpen;

        public void SelectItem(int index)
        {
            SelectedIndex = index >= 0 && index < Items.Count ? index : -1;
            ItemSelected?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Selects the first item showing the text, or none.
        /// </summary>
        public void SelectItem(string text)
        {
            SelectItem(Items.FindIndex(item => item.TextIdentifier == text));
        }

        protected override void OnClick(MouseButtonEventArgs e)
        {
            if (IsOpen)
            {
                int row = (e.Position.Y - Y - closedHeight) / ListBox.RowHeight;
                IsOpen = false;
                Size = new Size(Width, closedHeight);
                if (e.Position.Y - Y >= closedHeight && row < Items.Count)
                    SelectItem(row);
            }
            else
            {
                IsOpen = true;
                closedHeight = Height;
                Size = new Size(Width, closedHeight + Items.Count * ListBox.RowHeight);
            }
            base.OnClick(e);
        }

        protected override void DrawContent(Surface buffer)
        {
            int top = IsOpen ? closedHeight : Height;
            if (SelectedItem != null)
                DrawText(buffer, SelectedItem.TextIdentifier, ForeColor, new Point(3, (top - Font.Face.Height) / 2));
            buffer.Draw(new Graphics.Primitives.Triangle((short)(Width - 14), (short)(top / 2 - 3), (short)(Width - 4), (short)(top / 2 - 3), (short)(Width - 9), (short)(top / 2 + 3)), Color.Black, false, true);
            if (!IsOpen)
                return;
            for (int i = 0; i < Items.Count; i++)
                buffer.DrawText(Items[i].TextIdentifier, Items[i].Font ?? Font, ForeColor, new Point(3, top + i * ListBox.RowHeight + 1));
        }
    }

    /// <summary>
    /// A value between Minimum and Maximum; a click on the first half of the bar steps it down, on
    /// the second half up.
    /// </summary>
    public abstract class ScrollBar : RangeWidget
    {
        protected ScrollBar(string name) : base(name, 0)
        {
            BackColor = Color.Gainsboro;
        }

        public int ButtonWidth => 12;

        public int ButtonHeight => 12;

        protected abstract bool InFirstHalf(Point point);

        protected override void OnClick(MouseButtonEventArgs e)
        {
            Value += InFirstHalf(new Point(e.Position.X - X, e.Position.Y - Y)) ? -1 : 1;
            base.OnClick(e);
        }
    }

    public class HScrollBar : ScrollBar
    {
        public HScrollBar(string name) : base(name)
        {
        }

        protected override bool InFirstHalf(Point point) => point.X < Width / 2;

        protected override void DrawContent(Surface buffer)
        {
            int range = Math.Max(1, Maximum - Minimum + 1);
            buffer.Draw(new Graphics.Primitives.Box(new Point((Value - Minimum) * (Width - 12) / range, 1), new Size(12, Height - 3)), Color.DimGray, false, true);
        }
    }

    public class VScrollBar : ScrollBar
    {
        public VScrollBar(string name) : base(name)
        {
        }

        protected override bool InFirstHalf(Point point) => point.Y < Height / 2;

        protected override void DrawContent(Surface buffer)
        {
            int range = Math.Max(1, Maximum - Minimum + 1);
            buffer.Draw(new Graphics.Primitives.Box(new Point(1, (Value - Minimum) * (Height - 12) / range), new Size(Width - 3, 12)), Color.DimGray, false, true);
        }
    }
}
