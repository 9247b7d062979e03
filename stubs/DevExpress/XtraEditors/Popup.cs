// Stand-in for DevExpress: the drop-down window the popup editors share.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.XtraEditors
{
    /// <summary>
    /// Shows a control in a drop-down under an editor and reports when it closes. A click
    /// outside the drop-down and the editor closes it.
    /// </summary>
    internal static class Popup
    {
        internal static ToolStripDropDown Show(Control owner, Control content, Size size, Action closed)
        {
            content.Size = size;
            var host = new ToolStripControlHost(content) { Margin = Padding.Empty, Padding = Padding.Empty, AutoSize = false, Size = size };
            var drop = new ToolStripDropDown { Padding = Padding.Empty, AutoSize = false, Size = new Size(size.Width + 2, size.Height + 2), Font = owner.Font };
            drop.Items.Add(host);
            var filter = new OutsideClick(drop, owner);
            Application.AddMessageFilter(filter);
            drop.Closed += (s, e) =>
            {
                Application.RemoveMessageFilter(filter);
                host.Control.Parent = null;
                closed?.Invoke();
                drop.BeginInvoke((Action)(() => drop.Items.Clear()));
            };
            drop.Show(owner, new Point(0, owner.Height));
            content.Focus();
            return drop;
        }

        /// <summary>Closes the drop-down on a mouse press outside it, its editor and the editor's buttons.</summary>
        class OutsideClick : IMessageFilter
        {
            readonly ToolStripDropDown drop;
            readonly Control owner;
            internal OutsideClick(ToolStripDropDown drop, Control owner) { this.drop = drop; this.owner = owner; }

            public bool PreFilterMessage(ref Message m)
            {
                if (m.Msg != 0x201 && m.Msg != 0x204 && m.Msg != 0x207 && m.Msg != 0xA1 && m.Msg != 0xA4) return false;
                for (Control c = Control.FromChildHandle(m.HWnd); c != null; c = c.Parent)
                    if (c == drop || c == owner || (c is Button && c.Parent == owner.Parent && c.Top == owner.Top && c.Left >= owner.Right)) return false;
                drop.Close();
                return false;
            }
        }
    }
}
