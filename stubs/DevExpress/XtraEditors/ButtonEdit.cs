// Stand-in for DevExpress: ButtonEdit, a TextEdit with buttons at its right edge.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    public class ButtonEdit : TextEdit
    {
        readonly List<Button> buttonControls = new List<Button>();

        protected override RepositoryItemTextEdit CreateProperties() => new RepositoryItemButtonEdit();
        public new RepositoryItemButtonEdit Properties => (RepositoryItemButtonEdit)base.Properties;

        /// <summary>Raised when a button is clicked; e.Button.Index is its place in Properties.Buttons.</summary>
        public event ButtonPressedEventHandler ButtonClick;

        /// <summary>The kind of the button an editor gets when the designer gave it none.</summary>
        protected virtual ButtonPredefines DefaultButtonKind => ButtonPredefines.Ellipsis;

        protected override bool TextReadOnly => base.TextReadOnly || Properties.TextEditStyle != TextEditStyles.Standard;

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            // The default button is added only once the handle exists, so Properties.Buttons.Count
            // is 0 before then; in DevExpress the repository item already holds its default button
            // once it is constructed.
            if (Properties.Buttons.Count == 0) Properties.Buttons.Add(new EditorButton(DefaultButtonKind));
            else if (buttonControls.Count == 0) CreateButtons();
        }

        protected override void OnPropertiesChanged()
        {
            base.OnPropertiesChanged();
            CreateButtons();
        }

        const int ButtonWidth = 18;
        List<EditorButton> shownButtons;
        bool ownVisible = true;

        /// <summary>
        /// The buttons are siblings placed at the editor's right edge: the text box takes the
        /// given width less the buttons.
        /// </summary>
        void CreateButtons()
        {
            var buttons = Properties.Buttons.Cast<EditorButton>().ToList();
            if (shownButtons != null && buttons.SequenceEqual(shownButtons)) return;
            shownButtons = buttons;
            int outer = Width + buttonControls.Count * ButtonWidth;
            foreach (var c in buttonControls) { c.Parent = null; c.Dispose(); }
            buttonControls.Clear();
            foreach (var b in ButtonKinds())
            {
                var btn = new Button
                {
                    Text = b.Item1, TabStop = false, Cursor = Cursors.Default, Visible = ownVisible,
                    Font = new Font(FontFamily.GenericSansSerif, 6.5f), Padding = Padding.Empty, Enabled = Enabled
                };
                var action = b.Item2;
                btn.Click += (s, e) => { if (Enabled) action(); };
                buttonControls.Add(btn);
            }
            Width = outer;
            AttachButtons();
        }

        void AttachButtons()
        {
            foreach (var b in buttonControls)
            {
                b.Parent = Parent;
                if (Parent != null) b.BringToFront();
            }
            PlaceButtons();
        }

        void PlaceButtons()
        {
            int x = Right;
            foreach (var b in buttonControls) { b.SetBounds(x, Top, ButtonWidth, Height); x += ButtonWidth; }
        }

        protected override void SetBoundsCore(int x, int y, int width, int height, BoundsSpecified specified)
        {
            bool outer = (specified & BoundsSpecified.Width) != 0 || (specified == BoundsSpecified.None && width != Width);
            // Width here means only the text box, because the buttons are separate sibling
            // controls to its right; in DevExpress the buttons sit inside the editor and Width
            // covers both.
            if (outer) width = Math.Max(width - buttonControls.Count * ButtonWidth, 10);
            base.SetBoundsCore(x, y, width, height, specified);
        }

        protected override void OnLocationChanged(EventArgs e) { base.OnLocationChanged(e); PlaceButtons(); }
        protected override void OnSizeChanged(EventArgs e) { base.OnSizeChanged(e); PlaceButtons(); }
        protected override void OnParentChanged(EventArgs e) { base.OnParentChanged(e); AttachButtons(); }

        protected override void SetVisibleCore(bool value)
        {
            ownVisible = value;
            base.SetVisibleCore(value);
            foreach (var b in buttonControls) b.Visible = value;
        }

        protected override void OnEnabledChanged(EventArgs e)
        {
            base.OnEnabledChanged(e);
            foreach (var b in buttonControls) b.Enabled = Enabled;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) foreach (var b in buttonControls) { b.Parent = null; b.Dispose(); }
            base.Dispose(disposing);
        }

        /// <summary>The glyph and action of each button to show, left to right.</summary>
        internal virtual IEnumerable<Tuple<string, Action>> ButtonKinds()
        {
            var list = new List<Tuple<string, Action>>();
            foreach (var b in Properties.Buttons)
                list.Add(Tuple.Create(Glyph(b), (Action)(() => OnEditorButtonClick(b))));
            return list;
        }

        static string Glyph(EditorButton b)
        {
            if (!string.IsNullOrEmpty(b.Caption)) return b.Caption;
            switch (b.Kind)
            {
                case ButtonPredefines.Combo: case ButtonPredefines.DropDown: return "▼";
                case ButtonPredefines.Plus: return "+";
                case ButtonPredefines.Minus: return "-";
                case ButtonPredefines.Delete: case ButtonPredefines.Close: return "x";
                case ButtonPredefines.OK: return "✓";
                case ButtonPredefines.Search: return "?";
                default: return "...";
            }
        }

        /// <summary>Runs a button's action: ButtonClick here, the popup in the drop-down editors.</summary>
        protected virtual void OnEditorButtonClick(EditorButton button)
        {
            ButtonClick?.Invoke(this, new ButtonPressedEventArgs(button));
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (!e.Handled && (e.KeyCode == Keys.F4 || (e.Alt && e.KeyCode == Keys.Down)) && Properties.Buttons.Count > 0)
            {
                e.Handled = true;
                OnEditorButtonClick(Properties.Buttons[0]);
            }
        }
    }

    /// <summary>Base of the editors whose button opens a drop-down; clicking read-only text opens it too.</summary>
    public abstract class PopupBaseEdit : ButtonEdit
    {
        ToolStripDropDown drop;

        protected override ButtonPredefines DefaultButtonKind => ButtonPredefines.Combo;

        protected override void OnEditorButtonClick(EditorButton button) { ShowPopup(); }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (e.Button == MouseButtons.Left && ReadOnly && !Properties.ReadOnly) ShowPopup();
        }

        public void ShowPopup()
        {
            // A second call while the drop-down is open closes it; in DevExpress, ShowPopup on an
            // open editor leaves the popup open.
            if (drop != null) { drop.Close(); return; }
            if (Properties.ReadOnly) return;
            Control content = CreatePopupContent(out Size size);
            if (content == null) return;
            drop = Popup.Show(this, content, size, () => { drop = null; OnPopupClosed(content); });
        }

        public void ClosePopup() { drop?.Close(); }

        /// <summary>The control shown in the drop-down, or null to show none.</summary>
        internal abstract Control CreatePopupContent(out Size size);
        internal virtual void OnPopupClosed(Control content) { }
    }
}
