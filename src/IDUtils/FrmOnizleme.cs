/*
 * Shows rendered page images stacked vertically in a scrolling grey panel, titled with the given
 * report name.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace IDUtils
{
    /// <summary>
    /// The print preview: the pages one under another in a scrolling window.
    /// </summary>
    public class FrmOnizleme : Form
    {
        public FrmOnizleme(string baslik, List<Bitmap> sayfalar)
        {
            Name = "FrmOnizleme";
            Text = "Önizleme - " + baslik;
            Size = new Size(880, 720);
            StartPosition = FormStartPosition.CenterScreen;
            Panel panel = new Panel { Dock = DockStyle.Fill, AutoScroll = true, BackColor = Color.DimGray };
            int y = 10;
            foreach (Bitmap sayfa in sayfalar)
            {
                panel.Controls.Add(new PictureBox { Image = sayfa, Size = sayfa.Size, Location = new Point(10, y) });
                // Each page starts 10 pixels below the previous one: two 1100-pixel pages sit at y
                // 10 and 1120, and the panel scrolls once they pass its height.
                y += sayfa.Height + 10;
            }
            Controls.Add(panel);
        }
    }
}
