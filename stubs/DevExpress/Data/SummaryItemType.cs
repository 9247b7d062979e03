// Stand-in for DevExpress: DevExpress.Data.SummaryItemType.
namespace DevExpress.Data
{
    /// <summary>How a summary aggregates a column; None shows nothing.</summary>
    public enum SummaryItemType { Sum, None }
}
