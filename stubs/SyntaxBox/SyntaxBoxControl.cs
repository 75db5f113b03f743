// Stand-in for the SyntaxBox editor control (not served by any registry): a WinForms control that
// shows its document's lines; the syntax file is kept but not applied.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Alsing.Windows.Forms
{
    public class SyntaxDocument
    {
        private string text = "";

        public event EventHandler Parsed;

        public string SyntaxFile { get; set; }

        public string Text
        {
            get { return text; }
            set { text = value ?? ""; }
        }

        /// <summary>
        /// The lines of the text as of the last ReParse.
        /// </summary>
        public string[] Lines { get; private set; } = new string[0];

        public void ReParse()
        {
            Lines = text.Replace("\r\n", "\n").Split('\n');
            Parsed?.Invoke(this, EventArgs.Empty);
        }
    }

    public class SyntaxBoxControl : Control
    {
        public SyntaxBoxControl()
        {
            BackColor = Color.White;
            Document.Parsed += (sender, e) => Invalidate();
        }

        public SyntaxDocument Document { get; } = new SyntaxDocument();

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            for (int i = 0; i < Document.Lines.Length; i++)
                e.Graphics.DrawString(Document.Lines[i], Font, Brushes.Black, 2, 2 + i * Font.Height);
        }
    }
}
