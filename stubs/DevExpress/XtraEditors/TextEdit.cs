// Stand-in for DevExpress: TextEdit as a WinForms TextBox with EditValue and Properties.
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    public class TextEdit : TextBox
    {
        object editValue;
        bool showing;
        readonly RepositoryItemTextEdit properties;

        public TextEdit()
        {
            properties = CreateProperties();
            properties.PropertiesChanged += (s, e) => OnPropertiesChanged();
        }

        protected virtual RepositoryItemTextEdit CreateProperties() => new RepositoryItemTextEdit();

        public RepositoryItemTextEdit Properties => properties;

        /// <summary>The edited value; the text shows it. Setting Text sets EditValue to that text.</summary>
        public object EditValue
        {
            get { return editValue; }
            set
            {
                // Each assignment raises EditValueChanged in this stub, even when the new value
                // equals the old one; DevExpress raises it only when the value changes.
                editValue = NormalizeValue(value);
                ShowValue();
                OnEditValueChanged(EventArgs.Empty);
            }
        }

        public event EventHandler EditValueChanged;

        protected virtual void OnEditValueChanged(EventArgs e) { EditValueChanged?.Invoke(this, e); }

        /// <summary>The value kept for an assigned one; a numeric mask keeps numbers as decimal.</summary>
        protected virtual object NormalizeValue(object value)
        {
            if (properties.NumericMask && value is string s && decimal.TryParse(s, NumberStyles.Any, CultureInfo.CurrentCulture, out decimal d)) return d;
            return value;
        }

        /// <summary>The text shown for a value.</summary>
        protected virtual string FormatEditValue(object value)
        {
            if (properties.NumericMask && properties.Mask.UseMaskAsDisplayFormat && value is IFormattable f && !(value is DateTime))
                return f.ToString(properties.Mask.EditMask, CultureInfo.CurrentCulture);
            return Convert.ToString(value) ?? "";
        }

        /// <summary>The value the user's text stands for.</summary>
        protected virtual object ParseText(string text) => NormalizeValue(text);

        protected void ShowValue()
        {
            string s = FormatEditValue(editValue);
            if (base.Text == s) return;
            showing = true;
            try { base.Text = s; }
            finally { showing = false; }
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            if (showing) return;
            if (Convert.ToString(editValue) != base.Text)
            {
                editValue = ParseText(base.Text);
                OnEditValueChanged(EventArgs.Empty);
            }
        }

        /// <summary>Applies Properties: read-only state, alignment, font, and the value's format.</summary>
        protected virtual void OnPropertiesChanged()
        {
            ReadOnly = TextReadOnly;
            BackColor = properties.ReadOnly ? SystemColors.Control : SystemColors.Window;
            TextAlign = properties.Appearance.TextOptions.HAlignment == HorzAlignment.Far ? HorizontalAlignment.Right
                : properties.Appearance.TextOptions.HAlignment == HorzAlignment.Center ? HorizontalAlignment.Center : HorizontalAlignment.Left;
            if (properties.Appearance.HasFont) Font = properties.Appearance.Font;
            if (editValue != null) { editValue = NormalizeValue(editValue); ShowValue(); }
        }

        protected virtual bool TextReadOnly => properties.ReadOnly;

        protected override void Dispose(bool disposing)
        {
            if (disposing) properties.Dispose();
            base.Dispose(disposing);
        }
    }
}
