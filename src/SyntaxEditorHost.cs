/*
 * Wraps a syntax-highlighting editor control, creating and filling it on the UI thread that UiHost
 * exposes. Callers construct a host, add it to a tab page, then set text; the document name is
 * just a stored field.
 */
using System.Windows.Forms;

internal sealed class SyntaxEditorHost
{
    private Alsing.Windows.Forms.SyntaxBoxControl syntaxBox;
    private string documentName;

    public SyntaxEditorHost()
    {
        ConstructControl();
    }

    public string GetDocumentName()
    {
        return documentName;
    }

    public Alsing.Windows.Forms.SyntaxBoxControl GetSyntaxBox()
    {
        return syntaxBox;
    }

    private void ConstructControl()
    {
        // Invoke blocks until ConstructControl reruns on the UI thread, so syntaxBox is set before
        // the constructor returns.
        if (UiHost.GetHandle().InvokeRequired)
        {
            UiHost.GetHandle().Invoke(new ConstructControlCallback(ConstructControl));
            return;
        }
        syntaxBox = new Alsing.Windows.Forms.SyntaxBoxControl();
        syntaxBox.AllowDrop = false;
        syntaxBox.Location = new System.Drawing.Point(0, 0);
        syntaxBox.Dock = System.Windows.Forms.DockStyle.Fill;
    }

    public void AddToTabPage(TabPage _ps)
    {
        _ps.Controls.Add(syntaxBox);
        // The tab's Tag points back to this host, so code holding only the TabPage can reach it.
        _ps.Tag = this;
    }

    public void SetDocumentName(string _fn)
    {
        documentName = _fn;
    }

    public void SetDocumentText(string _s)
    {
        if (UiHost.GetHandle().InvokeRequired)
        {
            UiHost.GetHandle().Invoke(new SetDocumentTextCallback(SetDocumentText), _s);
            return;
        }
        // The syntax file is set before the text, and ReParse runs after it, so highlighting
        // matches the new text.
        syntaxBox.Document.SyntaxFile = AppPaths.GetBinFolder() + StringTable.GetString(1220748183);
        syntaxBox.Document.Text = _s;
        syntaxBox.Document.ReParse();
    }

    private delegate void ConstructControlCallback();
    private delegate void SetDocumentTextCallback(string _d);
}
