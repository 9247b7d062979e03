// Stand-in for DevExpress: DevExpress.XtraBars, bars shown as ToolStrips docked on the form.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace DevExpress.XtraBars
{
    public enum BarItemVisibility { Always, Never, OnlyInCustomizing, OnlyInRuntime }
    public enum BarDockStyle { None, Left, Top, Right, Bottom, Standalone }

    public class ItemClickEventArgs : EventArgs
    {
        public ItemClickEventArgs(BarItem item) { Item = item; }
        public BarItem Item { get; }
    }

    public delegate void ItemClickEventHandler(object sender, ItemClickEventArgs e);

    /// <summary>A command on a bar; the ToolStrip item that shows it follows Caption and Visibility.</summary>
    public abstract class BarItem : Component
    {
        string caption = "";
        BarItemVisibility visibility;
        internal readonly List<ToolStripItem> Shown = new List<ToolStripItem>();

        public string Caption { get { return caption; } set { caption = value ?? ""; foreach (var t in Shown) t.Text = caption; } }
        public string Name { get; set; }
        public int Id { get; set; }
        bool enabled = true;
        public bool Enabled { get { return enabled; } set { enabled = value; foreach (var t in Shown) t.Enabled = value; } }

        public BarItemVisibility Visibility
        {
            get { return visibility; }
            // Only Never hides the ToolStrip item, so an OnlyInCustomizing item is shown at run
            // time here; in DevExpress it is hidden except while the bars are being customized.
            set { visibility = value; foreach (var t in Shown) t.Visible = value != BarItemVisibility.Never; }
        }

        public event ItemClickEventHandler ItemClick;

        public void PerformClick() { ItemClick?.Invoke(this, new ItemClickEventArgs(this)); }

        internal virtual ToolStripItem CreateToolStripItem()
        {
            var t = new ToolStripButton(caption);
            t.Click += (s, e) => PerformClick();
            return Track(t);
        }

        /// <summary>The item as an entry of a drop-down menu.</summary>
        internal virtual ToolStripItem CreateMenuItem()
        {
            var m = new ToolStripMenuItem(caption);
            m.Click += (s, e) => PerformClick();
            return Track(m);
        }

        internal ToolStripItem Track(ToolStripItem t)
        {
            t.Name = Name;
            t.Visible = visibility != BarItemVisibility.Never;
            t.Enabled = enabled;
            Shown.Add(t);
            return t;
        }
    }

    public class BarButtonItem : BarItem { }

    public class BarLargeButtonItem : BarButtonItem { }

    public class BarStaticItem : BarItem
    {
        internal override ToolStripItem CreateToolStripItem() => Track(new ToolStripLabel(Caption));
    }

    /// <summary>A drop-down of further items.</summary>
    public class BarSubItem : BarItem
    {
        public BarSubItem() { LinksPersistInfo = new LinksInfo(); }
        public LinksInfo LinksPersistInfo { get; }
        internal override ToolStripItem CreateToolStripItem() => Track(Fill(new ToolStripDropDownButton(Caption)));

        internal override ToolStripItem CreateMenuItem() => Track(Fill(new ToolStripMenuItem(Caption)));

        ToolStripDropDownItem Fill(ToolStripDropDownItem d)
        {
            foreach (var l in LinksPersistInfo)
                d.DropDownItems.Add(l.Item.CreateMenuItem());
            return d;
        }
    }

    /// <summary>A link of an item on a bar, as the designer writes it.</summary>
    public class LinkPersistInfo
    {
        public LinkPersistInfo(BarItem item) { Item = item; }
        public BarItem Item { get; }
    }

    public class LinksInfo : IEnumerable<LinkPersistInfo>
    {
        readonly List<LinkPersistInfo> list = new List<LinkPersistInfo>();
        public void Add(LinkPersistInfo link) { list.Add(link); }
        public void AddRange(LinkPersistInfo[] links) { list.AddRange(links); }
        public IEnumerator<LinkPersistInfo> GetEnumerator() => list.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => list.GetEnumerator();
    }

    /// <summary>A toolbar: its links become a ToolStrip docked by DockStyle.</summary>
    public class Bar
    {
        public Bar() { LinksPersistInfo = new LinksInfo(); }

        public string BarName { get; set; }
        public string Text { get; set; }
        public BarDockStyle DockStyle { get; set; } = BarDockStyle.Top;
        public LinksInfo LinksPersistInfo { get; }
        /// <summary>
        /// Visible and Text are read only when CreateStrip builds the strip, so setting them later
        /// changes nothing on screen; in DevExpress, setting Bar.Visible hides or shows the bar at
        /// any time.
        /// </summary>
        public bool Visible { get; set; } = true;

        internal ToolStrip CreateStrip()
        {
            ToolStrip strip = DockStyle == BarDockStyle.Bottom ? new StatusStrip { Text = Text, Visible = Visible }
                : new ToolStrip { GripStyle = ToolStripGripStyle.Hidden, Text = Text, Visible = Visible };
            // None and Standalone fall through to Top, so such a bar is docked at the top; in
            // DevExpress a bar with DockStyle None floats.
            strip.Dock = DockStyle == BarDockStyle.Bottom ? System.Windows.Forms.DockStyle.Bottom
                : DockStyle == BarDockStyle.Left ? System.Windows.Forms.DockStyle.Left
                : DockStyle == BarDockStyle.Right ? System.Windows.Forms.DockStyle.Right : System.Windows.Forms.DockStyle.Top;
            foreach (var l in LinksPersistInfo)
                strip.Items.Add(l.Item.CreateToolStripItem());
            return strip;
        }
    }

    public class Bars : IEnumerable<Bar>
    {
        readonly List<Bar> list = new List<Bar>();
        public void Add(Bar bar) { if (!list.Contains(bar)) list.Add(bar); }
        public void AddRange(Bar[] bars) { foreach (var b in bars) Add(b); }
        public IEnumerator<Bar> GetEnumerator() => list.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => list.GetEnumerator();
    }

    public class BarItems : IEnumerable<BarItem>
    {
        readonly List<BarItem> list = new List<BarItem>();
        public void Add(BarItem item) { if (!list.Contains(item)) list.Add(item); }
        public void AddRange(BarItem[] items) { foreach (var i in items) Add(i); }
        public IEnumerator<BarItem> GetEnumerator() => list.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => list.GetEnumerator();
    }

    public class BarDockControls : IEnumerable<BarDockControl>
    {
        readonly List<BarDockControl> list = new List<BarDockControl>();
        public void Add(BarDockControl c) { list.Add(c); }
        public IEnumerator<BarDockControl> GetEnumerator() => list.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => list.GetEnumerator();
    }

    /// <summary>A place where bars dock in the designer; the stand-in keeps it empty and hidden.</summary>
    public class BarDockControl : Control
    {
        public BarDockControl() { Visible = false; }
        public BarManager Manager { get; set; }
        /// <summary>
        /// The dock control stays hidden whatever Visible is set to, and bars are added to the form
        /// as ToolStrips instead; in DevExpress the dock controls hold and show the docked bars.
        /// </summary>
        protected override void SetVisibleCore(bool value) { base.SetVisibleCore(false); }
    }

    /// <summary>Owns the bars of a form and shows each as a ToolStrip on Form, once EndInit runs or the form is created.</summary>
    public class BarManager : Component, ISupportInitialize
    {
        Control form;
        bool built;

        public BarManager() { Bars = new Bars(); Items = new BarItems(); DockControls = new BarDockControls(); }
        public BarManager(IContainer container) : this() { container?.Add(this); }

        public Bars Bars { get; }
        public BarItems Items { get; }
        public BarDockControls DockControls { get; }

        public Control Form
        {
            get { return form; }
            set
            {
                form = value;
                if (form != null) form.HandleCreated += (s, e) => Build();
            }
        }

        public void BeginInit() { }
        public void EndInit() { Build(); }

        void Build()
        {
            Control target = form;
            if (target == null) foreach (var d in DockControls) { target = d.Parent; if (target != null) break; }
            if (built || target == null) return;
            built = true;
            foreach (var bar in Bars)
                target.Controls.Add(bar.CreateStrip());
        }
    }
}
