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
            // Text is parsed with the current culture; empty or non-numeric text gives 0, as a
            // missing value does.
            decimal deger;
            return decimal.TryParse(edit.Text, out deger) ? deger : 0;
        }
    }
}
