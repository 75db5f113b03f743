// Stand-in for SdlDotNet.Widgets (not served by any registry): message boxes and the open-file
// dialog. While the screen's window runs they ask through WinForms' own dialogs; otherwise the
// answer comes from the handler a caller has set, or is None.
using System;
using SdlDotNet.Core;
using Forms = System.Windows.Forms;

namespace SdlDotNet.Widgets
{
    public enum DialogResult
    {
        None,
        OK,
        Cancel,
        Yes,
        No
    }

    public enum MessageBoxButtons
    {
        OK,
        YesNo
    }

    public static class MessageBox
    {
        /// <summary>
        /// Answers in place of the user when set: it gets the text, the caption and the buttons.
        /// </summary>
        public static Func<string, string, MessageBoxButtons, DialogResult> Answer { get; set; }

        public static DialogResult Show(string text, string caption)
        {
            return Show(text, caption, MessageBoxButtons.OK);
        }

        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons)
        {
            if (Answer != null)
                return Answer(text, caption, buttons);
            if (!Events.IsRunning)
                return DialogResult.None;
            Forms.DialogResult result = Forms.MessageBox.Show(text, caption,
                buttons == MessageBoxButtons.YesNo ? Forms.MessageBoxButtons.YesNo : Forms.MessageBoxButtons.OK);
            return result == Forms.DialogResult.Yes ? DialogResult.Yes
                : result == Forms.DialogResult.No ? DialogResult.No
                : result == Forms.DialogResult.OK ? DialogResult.OK : DialogResult.Cancel;
        }
    }

    public class OpenFileDialog
    {
        /// <summary>
        /// Answers in place of the user when set: it may set FileName and returns the result.
        /// </summary>
        public static Func<OpenFileDialog, DialogResult> Answer { get; set; }

        public string Filter { get; set; }

        public string FileName { get; set; }

        public DialogResult ShowDialog()
        {
            if (Answer != null)
                return Answer(this);
            if (!Events.IsRunning)
                return DialogResult.None;
            using (Forms.OpenFileDialog dialog = new Forms.OpenFileDialog())
            {
                try
                {
                    dialog.Filter = Filter;
                }
                catch (ArgumentException)
                {
                    // A filter WinForms cannot read shows every file.
                }
                if (dialog.ShowDialog() != Forms.DialogResult.OK)
                    return DialogResult.Cancel;
                FileName = dialog.FileName;
                return DialogResult.OK;
            }
        }
    }
}
