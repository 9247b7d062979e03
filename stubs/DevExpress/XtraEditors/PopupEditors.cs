// Stand-in for DevExpress: the drop-down editors ComboBoxEdit, CheckedComboBoxEdit, DateEdit, GridLookUpEdit.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Grid;

namespace DevExpress.XtraEditors
{
    /// <summary>A text editor with a list of items to pick from.</summary>
    public class ComboBoxEdit : PopupBaseEdit
    {
        int lastIndex = -1;

        protected override RepositoryItemTextEdit CreateProperties() => new RepositoryItemComboBox();
        public new RepositoryItemComboBox Properties => (RepositoryItemComboBox)base.Properties;

        public event EventHandler SelectedIndexChanged;

        /// <summary>The index of EditValue in Properties.Items, -1 when it is none of them.</summary>
        public int SelectedIndex
        {
            get
            {
                for (int i = 0; i < Properties.Items.Count; i++)
                    if (Equals(Properties.Items[i], EditValue) || Convert.ToString(Properties.Items[i]) == Text) return i;
                return -1;
            }
            set { EditValue = value >= 0 && value < Properties.Items.Count ? Properties.Items[value] : null; }
        }

        protected override void OnEditValueChanged(EventArgs e)
        {
            base.OnEditValueChanged(e);
            int i = SelectedIndex;
            if (i != lastIndex)
            {
                lastIndex = i;
                SelectedIndexChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        protected override void OnPropertiesChanged()
        {
            base.OnPropertiesChanged();
            lastIndex = SelectedIndex;
        }

        internal override Control CreatePopupContent(out Size size)
        {
            var list = new ListBox { IntegralHeight = false, BorderStyle = BorderStyle.None, Font = Font };
            foreach (object o in Properties.Items) list.Items.Add(o);
            list.SelectedIndex = SelectedIndex;
            // The list shows at most 12 rows; DevExpress shows DropDownRows rows, 7 by default.
            size = new Size(Math.Max(Width, 60), Math.Min(Math.Max(Properties.Items.Count, 1), 12) * list.ItemHeight + 4);
            list.MouseClick += (s, e) =>
            {
                int i = list.IndexFromPoint(e.Location);
                if (i >= 0) { EditValue = Properties.Items[i]; ClosePopup(); }
            };
            list.KeyDown += (s, e) =>
            {
                if (e.KeyCode == Keys.Enter && list.SelectedIndex >= 0) { EditValue = Properties.Items[list.SelectedIndex]; ClosePopup(); }
            };
            return list;
        }
    }

    /// <summary>
    /// A drop-down of check boxes. Text lists the checked items' descriptions; EditValue their
    /// values, separated by SeparatorChar.
    /// </summary>
    public class CheckedComboBoxEdit : PopupBaseEdit
    {
        protected override RepositoryItemTextEdit CreateProperties() => new RepositoryItemCheckedComboBoxEdit();
        public new RepositoryItemCheckedComboBoxEdit Properties => (RepositoryItemCheckedComboBoxEdit)base.Properties;

        /// <summary>Raised before the drop-down opens, with the combo as sender; Cancel keeps it closed.</summary>
        public event CancelEventHandler QueryPopUp;

        protected override bool TextReadOnly => true;

        string Separator => Properties.SeparatorChar + " ";

        protected override string FormatEditValue(object value)
        {
            return string.Join(Separator, Properties.Items.Cast<CheckedListBoxItem>()
                .Where(i => i.CheckState == CheckState.Checked).Select(i => i.ToString()));
        }

        protected override void OnPropertiesChanged()
        {
            base.OnPropertiesChanged();
            string values = string.Join(Separator, Properties.Items.Cast<CheckedListBoxItem>()
                .Where(i => i.CheckState == CheckState.Checked).Select(i => Convert.ToString(i.Value)));
            if (Convert.ToString(EditValue) != values) EditValue = values;
            else ShowValue();
        }

        internal override Control CreatePopupContent(out Size size)
        {
            var e = new CancelEventArgs();
            QueryPopUp?.Invoke(this, e);
            size = Size.Empty;
            if (e.Cancel) return null;
            // No Select All entry is added, unlike DevExpress, which shows one by default. Items
            // with Enabled false can still be checked here, while DevExpress does not let them be
            // toggled.
            var list = new CheckedListBox { CheckOnClick = true, IntegralHeight = false, BorderStyle = BorderStyle.None, Font = Font };
            var items = Properties.Items.Cast<CheckedListBoxItem>().ToList();
            foreach (var item in items) list.Items.Add(item, item.CheckState);
            list.ItemCheck += (s, a) => items[a.Index].CheckState = a.NewValue;
            size = new Size(Math.Max(Width, 120), Math.Min(Math.Max(items.Count, 1), 15) * (list.ItemHeight + 2) + 6);
            return list;
        }
    }

    /// <summary>A date editor: EditValue is a DateTime or null, and Text is empty when no date is set.</summary>
    public class DateEdit : PopupBaseEdit
    {
        protected override RepositoryItemTextEdit CreateProperties() => new RepositoryItemDateEdit();
        public new RepositoryItemDateEdit Properties => (RepositoryItemDateEdit)base.Properties;

        public DateTime DateTime
        {
            get { return EditValue is DateTime d ? d : DateTime.MinValue; }
            set { EditValue = value; }
        }

        protected override object NormalizeValue(object value)
        {
            if (value is string s) return ParseText(s);
            return value is DBNull ? null : value;
        }

        /// <summary>Dates show in the mask or display format when one is set, else as short dates.</summary>
        protected override string FormatEditValue(object value)
        {
            if (!(value is DateTime d)) return Convert.ToString(value) ?? "";
            string f = Properties.Mask.UseMaskAsDisplayFormat && Properties.Mask.EditMask != "" ? Properties.Mask.EditMask : Properties.DisplayFormat.FormatString;
            return d.ToString(string.IsNullOrEmpty(f) ? "d" : f, CultureInfo.CurrentCulture);
        }

        protected override object ParseText(string text)
            => DateTime.TryParse(text, CultureInfo.CurrentCulture, DateTimeStyles.None, out DateTime d) ? (object)d : null;

        internal override Control CreatePopupContent(out Size size)
        {
            var cal = new DayPicker(EditValue is DateTime d ? d : DateTime.Today) { Font = Font };
            cal.Picked += day => { EditValue = day; ClosePopup(); };
            size = cal.Size;
            return cal;
        }
    }

    /// <summary>A month of days to click, with arrows to the months before and after.</summary>
    internal class DayPicker : Control
    {
        const int W = 28, H = 20;
        DateTime month;
        readonly DateTime selected;
        internal event Action<DateTime> Picked;

        internal DayPicker(DateTime selected)
        {
            this.selected = selected.Date;
            month = new DateTime(selected.Year, selected.Month, 1);
            Size = new Size(7 * W, 8 * H);
            BackColor = SystemColors.Window;
            SetStyle(ControlStyles.ResizeRedraw, true);
        }

        DateTime FirstCell()
        {
            int back = ((int)month.DayOfWeek - (int)CultureInfo.CurrentCulture.DateTimeFormat.FirstDayOfWeek + 7) % 7;
            return month.AddDays(-back);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            var g = e.Graphics;
            var fmt = CultureInfo.CurrentCulture.DateTimeFormat;
            var flags = TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter;
            g.FillRectangle(SystemBrushes.Highlight, 0, 0, Width, H);
            TextRenderer.DrawText(g, "<", Font, new Rectangle(0, 0, W, H), SystemColors.HighlightText, flags);
            TextRenderer.DrawText(g, ">", Font, new Rectangle(Width - W, 0, W, H), SystemColors.HighlightText, flags);
            TextRenderer.DrawText(g, fmt.GetMonthName(month.Month) + " " + month.Year, Font, new Rectangle(W, 0, Width - 2 * W, H), SystemColors.HighlightText, flags);
            DateTime day = FirstCell();
            for (int i = 0; i < 7; i++)
                TextRenderer.DrawText(g, fmt.GetShortestDayName(day.AddDays(i).DayOfWeek), Font, new Rectangle(i * W, H, W, H), SystemColors.GrayText, flags);
            for (int i = 0; i < 42; i++, day = day.AddDays(1))
            {
                var r = new Rectangle(i % 7 * W, (2 + i / 7) * H, W, H);
                if (day == selected) g.FillRectangle(SystemBrushes.Highlight, r);
                Color c = day == selected ? SystemColors.HighlightText : day.Month == month.Month ? ForeColor : SystemColors.GrayText;
                TextRenderer.DrawText(g, day.Day.ToString(), Font, r, c, flags);
            }
        }

        /// <summary>
        /// Only mouse clicks pick a day or change the month; there is no keyboard navigation as in
        /// the DevExpress calendar.
        /// </summary>
        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            if (e.Y < H)
            {
                if (e.X < W) month = month.AddMonths(-1);
                else if (e.X >= Width - W) month = month.AddMonths(1);
                Invalidate();
            }
            else if (e.Y >= 2 * H) Picked?.Invoke(FirstCell().AddDays((e.Y / H - 2) * 7 + e.X / W));
        }
    }

