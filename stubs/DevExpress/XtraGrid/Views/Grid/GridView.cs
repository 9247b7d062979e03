// Stand-in for DevExpress: GridView, the rows, columns, filters, focus and selection of a GridControl.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using DevExpress.Data.Linq;
using DevExpress.Utils;
using DevExpress.Utils.Menu;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace DevExpress.XtraGrid.Views.Grid
{
    /// <summary>
    /// Row handles are 0..RowCount-1 over the rows left after ActiveFilterString, the auto-filter
    /// row and the find text, in display order. A DataTable source is followed live; GetRow gives
    /// the DataRow or the list element.
    /// </summary>
    public class GridView : BaseView
    {
        GridControl gridControl;
        object dataSource;
        DataTable table;
        IList list;
        PropertyDescriptorCollection props;
        List<object> all = new List<object>();
        List<object> rows = new List<object>();
        readonly HashSet<object> selected = new HashSet<object>();
        int focused = GridControl.InvalidRowHandle, lastCount;
        string activeFilterString = "", findFilterText = "";
        Func<object, bool> activeFilter;
        internal readonly Dictionary<GridColumn, string> AutoFilter = new Dictionary<GridColumn, string>();
        internal GridColumn SortColumn;
        internal bool SortDescending;
        bool initializing;

        public GridView()
        {
            Columns = new GridColumnCollection(this);
            Action changed = OnOptionsChanged;
            OptionsBehavior = new GridOptionsBehavior { Changed = changed };
            OptionsCustomization = new GridOptionsCustomization { Changed = changed };
            OptionsView = new GridOptionsView { Changed = changed };
            OptionsMenu = new GridOptionsMenu();
            OptionsSelection = new GridOptionsSelection { Changed = changed };
            OptionsFind = new ColumnViewOptionsFind { Changed = changed };
            Appearance = new GridViewAppearances(() => gridControl?.ApplyAppearance());
            GroupSummary = new GridGroupSummaryItemCollection(() => gridControl?.InvalidateFooter());
        }

        public GridControl GridControl
        {
            get { return gridControl; }
            set
            {
                gridControl = value;
                if (value != null && value.MainView != this) value.MainView = this;
            }
        }

        public GridColumnCollection Columns { get; }
        public GridOptionsBehavior OptionsBehavior { get; }
        public GridOptionsCustomization OptionsCustomization { get; }
        public GridOptionsView OptionsView { get; }
        public GridOptionsMenu OptionsMenu { get; }
        public GridOptionsSelection OptionsSelection { get; }
        public ColumnViewOptionsFind OptionsFind { get; }
        public GridViewAppearances Appearance { get; }
        public GridGroupSummaryItemCollection GroupSummary { get; }

        string viewCaption = "";
        public string ViewCaption { get { return viewCaption; } set { viewCaption = value ?? ""; OnOptionsChanged(); } }

        public GroupFooterShowMode GroupFooterShowMode
        {
            get { return OptionsView.GroupFooterShowMode; }
            set { OptionsView.GroupFooterShowMode = value; }
        }

        public event RowStyleEventHandler RowStyle;
        public event EventHandler Click;
        public event EventHandler DoubleClick;
        public event MouseEventHandler MouseDown;
        public event KeyEventHandler KeyDown;
        public event CellValueChangedEventHandler CellValueChanged;
        public event EventHandler RowCountChanged;
        public event FocusedRowChangedEventHandler FocusedRowChanged;
        public event PopupMenuShowingEventHandler PopupMenuShowing;

        public override void BeginInit() { initializing = true; }
        public override void EndInit() { initializing = false; OnColumnsChanged(); }

        internal bool CheckBoxSelect => OptionsSelection.MultiSelect && OptionsSelection.MultiSelectMode == GridMultiSelectMode.CheckBoxRowSelect;

        #region data
        /// <summary>Binds the view to a DataTable, DataView, DataSet, IListSource, IList or EntityServerModeSource.</summary>
        internal void SetDataSource(object value)
        {
            if (table != null)
            {
                table.RowChanged -= Table_RowChanged;
                table.RowDeleted -= Table_RowDeleted;
                table.TableCleared -= Table_TableCleared;
                table.ColumnChanged -= Table_ColumnChanged;
            }
            if (list is IBindingList old) old.ListChanged -= List_ListChanged;
            dataSource = value;
            table = null; list = null; props = null;
            Type elementType = null;
            object v = value;
            if (v is DataSet ds) v = ds.Tables.Count > 0 ? ds.Tables[0] : null;
            if (v is DataView dv) v = dv.Table;
            if (v is DataTable dt) table = dt;
            else if (v is EntityServerModeSource es) elementType = es.ElementType;
            else
            {
                if (v is IListSource ls) v = ls.GetList();
                if (v is DataView dv2) table = dv2.Table;
                else if (v is IEnumerable e)
                {
                    list = v as IList ?? e.Cast<object>().ToList();
                    elementType = ElementTypeOf(v.GetType()) ?? (list.Count > 0 ? list[0]?.GetType() : null);
                }
            }
            if (elementType != null) props = TypeDescriptor.GetProperties(elementType);
            if (table != null)
            {
                table.RowChanged += Table_RowChanged;
                table.RowDeleted += Table_RowDeleted;
                table.TableCleared += Table_TableCleared;
                table.ColumnChanged += Table_ColumnChanged;
            }
            if (list is IBindingList bl) bl.ListChanged += List_ListChanged;
            if (Columns.Count == 0) PopulateColumns();
            BindColumnTypes();
            Reload();
            OnColumnsChanged();
        }

        static Type ElementTypeOf(Type t)
        {
            foreach (var i in new[] { t }.Concat(t.GetInterfaces()))
                if (i.IsGenericType && (i.GetGenericTypeDefinition() == typeof(IEnumerable<>))) return i.GetGenericArguments()[0];
            return null;
        }

        void PopulateColumns()
        {
            var made = new List<GridColumn>();
            if (table != null)
                foreach (DataColumn c in table.Columns)
                    made.Add(new GridColumn { FieldName = c.ColumnName, Caption = c.Caption, VisibleIndex = made.Count });
            else if (props != null)
                foreach (PropertyDescriptor p in props)
                    made.Add(new GridColumn { FieldName = p.Name, Caption = p.DisplayName, VisibleIndex = made.Count });
            if (made.Count > 0) Columns.AddRange(made.ToArray());
        }

        void BindColumnTypes()
        {
            foreach (var c in Columns)
            {
                if (table != null) c.BoundType = table.Columns.Contains(c.FieldName) ? table.Columns[c.FieldName].DataType : null;
                else if (props != null) c.BoundType = props.Find(c.FieldName, true)?.PropertyType;
            }
        }

        /// <summary>Reads the source's rows again and applies the filters.</summary>
        void Reload()
        {
            if (table != null) all = null;
            else if (dataSource is EntityServerModeSource es) all = es.Load();
            else all = list == null ? new List<object>() : list.Cast<object>().ToList();
            ApplyFilter();
        }

        IEnumerable<object> SourceRows()
        {
            if (table != null)
                return table.Rows.Cast<DataRow>().Where(r => r.RowState != DataRowState.Deleted && r.RowState != DataRowState.Detached);
            return all;
        }

        bool Passes(object row)
        {
            if (activeFilter != null && !activeFilter(row)) return false;
            foreach (var kv in AutoFilter)
                if (kv.Value != "" && kv.Key.FormatValue(GetValue(row, kv.Key.FieldName)).IndexOf(kv.Value, StringComparison.CurrentCultureIgnoreCase) < 0) return false;
            if (findFilterText != "")
            {
                bool any = false;
                foreach (var c in Columns)
                    if (c.Visible && c.FormatValue(GetValue(row, c.FieldName)).IndexOf(findFilterText, StringComparison.CurrentCultureIgnoreCase) >= 0) { any = true; break; }
                if (!any) return false;
            }
            return true;
        }

        /// <summary>Rebuilds the visible rows from the source, keeping the focused row when it remains.</summary>
        internal void ApplyFilter()
        {
            object focusedRow = focused >= 0 && focused < rows.Count ? rows[focused] : null;
            IEnumerable<object> r = SourceRows().Where(Passes);
            // Sorting uses one column at a time, and rows are never grouped here, so every handle
            // is a data row from 0 up. DevExpress can sort by several columns and, when columns
            // are grouped, gives group rows negative handles.
            if (SortColumn != null)
            {
                string f = SortColumn.FieldName;
                r = SortDescending ? r.OrderByDescending(x => GetValue(x, f), ValueComparer.Instance) : r.OrderBy(x => GetValue(x, f), ValueComparer.Instance);
            }
            rows = r.ToList();
            int i = focusedRow == null ? -1 : rows.IndexOf(focusedRow);
            RowsChanged(i >= 0 ? i : focused);
        }

        void RowsChanged(int wantFocus)
        {
            int prev = focused;
            if (rows.Count == 0) focused = GridControl.InvalidRowHandle;
            else if (wantFocus < 0) focused = 0;
            else focused = Math.Min(wantFocus, rows.Count - 1);
            gridControl?.OnRowsChanged();
            if (rows.Count != lastCount)
            {
                lastCount = rows.Count;
                RowCountChanged?.Invoke(this, EventArgs.Empty);
            }
            if (prev != focused) FocusedRowChanged?.Invoke(this, new FocusedRowChangedEventArgs(prev, focused));
        }

        void Table_RowChanged(object sender, DataRowChangeEventArgs e)
        {
            if (e.Action == DataRowAction.Add)
            {
                bool last = table.Rows.Count > 0 && table.Rows[table.Rows.Count - 1] == e.Row;
                if (SortColumn == null && last) { if (Passes(e.Row)) { rows.Add(e.Row); RowsChanged(focused); } }
                else ApplyFilter();
            }
            else if (e.Action == DataRowAction.Rollback) ApplyFilter();
            else gridControl?.InvalidateData();
        }

        void Table_RowDeleted(object sender, DataRowChangeEventArgs e)
        {
            int i = rows.IndexOf(e.Row);
            if (i < 0) return;
            rows.RemoveAt(i);
            selected.Remove(e.Row);
            RowsChanged(focused > i ? focused - 1 : focused);
        }

        void Table_TableCleared(object sender, DataTableClearEventArgs e) { selected.Clear(); ApplyFilter(); }
        void Table_ColumnChanged(object sender, DataColumnChangeEventArgs e) { gridControl?.InvalidateData(); }
        void List_ListChanged(object sender, ListChangedEventArgs e)
        {
            if (e.ListChangedType == ListChangedType.ItemChanged) gridControl?.InvalidateData();
            else Reload();
        }

        /// <summary>A cell of a row object: null for an unknown field or a deleted row.</summary>
        internal object GetValue(object row, string field)
        {
            if (row == null || string.IsNullOrEmpty(field)) return null;
            if (row is DataRow dr)
            {
                if (dr.RowState == DataRowState.Deleted || dr.RowState == DataRowState.Detached) return null;
                int i = dr.Table.Columns.IndexOf(field);
                return i < 0 ? null : dr[i];
            }
            var p = (props ?? TypeDescriptor.GetProperties(row)).Find(field, true);
            return p?.GetValue(row);
        }

        void SetValue(object row, string field, object value)
        {
            if (row is DataRow dr)
            {
                int i = dr.Table.Columns.IndexOf(field);
                if (i >= 0) dr[i] = value ?? DBNull.Value;
                return;
            }
            var p = (props ?? TypeDescriptor.GetProperties(row)).Find(field, true);
            if (p == null || p.IsReadOnly) return;
            p.SetValue(row, value is DBNull ? null : value);
            gridControl?.InvalidateData();
        }
        #endregion

        #region rows
        public int RowCount => rows.Count;
        internal object RowAt(int rowHandle) => rowHandle >= 0 && rowHandle < rows.Count ? rows[rowHandle] : null;

        /// <summary>The focused row's handle; negative when no row is focused.</summary>
        public int FocusedRowHandle
        {
            get { return focused; }
            set
            {
                if (value >= rows.Count) return;
                SetFocused(value < 0 ? GridControl.InvalidRowHandle : value, true);
            }
        }

        internal void SetFocused(int value, bool pushToControl)
        {
            if (value == focused) return;
            int prev = focused;
            focused = value;
            if (pushToControl) gridControl?.ShowFocusedRow();
            FocusedRowChanged?.Invoke(this, new FocusedRowChangedEventArgs(prev, focused));
        }

        public object GetRow(int rowHandle) => RowAt(rowHandle);
        public DataRow GetDataRow(int rowHandle) => RowAt(rowHandle) as DataRow;

        /// <summary>The cell value, or null for an unknown field or invalid handle.</summary>
        public object GetRowCellValue(int rowHandle, string fieldName) => GetValue(RowAt(rowHandle), fieldName);
        public object GetRowCellValue(int rowHandle, GridColumn column) => column == null ? null : GetValue(RowAt(rowHandle), column.FieldName);

        /// <summary>Writes the cell into the bound row and raises CellValueChanged.</summary>
        public void SetRowCellValue(int rowHandle, GridColumn column, object value)
        {
            object row = RowAt(rowHandle);
            if (row == null || column == null) return;
            SetValue(row, column.FieldName, value);
            CellValueChanged?.Invoke(this, new CellValueChangedEventArgs(rowHandle, column, value));
        }

        public void SetRowCellValue(int rowHandle, string fieldName, object value)
        {
            var column = Columns[fieldName] ?? new GridColumn { FieldName = fieldName };
            SetRowCellValue(rowHandle, column, value);
        }

        /// <summary>Deletes the bound DataRow or removes the element from the list.</summary>
        public void DeleteRow(int rowHandle)
        {
            object row = RowAt(rowHandle);
            if (row == null) return;
            if (row is DataRow dr) { dr.Delete(); return; }
            if (list != null && !list.IsReadOnly && !list.IsFixedSize) list.Remove(row);
            all?.Remove(row);
            selected.Remove(row);
            if (!(list is IBindingList)) ApplyFilter();
        }

        /// <summary>Checked rows (CheckBoxRowSelect) or selected rows, in display order; else the focused row.</summary>
        public int[] GetSelectedRows()
        {
            if (OptionsSelection.MultiSelect)
            {
                var r = new List<int>();
                for (int i = 0; i < rows.Count; i++) if (selected.Contains(rows[i])) r.Add(i);
                if (r.Count > 0 || CheckBoxSelect) return r.ToArray();
            }
            return focused >= 0 ? new[] { focused } : new int[0];
        }

        public void SelectRow(int rowHandle)
        {
            object row = RowAt(rowHandle);
            if (row == null) return;
            selected.Add(row);
            gridControl?.InvalidateData();
        }

        internal void UnselectRow(int rowHandle)
        {
            object row = RowAt(rowHandle);
            if (row != null && selected.Remove(row)) gridControl?.InvalidateData();
        }

        internal void ClearSelection() { selected.Clear(); gridControl?.InvalidateData(); }

        internal bool IsRowSelected(int rowHandle) { object row = RowAt(rowHandle); return row != null && selected.Contains(row); }

        internal void SetRowSelected(int rowHandle, bool value)
        {
            if (value) SelectRow(rowHandle); else UnselectRow(rowHandle);
        }
        #endregion

        #region filters and columns
        /// <summary>A criteria string such as "[BelgeDurumu] = 'Beklemede'"; only matching rows get handles.</summary>
        public string ActiveFilterString
        {
            get { return activeFilterString; }
            set
            {
                activeFilterString = value ?? "";
                try { activeFilter = activeFilterString.Trim() == "" ? null : FilterCriteria.Parse(activeFilterString, GetValue); }
                catch (Exception) { activeFilter = null; }
                ApplyFilter();
            }
        }

        public string FindFilterText
        {
            get { return findFilterText; }
            set
            {
                findFilterText = value ?? "";
                gridControl?.ShowFindText(findFilterText);
                ApplyFilter();
            }
        }

        internal void SetAutoFilter(GridColumn column, string text)
        {
            AutoFilter[column] = text ?? "";
            ApplyFilter();
        }

        /// <summary>Clears the auto-filter row and ActiveFilterString.</summary>
        public void ClearColumnsFilter()
        {
            AutoFilter.Clear();
            activeFilterString = "";
            activeFilter = null;
            gridControl?.ClearAutoFilterBoxes();
            ApplyFilter();
        }

        internal void SortBy(GridColumn column)
        {
            SortDescending = SortColumn == column && !SortDescending;
            SortColumn = column;
            ApplyFilter();
        }

        public void BestFitColumns() { gridControl?.BestFit(); }

        internal int NextVisibleIndex() => Columns.Count == 0 ? 0 : Columns.Max(c => c.VisibleIndex) + 1;

        /// <summary>The shown columns in VisibleIndex order.</summary>
        internal List<GridColumn> VisibleColumns()
            => Columns.Where(c => c.Visible).Select((c, i) => new { c, i }).OrderBy(x => x.c.VisibleIndex).ThenBy(x => x.i).Select(x => x.c).ToList();

        internal void OnColumnsChanged()
        {
            if (initializing) return;
            BindColumnTypes();
            gridControl?.OnStructureChanged();
        }

        void OnOptionsChanged()
        {
            if (!CheckBoxSelect && !OptionsSelection.MultiSelect) selected.Clear();
            if (!initializing) gridControl?.OnStructureChanged();
        }

        public GridHitInfo CalcHitInfo(Point pt) => gridControl?.CalcHitInfo(pt) ?? new GridHitInfo(GridControl.InvalidRowHandle, null, false);

        public bool Focus() => gridControl != null && gridControl.FocusGrid();
        #endregion

        #region layout
        /// <summary>Writes each column's FieldName, VisibleIndex, Width and Visible as XML.</summary>
        public void SaveLayoutToXml(Stream stream)
        {
            // Nothing else of the view is stored, such as sorting, filters or grouping, which a
            // DevExpress saved layout also keeps.
            using (var w = XmlWriter.Create(stream, new XmlWriterSettings { CloseOutput = false, Indent = true }))
            {
                w.WriteStartElement("GridLayout");
                foreach (var c in Columns)
                {
                    w.WriteStartElement("Column");
                    w.WriteAttributeString("FieldName", c.FieldName);
                    w.WriteAttributeString("VisibleIndex", c.VisibleIndex.ToString(CultureInfo.InvariantCulture));
                    w.WriteAttributeString("Width", c.Width.ToString(CultureInfo.InvariantCulture));
                    w.WriteAttributeString("Visible", c.Visible ? "true" : "false");
                    w.WriteEndElement();
                }
                w.WriteEndElement();
            }
        }

        /// <summary>Applies a layout written by SaveLayoutToXml to the columns with the same FieldName.</summary>
        public void RestoreLayoutFromXml(Stream stream)
        {
            var doc = new XmlDocument();
            using (var r = XmlReader.Create(stream, new XmlReaderSettings { CloseInput = false })) doc.Load(r);
            initializing = true;
            try
            {
                foreach (XmlElement e in doc.GetElementsByTagName("Column"))
                {
                    var c = Columns[e.GetAttribute("FieldName")];
                    if (c == null) continue;
                    if (int.TryParse(e.GetAttribute("Width"), NumberStyles.Integer, CultureInfo.InvariantCulture, out int w)) c.Width = w;
                    int.TryParse(e.GetAttribute("VisibleIndex"), NumberStyles.Integer, CultureInfo.InvariantCulture, out int vi);
                    c.VisibleIndex = e.GetAttribute("Visible") == "false" ? -1 : vi;
                }
            }
            finally { initializing = false; }
            OnColumnsChanged();
        }
        #endregion

        #region events from the control
        internal AppearanceObject RowAppearance(int rowHandle)
        {
            var a = new AppearanceObject();
            if (Appearance.Row.HasFont) a.Font = Appearance.Row.Font;
            RowStyle?.Invoke(this, new RowStyleEventArgs(rowHandle, a));
            return a;
        }

        internal bool HasRowStyle => RowStyle != null;

        internal void RaiseClick(EventArgs e) => Click?.Invoke(this, e);
        internal void RaiseDoubleClick(EventArgs e) => DoubleClick?.Invoke(this, e);
        internal void RaiseMouseDown(MouseEventArgs e) => MouseDown?.Invoke(this, e);
        internal void RaiseKeyDown(KeyEventArgs e) => KeyDown?.Invoke(this, e);

        /// <summary>A user edit: writes the cell and raises CellValueChanged.</summary>
        internal void SetCellFromUser(int rowHandle, GridColumn column, object value) => SetRowCellValue(rowHandle, column, value);

        internal DXPopupMenu RaisePopupMenu(GridHitInfo hit)
        {
            var menu = new DXPopupMenu();
            var e = new PopupMenuShowingEventArgs(GridMenuType.Row, menu, hit);
            PopupMenuShowing?.Invoke(this, e);
            return e.Allow ? menu : null;
        }
        #endregion

        /// <summary>Orders cell values with nulls first, comparing like types by value and others as text.</summary>
        internal class ValueComparer : IComparer<object>
        {
            internal static readonly ValueComparer Instance = new ValueComparer();
            public int Compare(object a, object b)
            {
                bool na = a == null || a is DBNull, nb = b == null || b is DBNull;
                if (na || nb) return na == nb ? 0 : (na ? -1 : 1);
                if (a.GetType() == b.GetType() && a is IComparable c) return c.CompareTo(b);
                return string.Compare(Convert.ToString(a), Convert.ToString(b), StringComparison.CurrentCulture);
            }
        }
    }
}
