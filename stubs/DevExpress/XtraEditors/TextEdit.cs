// Stand-in for DevExpress: TextEdit as a WinForms TextBox with EditValue.
using System;
using System.Windows.Forms;

namespace DevExpress.XtraEditors
{
    public class TextEdit : TextBox
    {
        object editValue;

        /// <summary>The edited value; the text shows it. Setting Text sets EditValue to that text.</summary>
        public object EditValue
        {
            get { return editValue; }
            set
            {
                editValue = value;
                string s = Convert.ToString(value) ?? "";
                if (base.Text != s) base.Text = s;
                EditValueChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public event EventHandler EditValueChanged;

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            if (Convert.ToString(editValue) != base.Text)
            {
                editValue = base.Text;
                EditValueChanged?.Invoke(this, EventArgs.Empty);
            }
        }
    }
}
