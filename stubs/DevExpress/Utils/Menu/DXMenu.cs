// Stand-in for DevExpress: DevExpress.Utils.Menu popup menu types.
using System;
using System.Collections.Generic;

namespace DevExpress.Utils.Menu
{
    public class DXMenuItem
    {
        public DXMenuItem() { }
        public DXMenuItem(string caption) { Caption = caption; }
        public string Caption { get; set; }
        public object Tag { get; set; }
    }

    public class DXMenuItemEventArgs : EventArgs
    {
        public DXMenuItemEventArgs(DXMenuItem item) { Item = item; }
        public DXMenuItem Item { get; }
    }

    /// <summary>A popup menu; the grid shows its Items as a context menu and raises ItemClick.</summary>
    public class DXPopupMenu
    {
        public DXPopupMenu() { Items = new DXMenuItemCollection(); }
        public DXMenuItemCollection Items { get; }
        public event EventHandler<DXMenuItemEventArgs> ItemClick;
        internal void OnItemClick(DXMenuItem item) { ItemClick?.Invoke(this, new DXMenuItemEventArgs(item)); }
    }

    public class DXMenuItemCollection : List<DXMenuItem> { }
}
