using DevExpress.XtraEditors;

namespace DrameRex
{
    public static class Extensions
    {
        public static decimal ToDecimal(this object val)
        {
            // Null and DBNull become 0 so missing database values add nothing to amounts.
            if (val == null || val is System.DBNull) return 0;
            return System.Convert.ToDecimal(val);
        }

        public static decimal DecimalValue(this TextEdit edit)
        {
            if (edit == null) return 0;
            if (edit.EditValue is decimal) return (decimal)edit.EditValue;
            // Text is a string, so Convert.ToDecimal parses it with the current culture and throws
            // on empty or non-numeric text.
            return edit.Text.ToDecimal();
        }
    }
}
