// Stand-in for DevExpress: DevExpress.Utils appearance and format types.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.Utils
{
    public enum DefaultBoolean { True, False, Default }
    public enum HorzAlignment { Default, Near, Center, Far }
    public enum FormatType { None, Numeric, DateTime, Custom }

    /// <summary>Font and colours of a part of a control. Font is never null.</summary>
    public class AppearanceObject
    {
        Font font;
        Color backColor = Color.Empty, foreColor = Color.Empty;
        internal event EventHandler Changed;

        public AppearanceObject()
        {
            Options = new AppearanceOptions();
            TextOptions = new TextOptions(this);
        }

        public Font Font
        {
            get { return font ?? Control.DefaultFont; }
            set { font = value; OnChanged(); }
        }
        public Color BackColor { get { return backColor; } set { backColor = value; OnChanged(); } }
        public Color ForeColor { get { return foreColor; } set { foreColor = value; OnChanged(); } }
        public AppearanceOptions Options { get; }
        public TextOptions TextOptions { get; }

        internal bool HasFont => font != null;
        internal void OnChanged() { Changed?.Invoke(this, EventArgs.Empty); }
    }

    public class AppearanceOptions
    {
        public bool UseFont { get; set; }
        public bool UseBackColor { get; set; }
        public bool UseForeColor { get; set; }
        public bool UseTextOptions { get; set; }
    }

    public class TextOptions
    {
        readonly AppearanceObject owner;
        HorzAlignment hAlignment;
        internal TextOptions(AppearanceObject owner) { this.owner = owner; }
        public HorzAlignment HAlignment { get { return hAlignment; } set { hAlignment = value; owner.OnChanged(); } }
    }

    /// <summary>A display format: values are shown as value.ToString(FormatString).</summary>
    public class FormatInfo
    {
        public FormatType FormatType { get; set; }
        public string FormatString { get; set; } = "";

        /// <summary>The text of the value in this format, or null when no format is set.</summary>
        internal string Format(object value)
        {
            // This stub never reads FormatType, so a FormatString is applied even when FormatType
            // is None; DevExpress ignores the format string while FormatType is None.
            if (string.IsNullOrEmpty(FormatString) || value == null || value is DBNull) return null;
            if (FormatString.Contains("{")) return string.Format(FormatString, value);
            var f = value as IFormattable;
            return f?.ToString(FormatString, null);
        }
    }
}
