using System;
using System.Data.SqlClient;
using System.Windows.Forms;
using IDUtils;
using IDUtils.Genel;

namespace DrameRex
{
    /// <summary>
    /// The main window: a menu that opens each screen, and the screens as its MDI children.
    /// </summary>
    public class FrmAnaMenu : Form
    {
        readonly SqlCommand Sorgu;
        readonly SqlConnection Baglanti;
        readonly SirketBilgileri _Sirket;
        readonly Yetki yetki;

        MenuStrip menu;
        ToolStripMenuItem mnuDosya, mnuFatura, mnuMasraf;

        public FrmAnaMenu(SqlCommand sorgu, SqlConnection baglanti, SirketBilgileri sirket, Yetki yetki)
        {
            Sorgu = sorgu;
            Baglanti = baglanti;
            _Sirket = sirket;
            this.yetki = yetki;
            InitializeComponent();
        }

        void InitializeComponent()
        {
            menu = new MenuStrip();
            mnuDosya = new ToolStripMenuItem("Dosya");
            mnuFatura = new ToolStripMenuItem("Fatura");
            mnuMasraf = new ToolStripMenuItem("Masraf");
            mnuDosya.DropDownItems.Add("Çıkış", null, (s, e) => Close());
            menu.Items.AddRange(new ToolStripItem[] { mnuDosya, mnuFatura, mnuMasraf });
            MainMenuStrip = menu;
            Controls.Add(menu);
            IsMdiContainer = true;
            Name = "FrmAnaMenu";
            Text = "DrameRex - " + _Sirket.SirketIsmi + " - " + _Sirket.KullaniciAdi;
            Size = new System.Drawing.Size(1024, 700);
            StartPosition = FormStartPosition.CenterScreen;

            // Fatura listesi
            // Toplu irsaliye faturalaştırma
            // Masraf fişi
            mnuMasraf.DropDownItems.Add("Masraf Fişi", null, (s, e) => WindowManager.Context.Show(new Masraf.FrmMasrafFisi(Sorgu, Baglanti, _Sirket, yetki)));
        }
    }
}
