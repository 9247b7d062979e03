/*
 * Builds a small fixed dialog in code that shows one message centered above an OK button docked
 * along the bottom.
 */
using System.Drawing;
using System.Windows.Forms;

namespace DrameRex
{
    /// <summary>
    /// "Done" dialog: shows a message with an OK button.
    /// </summary>
    public class FrmTamam : Form
    {
        public FrmTamam(string mesaj)
        {
            Label lbMesaj = new Label { Text = mesaj, Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter };
            Button btnTamam = new Button { Text = "Tamam", DialogResult = DialogResult.OK, Dock = DockStyle.Bottom, Height = 32 };
            // The Fill label goes in before the Bottom button, so docking gives the button its
            // 32-pixel strip first and the label takes the rest.
            Controls.Add(lbMesaj);
            Controls.Add(btnTamam);
            AcceptButton = btnTamam;
            Name = "FrmTamam";
            Text = "Bilgi";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = MaximizeBox = false;
            ClientSize = new Size(320, 120);
        }
    }
}
