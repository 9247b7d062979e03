// Stand-in for DevExpress: GridControl, showing its GridView in a virtual-mode DataGridView.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils.Menu;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace DevExpress.XtraGrid
{
    /// <summary>
    /// Shows MainView's rows in a DataGridView, with an optional caption, find box, auto-filter
    /// row, check-box column and footer of summaries.
    /// </summary>
    public class GridControl : Control, ISupportInitialize
    {
        public const int InvalidRowHandle = int.MinValue;

        readonly Table grid = new Table();
        readonly Label caption = new Label { Dock = DockStyle.Top, Height = 20, TextAlign = ContentAlignment.MiddleCenter, Visible = false };
        readonly Panel findPanel = new Panel { Dock = DockStyle.Top, Height = 26, Visible = false };
        readonly TextBox findBox = new TextBox();
        readonly Panel filterRow = new Panel { Dock = DockStyle.Top, Height = 22, Visible = false };
        readonly Panel footer = new FooterPanel { Dock = DockStyle.Bottom, Height = 22, Visible = false, BorderStyle = BorderStyle.FixedSingle };
        readonly Dictionary<GridColumn, TextBox> filterBoxes = new Dictionary<GridColumn, TextBox>();
        readonly Dictionary<int, Utils.AppearanceObject> rowStyles = new Dictionary<int, Utils.AppearanceObject>();
        BaseView mainView;
        object dataSource;
        bool loaded, structureDirty = true, syncing, showingFind, pendingBestFit;
        int checkColumns;

        public GridControl()
        {
            RepositoryItems = new List<RepositoryItem>();
            ViewCollection = new List<BaseView>();
            findPanel.Controls.Add(findBox);
            findPanel.Controls.Add(new Label { Text = "Bul:", Location = new Point(4, 6), AutoSize = true });
            findBox.Location = new Point(40, 3);
            findBox.Width = 220;
            findBox.TextChanged += (s, e) => { if (!showingFind && View != null) View.FindFilterText = findBox.Text; };
            footer.Paint += Footer_Paint;
            Controls.Add(grid);
            Controls.Add(filterRow);
            Controls.Add(findPanel);
            Controls.Add(caption);
            Controls.Add(footer);
            grid.Dock = DockStyle.Fill;
            HookGrid();
        }

        public BaseView MainView
        {
            get { return mainView; }
            set
            {
                mainView = value;
                if (value is GridView gv)
                {
                    if (gv.GridControl != this) gv.GridControl = this;
                    if (dataSource != null) gv.SetDataSource(dataSource);
                }
                OnStructureChanged();
            }
        }

        GridView View => mainView as GridView;

        public List<RepositoryItem> RepositoryItems { get; }
        public List<BaseView> ViewCollection { get; }

        /// <summary>The bound DataTable, list or EntityServerModeSource, as assigned.</summary>
        public object DataSource
        {
            get { return dataSource; }
            set
            {
                dataSource = value;
                if (View == null) MainView = new GridView();
                else View.SetDataSource(value);
            }
        }

        /// <summary>Raised once, when the control is first created on screen.</summary>
        public event EventHandler Load;

        /// <summary>
        /// Both are empty in this stub, so changes made during initialization are not held back; in
        /// DevExpress, updates are suspended until EndInit.
        /// </summary>
        public void BeginInit() { }
        public void EndInit() { }

        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            RebuildIfDirty();
            if (loaded) return;
            loaded = true;
            Load?.Invoke(this, EventArgs.Empty);
        }

        protected override void OnGotFocus(EventArgs e) { base.OnGotFocus(e); grid.Focus(); }

        internal bool FocusGrid() => grid.Focus();

        #region building the table
        /// <summary>Columns or options changed: the table is rebuilt once the current work is done.</summary>
        internal void OnStructureChanged()
        {
            if (structureDirty) return;
            structureDirty = true;
            if (IsHandleCreated) BeginInvoke((Action)RebuildIfDirty);
        }

        internal void RebuildIfDirty()
        {
            if (!structureDirty) return;
            structureDirty = false;
            Rebuild();
        }

        void Rebuild()
        {
            var view = View;
            syncing = true;
            try
            {
                grid.Columns.Clear();
                checkColumns = 0;
                if (view == null) return;
                grid.ReadOnly = !view.OptionsBehavior.Editable;
                grid.MultiSelect = view.OptionsSelection.MultiSelect && !view.CheckBoxSelect;
                if (view.CheckBoxSelect)
                {
                    grid.Columns.Add(new DataGridViewCheckBoxColumn { Width = 30, ReadOnly = true, Frozen = true, HeaderText = "", SortMode = DataGridViewColumnSortMode.NotSortable, Resizable = DataGridViewTriState.False });
                    checkColumns = 1;
                }
                foreach (var c in view.VisibleColumns())
                {
                    Type t = Nullable.GetUnderlyingType(c.ColumnType) ?? c.ColumnType;
                    DataGridViewColumn col = t == typeof(bool) ? (DataGridViewColumn)new DataGridViewCheckBoxColumn() : new DataGridViewTextBoxColumn();
                    col.HeaderText = c.Caption;
                    col.Width = Math.Max(c.Width, 5);
                    col.Tag = c;
                    col.SortMode = view.OptionsCustomization.AllowSort ? DataGridViewColumnSortMode.Programmatic : DataGridViewColumnSortMode.NotSortable;
                    var a = c.AppearanceCell;
                    if (a.HasFont) col.DefaultCellStyle.Font = a.Font;
                    if (!a.BackColor.IsEmpty) col.DefaultCellStyle.BackColor = a.BackColor;
                    if (!a.ForeColor.IsEmpty) col.DefaultCellStyle.ForeColor = a.ForeColor;
                    if (IsNumber(t)) col.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                    if (c == view.SortColumn) col.HeaderCell.SortGlyphDirection = view.SortDescending ? SortOrder.Descending : SortOrder.Ascending;
                    grid.Columns.Add(col);
                }
                caption.Text = view.ViewCaption;
                caption.Visible = view.OptionsView.ShowViewCaption;
                findPanel.Visible = view.OptionsFind.AlwaysVisible;
                filterRow.Visible = view.OptionsView.ShowAutoFilterRow;
                footer.Height = view.GroupSummary.Count > 0 && view.GroupFooterShowMode == GroupFooterShowMode.VisibleAlways ? 40 : 22;
                footer.Visible = view.OptionsView.ShowFooter;
                ApplyAppearanceCore();
                BuildFilterBoxes();
            }
            finally { syncing = false; }
            OnRowsChanged();
            if (pendingBestFit) BestFit();
        }

        static bool IsNumber(Type t) => t == typeof(decimal) || t == typeof(double) || t == typeof(float) || t == typeof(int) || t == typeof(long) || t == typeof(short) || t == typeof(byte);

        internal void ApplyAppearance() { OnStructureChanged(); }

        void ApplyAppearanceCore()
        {
            var view = View;
            if (view == null) return;
            if (view.Appearance.Row.HasFont)
            {
                grid.DefaultCellStyle.Font = view.Appearance.Row.Font;
                grid.RowTemplate.Height = view.Appearance.Row.Font.Height + 8;
            }
            if (view.Appearance.HeaderPanel.HasFont) grid.ColumnHeadersDefaultCellStyle.Font = view.Appearance.HeaderPanel.Font;
        }

        void BuildFilterBoxes()
        {
            foreach (var b in filterBoxes.Values) { filterRow.Controls.Remove(b); b.Dispose(); }
            filterBoxes.Clear();
            if (View == null || !View.OptionsView.ShowAutoFilterRow) return;
            foreach (DataGridViewColumn col in grid.Columns)
            {
                if (!(col.Tag is GridColumn c)) continue;
                View.AutoFilter.TryGetValue(c, out string text);
                var box = new TextBox { Text = text ?? "", Tag = c };
                box.TextChanged += (s, e) => View?.SetAutoFilter(c, box.Text);
                filterBoxes[c] = box;
                filterRow.Controls.Add(box);
            }
            PlaceFilterBoxes();
            if (IsHandleCreated) BeginInvoke((Action)PlaceFilterBoxes);
        }

        void PlaceFilterBoxes()
        {
            if (filterBoxes.Count == 0) return;
            foreach (DataGridViewColumn col in grid.Columns)
            {
                if (!(col.Tag is GridColumn c) || !filterBoxes.TryGetValue(c, out TextBox box)) continue;
                Rectangle r = grid.GetColumnDisplayRectangle(col.Index, false);
                box.Visible = r.Width > 0;
                box.SetBounds(grid.Left + r.X, 0, r.Width, filterRow.Height);
            }
        }

        internal void ClearAutoFilterBoxes()
        {
            foreach (var b in filterBoxes.Values) b.Text = "";
        }

        internal void ShowFindText(string text)
        {
            if (findBox.Text == text) return;
            showingFind = true;
            findBox.Text = text;
            showingFind = false;
        }
        #endregion

        #region rows and focus
        /// <summary>The view's rows changed: the table gets the new count and shows the focused row.</summary>
        internal void OnRowsChanged()
        {
            if (structureDirty) return;
            var view = View;
            syncing = true;
            try
            {
                int n = grid.ColumnCount == 0 || view == null ? 0 : view.RowCount;
                if (grid.RowCount != n)
                {
                    if (n == 0) grid.Rows.Clear();
                    grid.RowCount = n;
                }
            }
            finally { syncing = false; }
            ShowFocusedRow();
            InvalidateData();
        }

        internal void ShowFocusedRow()
        {
            var view = View;
            if (view == null || structureDirty) return;
            syncing = true;
            try
            {
                int h = view.FocusedRowHandle;
                if (h >= 0 && h < grid.RowCount && grid.ColumnCount > checkColumns)
                {
                    if (grid.CurrentCell == null || grid.CurrentCell.RowIndex != h)
                        grid.CurrentCell = grid[grid.CurrentCell != null ? Math.Max(grid.CurrentCell.ColumnIndex, checkColumns) : checkColumns, h];
                }
                else if (h < 0 && grid.CurrentCell != null) grid.CurrentCell = null;
            }
            catch (InvalidOperationException) { }
            finally { syncing = false; }
        }

        internal void InvalidateData()
        {
            grid.Invalidate();
            footer.Invalidate();
        }

        internal void InvalidateFooter()
        {
            if (View != null) footer.Height = View.GroupSummary.Count > 0 && View.GroupFooterShowMode == GroupFooterShowMode.VisibleAlways ? 40 : 22;
            footer.Invalidate();
        }

        internal void BestFit()
        {
            RebuildIfDirty();
            if (!IsHandleCreated || grid.RowCount == 0 && grid.ColumnCount == 0) { pendingBestFit = true; return; }
            pendingBestFit = false;
            grid.AutoResizeColumns(DataGridViewAutoSizeColumnsMode.AllCells);
            syncing = true;
            foreach (DataGridViewColumn col in grid.Columns)
                if (col.Tag is GridColumn c) c.Width = col.Width;
            structureDirty = false;
            syncing = false;
        }

        internal GridHitInfo CalcHitInfo(Point pt)
        {
            RebuildIfDirty();
            var p = grid.PointToClient(PointToScreen(pt));
            var hit = grid.HitTest(p.X, p.Y);
            if (hit.RowIndex < 0) return new GridHitInfo(InvalidRowHandle, ColumnAt(hit.ColumnIndex), false);
            var c = ColumnAt(hit.ColumnIndex);
            return new GridHitInfo(hit.RowIndex, c, hit.Type == DataGridViewHitTestType.Cell && c != null);
        }

        GridColumn ColumnAt(int index) => index >= 0 && index < grid.ColumnCount ? grid.Columns[index].Tag as GridColumn : null;
        #endregion

        #region table events
        void HookGrid()
        {
            grid.CellValueNeeded += (s, e) =>
            {
                var view = View;
                if (view == null) return;
                if (e.ColumnIndex < checkColumns) { e.Value = view.IsRowSelected(e.RowIndex); return; }
                var c = ColumnAt(e.ColumnIndex);
                object v = view.GetRowCellValue(e.RowIndex, c);
                e.Value = v is DBNull ? null : v;
            };
            grid.CellFormatting += (s, e) =>
            {
                var c = ColumnAt(e.ColumnIndex);
                if (e.RowIndex < 0) return;
                if (c != null && !(grid.Columns[e.ColumnIndex] is DataGridViewCheckBoxColumn))
                {
                    e.Value = c.FormatValue(e.Value);
                    e.FormattingApplied = true;
                }
                if (rowStyles.TryGetValue(e.RowIndex, out Utils.AppearanceObject a))
                {
                    if (a.HasFont) e.CellStyle.Font = a.Font;
                    if (!a.BackColor.IsEmpty) e.CellStyle.BackColor = a.BackColor;
                    if (!a.ForeColor.IsEmpty) e.CellStyle.ForeColor = a.ForeColor;
                }
            };
            grid.RowPrePaint += (s, e) =>
            {
                if (View != null && View.HasRowStyle) rowStyles[e.RowIndex] = View.RowAppearance(e.RowIndex);
                else rowStyles.Clear();
            };
            grid.CellParsing += (s, e) =>
            {
                var c = ColumnAt(e.ColumnIndex);
                if (c == null || !(e.Value is string text)) return;
                Type t = Nullable.GetUnderlyingType(c.ColumnType) ?? c.ColumnType;
                if (text.Trim() == "") e.Value = null;
                else if (IsNumber(t)) e.Value = Convert.ChangeType(decimal.Parse(text, NumberStyles.Any, CultureInfo.CurrentCulture), t);
                else if (t != typeof(object) && t != typeof(string)) e.Value = Convert.ChangeType(text, t, CultureInfo.CurrentCulture);
                e.ParsingApplied = true;
            };
            grid.CellValuePushed += (s, e) =>
            {
                var c = ColumnAt(e.ColumnIndex);
                if (c != null) View?.SetCellFromUser(e.RowIndex, c, e.Value);
            };
            grid.DataError += (s, e) => { e.ThrowException = false; e.Cancel = true; };
            grid.CurrentCellChanged += (s, e) =>
            {
                if (syncing || View == null || grid.CurrentCell == null || grid.Creating) return;
                // Only the user moves the focus through the table; a reset of the table's own
                // current cell is undone.
                if (grid.ContainsFocus || grid.UserInput) View.SetFocused(grid.CurrentCell.RowIndex, false);
                else if (grid.CurrentCell.RowIndex != View.FocusedRowHandle && IsHandleCreated) BeginInvoke((Action)ShowFocusedRow);
            };
            grid.HandleCreated += (s, e) => ShowFocusedRow();
            grid.Rebound += (s, e) => OnRowsChanged();
            grid.SelectionChanged += (s, e) =>
            {
                if (syncing || View == null || !grid.MultiSelect) return;
                View.ClearSelection();
                foreach (DataGridViewRow r in grid.SelectedRows) View.SelectRow(r.Index);
            };
            grid.CellMouseDown += (s, e) =>
            {
                if (e.Button == MouseButtons.Left && e.ColumnIndex >= 0 && e.ColumnIndex < checkColumns && View != null)
                {
                    if (e.RowIndex >= 0) View.SetRowSelected(e.RowIndex, !View.IsRowSelected(e.RowIndex));
                    else
                    {
                        bool all = View.GetSelectedRows().Length < View.RowCount;
                        for (int i = 0; i < View.RowCount; i++) View.SetRowSelected(i, all);
                    }
                }
                if (e.Button == MouseButtons.Right && e.RowIndex >= 0 && e.ColumnIndex >= 0 && View != null)
                    View.FocusedRowHandle = e.RowIndex;
            };
            grid.ColumnHeaderMouseClick += (s, e) =>
            {
                var c = ColumnAt(e.ColumnIndex);
                if (e.Button == MouseButtons.Left && c != null && View != null && View.OptionsCustomization.AllowSort)
                {
                    View.SortBy(c);
                    foreach (DataGridViewColumn col in grid.Columns)
                        col.HeaderCell.SortGlyphDirection = col.Tag == c ? (View.SortDescending ? SortOrder.Descending : SortOrder.Ascending) : SortOrder.None;
                }
            };
            grid.ColumnWidthChanged += (s, e) =>
            {
                if (!syncing && e.Column.Tag is GridColumn c) { syncing = true; c.Width = e.Column.Width; structureDirty = false; syncing = false; }
                PlaceFilterBoxes();
                footer.Invalidate();
            };
            grid.Scroll += (s, e) => { PlaceFilterBoxes(); footer.Invalidate(); };
            grid.Resize += (s, e) => PlaceFilterBoxes();
            grid.Click += (s, e) => View?.RaiseClick(e);
            grid.DoubleClick += (s, e) => View?.RaiseDoubleClick(e);
            grid.MouseDown += (s, e) => View?.RaiseMouseDown(e);
            grid.KeyDown += (s, e) => View?.RaiseKeyDown(e);
            grid.MouseUp += (s, e) => { if (e.Button == MouseButtons.Right) ShowRowMenu(e.Location); };
        }

        void ShowRowMenu(Point location)
        {
            var hit = grid.HitTest(location.X, location.Y);
            if (hit.RowIndex < 0 || View == null) return;
            DXPopupMenu menu = View.RaisePopupMenu(new GridHitInfo(hit.RowIndex, ColumnAt(hit.ColumnIndex), hit.Type == DataGridViewHitTestType.Cell));
            if (menu == null || menu.Items.Count == 0) return;
            var strip = new ContextMenuStrip();
            foreach (var item in menu.Items)
                strip.Items.Add(new ToolStripMenuItem(item.Caption, null, (s, e) => menu.OnItemClick(item)));
            strip.Closed += (s, e) => BeginInvoke((Action)strip.Dispose);
            strip.Show(grid, location);
        }

        void Footer_Paint(object sender, PaintEventArgs e)
        {
            var view = View;
            if (view == null) return;
            int line = 0;
            var lines = new[] { new List<KeyValuePair<GridColumn, string>>(), new List<KeyValuePair<GridColumn, string>>() };
            foreach (var c in view.Columns)
                foreach (GridSummaryItem item in c.Summary)
                {
                    string text = item.Text(Sum(item.FieldName != "" ? item.FieldName : c.FieldName));
                    if (text != null) lines[0].Add(new KeyValuePair<GridColumn, string>(c, text));
                }
            if (footer.Height > 30)
                foreach (var g in view.GroupSummary)
                {
                    string text = g.Text(Sum(g.FieldName));
                    var c = g.ShowInGroupColumnFooter ?? view.Columns[g.FieldName];
                    if (text != null && c != null) lines[1].Add(new KeyValuePair<GridColumn, string>(c, text));
                }
            foreach (var l in lines)
            {
                foreach (var kv in l)
                {
                    DataGridViewColumn col = grid.Columns.Cast<DataGridViewColumn>().FirstOrDefault(x => x.Tag == kv.Key);
                    if (col == null) continue;
                    Rectangle r = grid.GetColumnDisplayRectangle(col.Index, false);
                    if (r.Width <= 0) continue;
                    int w = Math.Max(r.Width - 2, TextRenderer.MeasureText(kv.Value, Font).Width + 4);
                    var rect = new Rectangle(r.Right - 2 - w - footer.Left + grid.Left, 2 + line * 18, w, 17);
                    TextRenderer.DrawText(e.Graphics, kv.Value, Font, rect, ForeColor, TextFormatFlags.Right | TextFormatFlags.VerticalCenter);
                }
                line++;
            }
        }

        /// <summary>The sum of a field over the rows left after the filters.</summary>
        decimal Sum(string field)
        {
            decimal sum = 0;
            var view = View;
            for (int i = 0; i < view.RowCount; i++)
            {
                object v = view.GetRowCellValue(i, field);
                if (v == null || v is DBNull) continue;
                try { sum += Convert.ToDecimal(v, CultureInfo.CurrentCulture); } catch (Exception) { }
            }
            return sum;
        }
        #endregion

        /// <summary>The DataGridView the rows are shown in.</summary>
        class Table : DataGridView
        {
            internal bool Creating, UserInput;

            protected override void OnMouseDown(MouseEventArgs e)
            {
                UserInput = true;
                if (!Focused) Focus();
                try { base.OnMouseDown(e); }
                finally { UserInput = false; }
            }

            internal event EventHandler Rebound;

            protected override void OnHandleCreated(EventArgs e)
            {
                Creating = true;
                try { base.OnHandleCreated(e); }
                finally { Creating = false; }
            }

            /// <summary>Mono moves the current cell to the first row when the binding context changes.</summary>
            protected override void OnBindingContextChanged(EventArgs e)
            {
                Creating = true;
                try { base.OnBindingContextChanged(e); }
                finally { Creating = false; }
                Rebound?.Invoke(this, EventArgs.Empty);
            }

            public Table()
            {
                VirtualMode = true;
                AllowUserToAddRows = false;
                AllowUserToDeleteRows = false;
                AllowUserToResizeRows = false;
                AutoGenerateColumns = false;
                SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                MultiSelect = false;
                RowHeadersWidth = 24;
                BackgroundColor = SystemColors.Window;
                BorderStyle = BorderStyle.None;
                EditMode = DataGridViewEditMode.EditOnKeystrokeOrF2;
            }
        }

        class FooterPanel : Panel
        {
            public FooterPanel() { ResizeRedraw = true; }
        }
    }
}
