// Stand-in for DevExpress: XtraTabControl and XtraTabPage over the WinForms TabControl.
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace DevExpress.XtraTab
{
    public class XtraTabControl : TabControl, ISupportInitialize
    {
        XtraTabPage pending;
        readonly List<XtraTabPage> order = new List<XtraTabPage>();

        /// <summary>The shown page; a page set before it is added is selected once it is added.</summary>
        public XtraTabPage SelectedTabPage
        {
            get { return SelectedTab as XtraTabPage; }
            set
            {
                if (value != null && TabPages.Contains(value)) { pending = null; SelectedTab = value; }
                else pending = value;
            }
        }

        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            if (e.Control is XtraTabPage p && !order.Contains(p)) order.Add(p);
            if (e.Control == pending) { SelectedTab = pending; pending = null; }
        }

        /// <summary>Hides or shows a page's tab, keeping its place among the pages.</summary>
        internal void SetPageVisible(XtraTabPage page, bool visible)
        {
            // Hiding removes the page from TabPages, unlike DevExpress, where a hidden page stays
            // in the collection.
            if (!visible) { if (TabPages.Contains(page)) TabPages.Remove(page); return; }
            if (TabPages.Contains(page)) return;
            int at = 0;
            foreach (var p in order)
            {
                if (p == page) break;
                if (TabPages.Contains(p)) at++;
            }
            TabPages.Insert(at, page);
        }

        public void BeginInit() { }
        public void EndInit() { }
    }

    public class XtraTabPage : TabPage
    {
        bool pageVisible = true;
        XtraTabControl owner;

        protected override void OnParentChanged(System.EventArgs e)
        {
            base.OnParentChanged(e);
            if (Parent is XtraTabControl t) owner = t;
        }

        public bool PageVisible
        {
            get { return pageVisible; }
            set
            {
                pageVisible = value;
                // A page hidden before being added still shows, because with no owner the flag is
                // only stored.
                owner?.SetPageVisible(this, value);
            }
        }
    }
}
