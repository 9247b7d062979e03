using DevExpress.XtraEditors;

namespace IDUtils
{
    /// <summary>
    /// The date editor of the report filters: DateTime holds the date, and Text is "" while no date
    /// is set, which the filters read as "no bound".
    /// </summary>
    public class YKTarih : DateEdit
    {
    }
}
