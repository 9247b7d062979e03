// Stand-in for DevExpress: DevExpress.XtraEditors.Repository, the Properties objects of the editors.
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Mask;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

namespace DevExpress.XtraEditors.Repository
{
    /// <summary>Settings of an editor, or of grid cells when used as a column's ColumnEdit.</summary>
    public class RepositoryItem : Component, ISupportInitialize
    {
        bool readOnly;
        internal event EventHandler PropertiesChanged;

        public RepositoryItem()
        {
            Appearance = new AppearanceObject();
            Appearance.Changed += (s, e) => OnChanged();
        }

        public string Name { get; set; }
        public bool AutoHeight { get; set; } = true;
        public bool ReadOnly { get { return readOnly; } set { readOnly = value; OnChanged(); } }
        public AppearanceObject Appearance { get; }

        /// <summary>
        /// BeginInit does nothing in this stub, so each property set during initialization raises
        /// PropertiesChanged at once, and EndInit raises it one more time; in DevExpress, changes
        /// made between BeginInit and EndInit are held back until EndInit.
        /// </summary>
        public void BeginInit() { }
        public void EndInit() { OnChanged(); }

        internal void OnChanged() { PropertiesChanged?.Invoke(this, EventArgs.Empty); }

        /// <summary>The text a grid cell shows for the value, or null for the default text.</summary>
        internal virtual string FormatCell(object value) => null;
    }

    public class RepositoryItemTextEdit : RepositoryItem
    {
        public RepositoryItemTextEdit()
        {
            Mask = new MaskProperties { Changed = OnChanged };
            DisplayFormat = new FormatInfo();
            EditFormat = new FormatInfo();
        }
        public MaskProperties Mask { get; }
        public FormatInfo DisplayFormat { get; }
        /// <summary>
        /// EditFormat is only stored here and changes no text in this stub; in DevExpress it
        /// formats the value while the editor is being edited.
        /// </summary>
        public FormatInfo EditFormat { get; }

        internal bool NumericMask => Mask.MaskType == MaskType.Numeric && Mask.EditMask != "";

        internal override string FormatCell(object value)
        {
            if (value == null || value is DBNull) return null;
            if (Mask.UseMaskAsDisplayFormat && Mask.EditMask != "" && value is IFormattable f && !(value is DateTime))
                return f.ToString(Mask.EditMask, null);
            return DisplayFormat.Format(value);
        }
    }

    public class RepositoryItemButtonEdit : RepositoryItemTextEdit
    {
        public RepositoryItemButtonEdit()
        {
            Buttons = new EditorButtonCollection();
            Buttons.Changed += (s, e) => OnChanged();
        }
        public EditorButtonCollection Buttons { get; }
        public TextEditStyles TextEditStyle { get; set; }
    }

    public class RepositoryItemComboBox : RepositoryItemButtonEdit
    {
        public ComboBoxItemCollection Items { get; } = new ComboBoxItemCollection();
    }

    /// <summary>
    /// Items of a CheckedComboBoxEdit. DataSource fills Items: ValueMember/DisplayMember when set,
    /// otherwise a DataTable's first column is the value and its second the description.
    /// </summary>
    public class RepositoryItemCheckedComboBoxEdit : RepositoryItemButtonEdit
    {
        object dataSource;
        public RepositoryItemCheckedComboBoxEdit()
        {
            Items = new CheckedListBoxItemCollection();
            Items.Changed += (s, e) => OnChanged();
        }
        public CheckedListBoxItemCollection Items { get; }
        public string ValueMember { get; set; } = "";
        public string DisplayMember { get; set; } = "";
        public char SeparatorChar { get; set; } = ',';

