using System;
using System.Windows.Forms;

namespace DrameRex
{
    /// <summary>
    /// The main window: a menu that opens each screen, and the screens as its MDI children.
    /// </summary>
    public class FrmAnaMenu : Form
    {
        MenuStrip menu;

        public FrmAnaMenu()
        {
            InitializeComponent();
        }

        void InitializeComponent()
        {
            menu = new MenuStrip();
            var mnuDosya = new ToolStripMenuItem("Dosya");
            mnuDosya.DropDownItems.Add("Çıkış", null, (s, e) => Close());
            menu.Items.Add(mnuDosya);
            MainMenuStrip = menu;
            Controls.Add(menu);
            IsMdiContainer = true;
            Name = "FrmAnaMenu";
            Text = "DrameRex";
            Size = new System.Drawing.Size(1024, 700);
            StartPosition = FormStartPosition.CenterScreen;
        }
    }
}
