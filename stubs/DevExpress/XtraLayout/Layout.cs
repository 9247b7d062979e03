// Stand-in for DevExpress: DevExpress.XtraLayout, placing hosted controls in rows top to bottom.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraLayout.Utils
{
    public struct Padding
    {
        public Padding(int left, int right, int top, int bottom) { Left = left; Right = right; Top = top; Bottom = bottom; }
        public int Left { get; }
        public int Right { get; }
        public int Top { get; }
        public int Bottom { get; }
    }
}

namespace DevExpress.XtraLayout
{
    public abstract class BaseLayoutItem : Component, ISupportInitialize
    {
        public string Name { get; set; }
        public string Text { get; set; }
        public bool TextVisible { get; set; } = true;
        public Point Location { get; set; }
        public Size Size { get; set; }
        public void BeginInit() { }
        public void EndInit() { }
    }

    /// <summary>Hosts one control of the layout.</summary>
    public class LayoutControlItem : BaseLayoutItem
    {
        public Control Control { get; set; }
        public Size TextSize { get; set; }
    }

    public class LayoutControlGroup : BaseLayoutItem
    {
        public LayoutControlGroup() { Items = new LayoutItems(); }
        public DefaultBoolean EnableIndentsWithoutBorders { get; set; }
        public bool GroupBordersVisible { get; set; } = true;
        public LayoutItems Items { get; }
        public DevExpress.XtraLayout.Utils.Padding Padding { get; set; }
    }

    public class LayoutItems : IEnumerable<BaseLayoutItem>
    {
        readonly List<BaseLayoutItem> list = new List<BaseLayoutItem>();
        public void AddRange(BaseLayoutItem[] items) { list.AddRange(items); }
        public IEnumerator<BaseLayoutItem> GetEnumerator() => list.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => list.GetEnumerator();
    }

    /// <summary>
    /// Lays Root's items out in rows by their Location.Y: each row keeps the item heights, the
    /// last item of a row takes the remaining width and the last row the remaining height.
    /// </summary>
    public class LayoutControl : Control, ISupportInitialize
    {
        public LayoutControlGroup Root { get; set; }

        public void BeginInit() { }
        public void EndInit() { PerformLayout(); }

        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);
            if (Root == null) return;
            var items = Leaves(Root).Where(i => i.Control != null).ToList();
            var rows = items.GroupBy(i => i.Location.Y).OrderBy(g => g.Key).ToList();
            int y = 0;
            for (int r = 0; r < rows.Count; r++)
            {
                var row = rows[r].OrderBy(i => i.Location.X).ToList();
                int h = r == rows.Count - 1 ? Math.Max(ClientSize.Height - y, 0) : row.Max(i => i.Size.Height);
                int x = 0;
                for (int k = 0; k < row.Count; k++)
                {
                    int w = k == row.Count - 1 ? Math.Max(ClientSize.Width - x, 0) : row[k].Size.Width;
                    // Only the hosted controls are placed, each inset by 2 pixels. Item Text
                    // captions and group borders are never drawn, whereas DevExpress shows an
                    // item's caption beside its control while TextVisible is true.
                    row[k].Control.SetBounds(x + 2, y + 2, Math.Max(w - 4, 0), Math.Max(h - 4, 0));
                    x += w;
                }
                y += h;
            }
        }

        static IEnumerable<LayoutControlItem> Leaves(LayoutControlGroup g)
        {
            foreach (var i in g.Items)
            {
                if (i is LayoutControlItem li) yield return li;
                else if (i is LayoutControlGroup sub) foreach (var x in Leaves(sub)) yield return x;
            }
        }
    }
}