        public object DataSource
        {
            get { return dataSource; }
            set
            {
                dataSource = value;
                Items.Clear();
                if (value == null) return;
                DataTable table = value as DataTable ?? (value as DataView)?.Table ?? (value as DataSet)?.Tables[0];
                if (table != null)
                {
                    int v = table.Columns.IndexOf(ValueMember), d = table.Columns.IndexOf(DisplayMember);
                    if (v < 0) v = 0;
                    if (d < 0) d = table.Columns.Count > 1 ? 1 : v;
                    foreach (DataRow r in table.Rows)
                    {
                        if (r.RowState == DataRowState.Deleted) continue;
                        object val = r[v] is DBNull ? null : r[v];
                        Items.Add(val, Convert.ToString(r[d]), System.Windows.Forms.CheckState.Unchecked, true);
                    }
                    return;
                }
                foreach (object o in (value as IEnumerable) ?? new object[0])
                {
                    var props = TypeDescriptor.GetProperties(o);
                    object val = ValueMember != "" && props[ValueMember] != null ? props[ValueMember].GetValue(o) : o;
                    object txt = DisplayMember != "" && props[DisplayMember] != null ? props[DisplayMember].GetValue(o) : val;
                    Items.Add(val, Convert.ToString(txt), System.Windows.Forms.CheckState.Unchecked, true);
                }
            }
        }
    }

    public class RepositoryItemSpinEdit : RepositoryItemButtonEdit
    {
        public bool AllowMouseWheel { get; set; } = true;
        /// <summary>
        /// The firing mode is only stored in this stub, so EditValueChanged is raised at once; in
        /// DevExpress the Buffered mode delays the event until the value has stopped changing.
        /// </summary>
        public EditValueChangedFiringMode EditValueChangedFiringMode { get; set; }
        public decimal MaxValue { get; set; }
        public decimal MinValue { get; set; }
        public decimal Increment { get; set; } = 1;
    }

    /// <summary>
    /// This stub adds no date settings; the DevExpress class has its own, such as MinValue and
    /// MaxValue for dates.
    /// </summary>
    public class RepositoryItemDateEdit : RepositoryItemButtonEdit
    {
    }

    public class RepositoryItemCheckEdit : RepositoryItem
    {
        string caption = "";
        public string Caption { get { return caption; } set { caption = value ?? ""; OnChanged(); } }
    }

    /// <summary>
    /// Settings of a GridLookUpEdit: its popup View is bound to DataSource as soon as it is set,
    /// through a grid control that is shown only in the popup.
    /// </summary>
    public class RepositoryItemGridLookUpEdit : RepositoryItemButtonEdit
    {
        GridView view;
        object dataSource;
        internal readonly GridControl PopupGrid = new GridControl();

        public RepositoryItemGridLookUpEdit() { View = new GridView(); }

        public string ValueMember { get; set; } = "";
        public string DisplayMember { get; set; } = "";
        public string NullText { get; set; } = "";

        public object DataSource
        {
            get { return dataSource; }
            set { dataSource = value; PopupGrid.DataSource = value; OnChanged(); }
        }

        public GridView View
        {
            get { return view; }
            set
            {
                view = value ?? new GridView();
                PopupGrid.MainView = view;
                if (dataSource != null) PopupGrid.DataSource = dataSource;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) PopupGrid.Dispose();
            base.Dispose(disposing);
        }


        /// <summary>
        /// The row index whose ValueMember equals key (compared as text, so "3" finds 3);
        /// negative when the key is null or not found.
        /// </summary>
        public int GetIndexByKeyValue(object key)
        {
            if (key == null || key is DBNull || view == null) return -1;
            string k = Convert.ToString(key);
            for (int i = 0; i < view.RowCount; i++)
                if (Convert.ToString(view.GetRowCellValue(i, ValueMember)) == k) return i;
            return -1;
        }

        internal object GetDisplayText(object key)
        {
            int i = GetIndexByKeyValue(key);
            if (i < 0) return null;
            return view.GetRowCellValue(i, DisplayMember != "" ? DisplayMember : ValueMember);
        }
    }
}
