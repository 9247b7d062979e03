// Stand-in for DevExpress: DevExpress.XtraGrid.Columns (grid columns and their collection).
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Grid;

namespace DevExpress.XtraGrid.Columns
{
    public enum FilterPopupMode { Default, List, CheckedList, Date }

    public class OptionsColumnFilter
    {
        /// <summary>
        /// Stored but ignored, since this stub has no filter popup, unlike DevExpress, where it
        /// picks the style of the column's filter dropdown.
        /// </summary>
        public FilterPopupMode FilterPopupMode { get; set; }
    }

    /// <summary>
    /// A column bound to FieldName. Visible follows VisibleIndex (negative means hidden), as in
    /// the designer's order of assignments.
    /// </summary>
    public class GridColumn : Component
    {
        int visibleIndex = -1, width = 75;
        string caption, fieldName = "";
        RepositoryItem columnEdit;

        public GridColumn()
        {
            AppearanceCell = new AppearanceObject();
            AppearanceCell.Changed += (s, e) => Changed();
            DisplayFormat = new FormatInfo();
            Summary = new GridColumnSummaryItemCollection(this);
            OptionsFilter = new OptionsColumnFilter();
        }

        internal GridView View;
        internal Type BoundType;

        public string Name { get; set; }
        public string FieldName { get { return fieldName; } set { fieldName = value ?? ""; Changed(); } }
        public string Caption { get { return caption ?? fieldName; } set { caption = value; Changed(); } }
        public int Width { get { return width; } set { width = value; Changed(); } }

        public bool Visible
        {
            get { return visibleIndex >= 0; }
            set
            {
                if (value == Visible) return;
                visibleIndex = value ? (View == null ? 0 : View.NextVisibleIndex()) : -1;
                Changed();
            }
        }

        public int VisibleIndex { get { return visibleIndex; } set { visibleIndex = value < 0 ? -1 : value; Changed(); } }

        public RepositoryItem ColumnEdit { get { return columnEdit; } set { columnEdit = value; Changed(); } }
        public AppearanceObject AppearanceCell { get; }
        public FormatInfo DisplayFormat { get; }
        public GridColumnSummaryItemCollection Summary { get; }
        public OptionsColumnFilter OptionsFilter { get; }

        /// <summary>The first summary of the column, made when first asked for.</summary>
        public GridColumnSummaryItem SummaryItem
        {
            get
            {
                if (Summary.First == null) Summary.Add(new GridColumnSummaryItem { FieldName = fieldName });
                return Summary.First;
            }
        }

        /// <summary>The bound property's or DataColumn's type; Nullable&lt;T&gt; stays as it is.</summary>
        public Type ColumnType => BoundType ?? typeof(object);

        /// <summary>The text a cell of this column shows for value.</summary>
        internal string FormatValue(object value)
        {
            if (value == null || value is DBNull) return "";
            string s = columnEdit?.FormatCell(value) ?? DisplayFormat.Format(value);
            if (s != null) return s;
            if (value is DateTime d) return d.TimeOfDay == TimeSpan.Zero ? d.ToShortDateString() : d.ToString();
            return Convert.ToString(value);
        }

        internal void Changed() { View?.OnColumnsChanged(); }
    }

    public class GridColumnCollection : IEnumerable<GridColumn>
    {
        readonly List<GridColumn> list = new List<GridColumn>();
        readonly GridView view;
        internal GridColumnCollection(GridView view) { this.view = view; }

        public int Count => list.Count;
        public GridColumn this[int index] => list[index];

        /// <summary>The column bound to fieldName, or null.</summary>
        public GridColumn this[string fieldName] => list.Find(c => string.Equals(c.FieldName, fieldName, StringComparison.OrdinalIgnoreCase));

        public void Add(GridColumn column)
        {
            column.View = view;
            list.Add(column);
            view.OnColumnsChanged();
        }

        public void AddRange(GridColumn[] columns) { foreach (var c in columns) { c.View = view; list.Add(c); } view.OnColumnsChanged(); }
        public void Clear() { list.Clear(); view.OnColumnsChanged(); }
        public IEnumerator<GridColumn> GetEnumerator() => list.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => list.GetEnumerator();
    }
}
