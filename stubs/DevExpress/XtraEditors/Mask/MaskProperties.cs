// Stand-in for DevExpress: DevExpress.XtraEditors.Mask.
namespace DevExpress.XtraEditors.Mask
{
    public enum MaskType { None, Numeric, DateTime, RegEx, Simple }

    /// <summary>An editor's input mask; a Numeric mask with UseMaskAsDisplayFormat formats the shown text.</summary>
    public class MaskProperties
    {
        MaskType maskType;
        string editMask = "";
        bool useMaskAsDisplayFormat;
        internal System.Action Changed;

        public MaskType MaskType { get { return maskType; } set { maskType = value; Changed?.Invoke(); } }
        public string EditMask { get { return editMask; } set { editMask = value ?? ""; Changed?.Invoke(); } }
        public bool UseMaskAsDisplayFormat { get { return useMaskAsDisplayFormat; } set { useMaskAsDisplayFormat = value; Changed?.Invoke(); } }
    }
}