    /// <summary>
    /// A lookup editor: the drop-down shows Properties.View bound to Properties.DataSource, and a
    /// pick (double-click or Enter) sets EditValue to the row's ValueMember and leaves the view's
    /// FocusedRowHandle on that row.
    /// </summary>
    public class GridLookUpEdit : PopupBaseEdit
    {
        protected override RepositoryItemTextEdit CreateProperties() => new RepositoryItemGridLookUpEdit();
        public new RepositoryItemGridLookUpEdit Properties => (RepositoryItemGridLookUpEdit)base.Properties;

        protected override bool TextReadOnly => true;

        protected override string FormatEditValue(object value)
        {
            if (value == null || value is DBNull) return Properties.NullText ?? "";
            return Convert.ToString(Properties.GetDisplayText(value) ?? value);
        }

        protected override object ParseText(string text)
        {
            if (string.IsNullOrEmpty(text) || text == Properties.NullText) return null;
            GridView v = Properties.View;
            string display = Properties.DisplayMember != "" ? Properties.DisplayMember : Properties.ValueMember;
            for (int i = 0; i < v.RowCount; i++)
                if (Convert.ToString(v.GetRowCellValue(i, display)) == text) return v.GetRowCellValue(i, Properties.ValueMember);
            return text;
        }

        internal override Control CreatePopupContent(out Size size)
        {
            var grid = Properties.PopupGrid;
            size = new Size(Math.Max(Width, 360), 240);
            int i = Properties.GetIndexByKeyValue(EditValue);
            if (i >= 0) Properties.View.FocusedRowHandle = i;
            // A row is picked only by double-click or Enter; in DevExpress a single click on a row
            // picks it and closes the popup.
            Properties.View.DoubleClick += View_Pick;
            Properties.View.KeyDown += View_KeyDown;
            return grid;
        }

        internal override void OnPopupClosed(Control content)
        {
            Properties.View.DoubleClick -= View_Pick;
            Properties.View.KeyDown -= View_KeyDown;
        }

        void View_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter) { e.Handled = true; View_Pick(sender, e); }
        }

        void View_Pick(object sender, EventArgs e)
        {
            int h = Properties.View.FocusedRowHandle;
            if (h < 0) return;
            EditValue = Properties.View.GetRowCellValue(h, Properties.ValueMember);
            ClosePopup();
            Properties.View.FocusedRowHandle = h;
        }
    }
}
