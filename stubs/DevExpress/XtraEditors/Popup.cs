// Stand-in for DevExpress: the drop-down window the popup editors share.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.XtraEditors
{
    /// <summary>Shows a control in a drop-down under an editor and reports when it closes.</summary>
    internal static class Popup
    {
        internal static ToolStripDropDown Show(Control owner, Control content, Size size, Action closed)
        {
            content.Size = size;
            var host = new ToolStripControlHost(content) { Margin = Padding.Empty, Padding = Padding.Empty, AutoSize = false, Size = size };
            var drop = new ToolStripDropDown { Padding = Padding.Empty, AutoSize = false, Size = new Size(size.Width + 2, size.Height + 2) };
            drop.Items.Add(host);
            drop.Closed += (s, e) =>
            {
                host.Control.Parent = null;
                closed?.Invoke();
                drop.BeginInvoke((Action)(() => drop.Items.Clear()));
            };
            drop.Show(owner, new Point(0, owner.Height));
            content.Focus();
            return drop;
        }
    }
}
