// Stand-in for DevExpress: grid summary items (DevExpress.XtraGrid).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using DevExpress.Data;
using DevExpress.XtraGrid.Columns;

namespace DevExpress.XtraGrid
{
    /// <summary>A summary of a field: the footer shows string.Format(DisplayFormat, value).</summary>
    public class GridSummaryItem
    {
        string fieldName = "", displayFormat = "";
        SummaryItemType summaryType = SummaryItemType.None;
        internal Action Changed;

        public GridSummaryItem() { }
        public GridSummaryItem(SummaryItemType summaryType, string fieldName, string displayFormat)
        {
            this.summaryType = summaryType; this.fieldName = fieldName ?? ""; this.displayFormat = displayFormat ?? "";
        }

        public string FieldName { get { return fieldName; } set { fieldName = value ?? ""; Changed?.Invoke(); } }
        public string DisplayFormat { get { return displayFormat; } set { displayFormat = value ?? ""; Changed?.Invoke(); } }
        public SummaryItemType SummaryType { get { return summaryType; } set { summaryType = value; Changed?.Invoke(); } }

        /// <summary>The footer text for a sum, or null when the item shows nothing.</summary>
        internal string Text(decimal sum)
        {
            // Only a Sum item yields footer text in this stub, and every other summary type shows
            // nothing, whereas DevExpress also computes Count, Min, Max and Average summaries.
            if (summaryType != SummaryItemType.Sum) return null;
            return displayFormat == "" ? sum.ToString("N2") : string.Format(displayFormat, sum);
        }
    }

    public class GridColumnSummaryItem : GridSummaryItem
    {
        public GridColumnSummaryItem() { }
        public GridColumnSummaryItem(SummaryItemType summaryType, string fieldName, string displayFormat)
            : base(summaryType, fieldName, displayFormat) { }
    }

    public class GridGroupSummaryItem : GridSummaryItem
    {
        GridColumn showIn;
        public GridColumn ShowInGroupColumnFooter { get { return showIn; } set { showIn = value; Changed?.Invoke(); } }
    }

    public class GridColumnSummaryItemCollection : IEnumerable<GridSummaryItem>
    {
        readonly List<GridSummaryItem> list = new List<GridSummaryItem>();
        readonly GridColumn column;
        internal GridColumnSummaryItemCollection(GridColumn column) { this.column = column; }

        internal GridColumnSummaryItem First => list.OfType<GridColumnSummaryItem>().FirstOrDefault();

        public void Add(GridSummaryItem item) { item.Changed = column.Changed; list.Add(item); column.Changed(); }
        public void AddRange(GridSummaryItem[] items) { foreach (var i in items) { i.Changed = column.Changed; list.Add(i); } column.Changed(); }
        public IEnumerator<GridSummaryItem> GetEnumerator() => list.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => list.GetEnumerator();
    }

    public class GridGroupSummaryItemCollection : IEnumerable<GridGroupSummaryItem>
    {
        readonly List<GridGroupSummaryItem> list = new List<GridGroupSummaryItem>();
        readonly Action changed;
        internal GridGroupSummaryItemCollection(Action changed) { this.changed = changed; }

        public int Count => list.Count;
        public void Add(GridGroupSummaryItem item) { item.Changed = changed; list.Add(item); changed(); }
        public void Clear() { list.Clear(); changed(); }
        public IEnumerator<GridGroupSummaryItem> GetEnumerator() => list.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => list.GetEnumerator();
    }
}
