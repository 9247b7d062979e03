// Stand-in for DevExpress: DevExpress.XtraEditors.Controls (editor buttons, items and their collections).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;

namespace DevExpress.XtraEditors.Controls
{
    public enum ButtonPredefines { Ellipsis, Combo, DropDown, Glyph, Plus, Minus, Delete, Search, Close, OK }
    public enum TextEditStyles { Standard, DisableTextEditor, HideTextEditor }
    public enum BorderStyles { Default, NoBorder, Simple, Flat, HotFlat, UltraFlat, Style3D, Office2003 }
    public enum EditValueChangedFiringMode { Default, Buffered }

    /// <summary>A button of a ButtonEdit; Index is its position in Properties.Buttons.</summary>
    public class EditorButton
    {
        public EditorButton() : this(ButtonPredefines.Ellipsis) { }
        public EditorButton(ButtonPredefines kind) { Kind = kind; }
        public ButtonPredefines Kind { get; set; }
        public string Caption { get; set; }
        public int Index => Collection == null ? -1 : Collection.IndexOf(this);
        internal EditorButtonCollection Collection;
    }

    public class ButtonPressedEventArgs : EventArgs
    {
        public ButtonPressedEventArgs(EditorButton button) { Button = button; }
        public EditorButton Button { get; }
    }

    public delegate void ButtonPressedEventHandler(object sender, ButtonPressedEventArgs e);

    public class EditorButtonCollection : IEnumerable<EditorButton>
    {
        readonly List<EditorButton> list = new List<EditorButton>();
        internal event EventHandler Changed;

        public int Count => list.Count;
        public EditorButton this[int index] => list[index];
        public int IndexOf(EditorButton b) => list.IndexOf(b);
        public void Add(EditorButton b) { b.Collection = this; list.Add(b); Changed?.Invoke(this, EventArgs.Empty); }
        /// <summary>
        /// Buttons can only be added or cleared here; DevExpress's EditorButtonCollection can also
        /// remove and insert single buttons.
        /// </summary>
        public void AddRange(EditorButton[] buttons) { foreach (var b in buttons) { b.Collection = this; list.Add(b); } Changed?.Invoke(this, EventArgs.Empty); }
        public void Clear() { list.Clear(); Changed?.Invoke(this, EventArgs.Empty); }
        public IEnumerator<EditorButton> GetEnumerator() => list.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => list.GetEnumerator();
    }

    /// <summary>An item of a CheckedComboBoxEdit; Value keeps the object it was given.</summary>
    public class CheckedListBoxItem
    {
        public CheckedListBoxItem() { }
        public CheckedListBoxItem(object value, string description, CheckState checkState, bool enabled)
        {
            Value = value; Description = description; CheckState = checkState; Enabled = enabled;
        }
        object value; string description; CheckState checkState;
        internal CheckedListBoxItemCollection Owner;
        public object Value { get { return value; } set { this.value = value; Owner?.RaiseChanged(); } }
        public string Description { get { return description; } set { description = value; Owner?.RaiseChanged(); } }
        public CheckState CheckState { get { return checkState; } set { checkState = value; Owner?.RaiseChanged(); } }
        public bool Enabled { get; set; } = true;
        public override string ToString() => Description ?? Convert.ToString(Value);
    }

    public class CheckedListBoxItemCollection : IEnumerable
    {
        readonly List<CheckedListBoxItem> list = new List<CheckedListBoxItem>();
        internal event EventHandler Changed;

        public int Count => list.Count;
        public CheckedListBoxItem this[int index] => list[index];
        public int Add(CheckedListBoxItem item) { item.Owner = this; list.Add(item); Changed?.Invoke(this, EventArgs.Empty); return list.Count - 1; }
        public int Add(object value, string description, CheckState checkState, bool enabled)
            => Add(new CheckedListBoxItem(value, description, checkState, enabled));
        public void Remove(object item) { list.Remove(item as CheckedListBoxItem); Changed?.Invoke(this, EventArgs.Empty); }
        public void Clear() { list.Clear(); Changed?.Invoke(this, EventArgs.Empty); }
        public IEnumerator GetEnumerator() => list.GetEnumerator();
        internal void RaiseChanged() { Changed?.Invoke(this, EventArgs.Empty); }
    }

    public class ComboBoxItemCollection : IEnumerable
    {
        readonly List<object> list = new List<object>();
        public int Count => list.Count;
        public object this[int index] => list[index];
        public int Add(object item) { list.Add(item); return list.Count - 1; }
        public void AddRange(object[] items) { list.AddRange(items); }
        public void Clear() { list.Clear(); }
        public IEnumerator GetEnumerator() => list.GetEnumerator();
    }
}
