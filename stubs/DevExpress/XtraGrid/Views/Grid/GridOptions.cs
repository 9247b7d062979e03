// Stand-in for DevExpress: GridView option objects and enums (DevExpress.XtraGrid.Views.Grid).
using System;
using DevExpress.Utils;
using DevExpress.XtraGrid.Views.Base;

namespace DevExpress.XtraGrid.Views.Grid
{
    /// <summary>
    /// Option objects hold view settings. Each setter built on ViewOptions.Set stores the value and
    /// then calls Changed, which GridView points at its own options handler. GridOptionsMenu's
    /// plain auto-properties call nothing. Appearance changes reach the view through each
    /// AppearanceObject's Changed event instead.
    /// </summary>
    public enum GridMultiSelectMode { RowSelect, CellSelect, CheckBoxRowSelect }
    public enum GroupFooterShowMode { Hidden, VisibleIfExpanded, VisibleAlways }
    public enum GridMenuType { User, Summary, Column, Group, Row }

    /// <summary>Base of the option objects: every change tells the view to redraw.</summary>
    public abstract class ViewOptions
    {
        internal Action Changed;
        protected void Set<T>(ref T field, T value) { field = value; Changed?.Invoke(); }
    }

    public class GridOptionsBehavior : ViewOptions
    {
        DefaultBoolean allowAddRows = DefaultBoolean.Default; bool editable = true;
        public DefaultBoolean AllowAddRows { get { return allowAddRows; } set { Set(ref allowAddRows, value); } }
        public bool Editable { get { return editable; } set { Set(ref editable, value); } }
    }

    public class GridOptionsCustomization : ViewOptions
    {
        bool allowFilter = true, allowGroup = true, allowSort = true, allowQuickHideColumns = true;
        public bool AllowFilter { get { return allowFilter; } set { Set(ref allowFilter, value); } }
        public bool AllowGroup { get { return allowGroup; } set { Set(ref allowGroup, value); } }
        public bool AllowSort { get { return allowSort; } set { Set(ref allowSort, value); } }
        public bool AllowQuickHideColumns { get { return allowQuickHideColumns; } set { Set(ref allowQuickHideColumns, value); } }
    }

    public class GridOptionsView : ViewOptions
    {
        bool showGroupPanel = true, showFooter, allowHtmlDrawGroups = true, showGroupExpandCollapseButtons = true, showViewCaption, showAutoFilterRow;
        GroupFooterShowMode groupFooterShowMode = GroupFooterShowMode.VisibleIfExpanded;
        ShowFilterPanelMode showFilterPanelMode;
        public bool ShowGroupPanel { get { return showGroupPanel; } set { Set(ref showGroupPanel, value); } }
        public bool ShowFooter { get { return showFooter; } set { Set(ref showFooter, value); } }
        public bool AllowHtmlDrawGroups { get { return allowHtmlDrawGroups; } set { Set(ref allowHtmlDrawGroups, value); } }
        public bool ShowGroupExpandCollapseButtons { get { return showGroupExpandCollapseButtons; } set { Set(ref showGroupExpandCollapseButtons, value); } }
        public bool ShowViewCaption { get { return showViewCaption; } set { Set(ref showViewCaption, value); } }
        public bool ShowAutoFilterRow { get { return showAutoFilterRow; } set { Set(ref showAutoFilterRow, value); } }
        public GroupFooterShowMode GroupFooterShowMode { get { return groupFooterShowMode; } set { Set(ref groupFooterShowMode, value); } }
        public ShowFilterPanelMode ShowFilterPanelMode { get { return showFilterPanelMode; } set { Set(ref showFilterPanelMode, value); } }
    }

    public class GridOptionsMenu : ViewOptions
    {
        public DefaultBoolean ShowAddNewSummaryItem { get; set; }
        public bool ShowFooterItem { get; set; }
        public bool ShowGroupSummaryEditorItem { get; set; }
    }

    public class GridOptionsSelection : ViewOptions
    {
        bool multiSelect; GridMultiSelectMode multiSelectMode;
        public bool MultiSelect { get { return multiSelect; } set { Set(ref multiSelect, value); } }
        public GridMultiSelectMode MultiSelectMode { get { return multiSelectMode; } set { Set(ref multiSelectMode, value); } }
    }

    public class ColumnViewOptionsFind : ViewOptions
    {
        bool alwaysVisible;
        public bool AlwaysVisible { get { return alwaysVisible; } set { Set(ref alwaysVisible, value); } }
    }

    public class GridViewAppearances
    {
        internal GridViewAppearances(Action changed)
        {
            Row = new AppearanceObject(); HeaderPanel = new AppearanceObject();
            Row.Changed += (s, e) => changed(); HeaderPanel.Changed += (s, e) => changed();
        }
        public AppearanceObject Row { get; }
        public AppearanceObject HeaderPanel { get; }
    }
}
