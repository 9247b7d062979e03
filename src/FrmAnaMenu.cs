/*
 * Builds the main MDI window's menu. Each Fatura entry opens a new FrmFaturaListesi sharing this
 * window's command, connection, company and permissions. The entries differ only in fatTru, and
 * the two bulk entries also set the bulk-invoicing flags. Masraf opens the expense slip.
 */
using System;
using System.Data.SqlClient;
using System.Windows.Forms;
using IDUtils;
using IDUtils.Fatura;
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
            mnuFatura.DropDownItems.Add("Satış Faturaları", null, (s, e) => WindowManager.Context.Show(new FrmFaturaListesi(Sorgu, Baglanti, _Sirket, yetki) { fatTru = FatIslem.satis, KayitlariListele = true }));
            mnuFatura.DropDownItems.Add("Alış Faturaları", null, (s, e) => WindowManager.Context.Show(new FrmFaturaListesi(Sorgu, Baglanti, _Sirket, yetki) { fatTru = FatIslem.alis, KayitlariListele = true }));
            mnuFatura.DropDownItems.Add("Satış İrsaliyeleri", null, (s, e) => WindowManager.Context.Show(new FrmFaturaListesi(Sorgu, Baglanti, _Sirket, yetki) { fatTru = FatIslem.satisirsaliyesi, KayitlariListele = true }));
            mnuFatura.DropDownItems.Add("Alış İrsaliyeleri", null, (s, e) => WindowManager.Context.Show(new FrmFaturaListesi(Sorgu, Baglanti, _Sirket, yetki) { fatTru = FatIslem.alisirsaliyesi, KayitlariListele = true }));
            mnuFatura.DropDownItems.Add("Alınan Siparişler", null, (s, e) => WindowManager.Context.Show(new FrmFaturaListesi(Sorgu, Baglanti, _Sirket, yetki) { fatTru = FatIslem.alinansiparis, KayitlariListele = true }));
            mnuFatura.DropDownItems.Add("Verilen Siparişler", null, (s, e) => WindowManager.Context.Show(new FrmFaturaListesi(Sorgu, Baglanti, _Sirket, yetki) { fatTru = FatIslem.verilensiparis, KayitlariListele = true }));
            mnuFatura.DropDownItems.Add("Talepler", null, (s, e) => WindowManager.Context.Show(new FrmFaturaListesi(Sorgu, Baglanti, _Sirket, yetki) { fatTru = FatIslem.talep, KayitlariListele = true }));
            mnuFatura.DropDownItems.Add("Teklifler", null, (s, e) => WindowManager.Context.Show(new FrmFaturaListesi(Sorgu, Baglanti, _Sirket, yetki) { fatTru = FatIslem.teklif, KayitlariListele = true }));
            mnuFatura.DropDownItems.Add("Ambar Çıkışları", null, (s, e) => WindowManager.Context.Show(new FrmFaturaListesi(Sorgu, Baglanti, _Sirket, yetki) { fatTru = FatIslem.ambarcikis, KayitlariListele = true }));
            mnuFatura.DropDownItems.Add("Ambar Girişleri", null, (s, e) => WindowManager.Context.Show(new FrmFaturaListesi(Sorgu, Baglanti, _Sirket, yetki) { fatTru = FatIslem.ambargiris, KayitlariListele = true }));
            mnuFatura.DropDownItems.Add("Fatura Raporu", null, (s, e) => WindowManager.Context.Show(new FrmFaturaListesi(Sorgu, Baglanti, _Sirket, yetki) { fatTru = FatIslem.FAT, KayitlariListele = true }));
            mnuFatura.DropDownItems.Add("İrsaliye Raporu", null, (s, e) => WindowManager.Context.Show(new FrmFaturaListesi(Sorgu, Baglanti, _Sirket, yetki) { fatTru = FatIslem.IRS, KayitlariListele = true }));
            mnuFatura.DropDownItems.Add("Sipariş Raporu", null, (s, e) => WindowManager.Context.Show(new FrmFaturaListesi(Sorgu, Baglanti, _Sirket, yetki) { fatTru = FatIslem.SIPS, KayitlariListele = true }));
            mnuFatura.DropDownItems.Add("Talep/Teklif Raporu", null, (s, e) => WindowManager.Context.Show(new FrmFaturaListesi(Sorgu, Baglanti, _Sirket, yetki) { fatTru = FatIslem.TLT, KayitlariListele = true }));
            mnuFatura.DropDownItems.Add("Ambar Giriş/Çıkış Raporu", null, (s, e) => WindowManager.Context.Show(new FrmFaturaListesi(Sorgu, Baglanti, _Sirket, yetki) { fatTru = FatIslem.AMBGC, KayitlariListele = true }));
            mnuFatura.DropDownItems.Add("Masraf Raporu", null, (s, e) => WindowManager.Context.Show(new FrmFaturaListesi(Sorgu, Baglanti, _Sirket, yetki) { fatTru = FatIslem.MF, KayitlariListele = true }));
            mnuFatura.DropDownItems.Add("Depo Transfer Listesi", null, (s, e) => WindowManager.Context.Show(new FrmFaturaListesi(Sorgu, Baglanti, _Sirket, yetki) { fatTru = FatIslem.DepoAC, KayitlariListele = true }));
            // Toplu irsaliye faturalaştırma
            mnuFatura.DropDownItems.Add("Toplu Satış İrsaliyesi Faturalaştırma", null, (s, e) => WindowManager.Context.Show(new FrmFaturaListesi(Sorgu, Baglanti, _Sirket, yetki) { fatTru = FatIslem.IRS, KayitlariListele = true, topluirsaliyefaturalastirma = true, toplu_ırs_fat_fattru = FatIslem.satisirsaliyesi }));
            mnuFatura.DropDownItems.Add("Toplu Alış İrsaliyesi Faturalaştırma", null, (s, e) => WindowManager.Context.Show(new FrmFaturaListesi(Sorgu, Baglanti, _Sirket, yetki) { fatTru = FatIslem.IRS, KayitlariListele = true, topluirsaliyefaturalastirma = true, toplu_ırs_fat_fattru = FatIslem.alisirsaliyesi }));
            // Masraf fişi
            mnuMasraf.DropDownItems.Add("Masraf Fişi", null, (s, e) => WindowManager.Context.Show(new Masraf.FrmMasrafFisi(Sorgu, Baglanti, _Sirket, yetki)));
        }
    }
}
