// Stand-in for DevExpress: SpinEdit, a number editor with up and down buttons.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Forms;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    /// <summary>
    /// EditValue is a decimal and Text its plain text (an empty or "n0" mask shows the plain number). Assigned
    /// values are not clamped; the buttons and arrow keys step within MinValue..MaxValue.
    /// </summary>
    public class SpinEdit : ButtonEdit
    {
        protected override RepositoryItemTextEdit CreateProperties() => new RepositoryItemSpinEdit();
        public new RepositoryItemSpinEdit Properties => (RepositoryItemSpinEdit)base.Properties;

        public decimal Value
        {
            get { return EditValue is decimal d ? d : 0m; }
            set { EditValue = value; }
        }

        protected override object NormalizeValue(object value)
        {
            if (value == null || value is DBNull) return 0m;
            if (value is string s) return decimal.TryParse(s, NumberStyles.Any, CultureInfo.CurrentCulture, out decimal d) ? d : (object)s;
            try { return Convert.ToDecimal(value); } catch (Exception) { return value; }
        }

        protected override string FormatEditValue(object value)
        {
            if (!(value is decimal d)) return Convert.ToString(value) ?? "";
            string mask = Properties.Mask.EditMask;
            // An "n0" mask shows the plain number here, with decimals kept and no group
            // separators, unlike DevExpress, where n0 gives a whole number with separators.
            if (mask == "" || mask.Equals("n0", StringComparison.OrdinalIgnoreCase)) mask = "0.############";
            return d.ToString(mask, CultureInfo.CurrentCulture);
        }

        internal override IEnumerable<Tuple<string, Action>> ButtonKinds()
        {
            return new[] { Tuple.Create("▲", (Action)(() => Step(1))), Tuple.Create("▼", (Action)(() => Step(-1))) };
        }

        void Step(int direction)
        {
            if (Properties.ReadOnly) return;
            decimal v = Value + direction * Properties.Increment;
            if (Properties.MaxValue > Properties.MinValue) v = Math.Max(Properties.MinValue, Math.Min(Properties.MaxValue, v));
            Value = v;
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Up || e.KeyCode == Keys.Down) { Step(e.KeyCode == Keys.Up ? 1 : -1); e.Handled = true; return; }
            base.OnKeyDown(e);
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);
            if (Properties.AllowMouseWheel && e.Delta != 0) Step(Math.Sign(e.Delta));
        }
    }
}
