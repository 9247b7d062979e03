/*
 * Lists invoice documents from a SQL database and prints the ones selected in the list. The caller
 * passes in the command, connection, company info and permissions, and the form keeps them for its
 * whole life. Every database call here reuses the shared Sorgu command, overwriting its text and
 * parameters each time. The refresh button reloads the list and then the detail grid, and moving
 * the focus reloads the detail grid alone. The print, preview and print-settings actions all
 * receive the same quoted list of selected FaturaID values, built by SeciliFaturalar, under the
 * design code DizaynKodu.
 */
using DevExpress.XtraSplashScreen;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using FLPSubeAktarim;
using System;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Threading;
using System.Windows.Forms;

namespace DrameRex
{
    public partial class FrmFaturaListesi : Form
    {
        string Not1 = "";
        string Not2 = "";
        string Not3 = "";
        string Not4 = "";
        string Not5 = "";
        string Not6 = "";

        FLPSubeAktarim.ServerBilgileri KendiServerim;
        string BuBaglanti;
        string KarsiBaglanti;
        /// <summary>
        /// The value used here is "DrameRexListesi", and it is passed unchanged to the print,
        /// preview and settings calls.
        /// </summary>
        string DizaynKodu = "DrameRexListesi";
        /// <summary>
        /// Holds the document number the caller passed to the constructor; it stays null when the
        /// caller gives none.
        /// </summary>
        string defaultBelgeNo = null;
        /// <summary>
        /// Stays null unless a type string is given; "A;B" becomes {"A","B"}, and an empty string
        /// gives a single empty element rather than null.
        /// </summary>
        string[] defaultTurler = null;
        /// <summary>
        /// Set only by DepoKullanGuncelle during construction; it is true only when the stored
        /// parameter value is exactly "E".
        /// </summary>
        bool depoKullan = false;

        public bool kontrol = false;
        public int ID = -1;
        public int KullaniciID = -1;
        public string CariMevcutiseID = "";
        public bool KayitlariListele = false;
        public bool topluirsaliyefaturalastirma = false;
        Thread frtKdvAktr;
        Thread frtKplAktr;
        string faturaTuru_oku = "";
        public FLPSubeAktarim.frmFtrAktarDialog frmFaturaAktarDialog;
        public IDUtils.Fatura.FatIslem toplu_ırs_fat_fattru;
        private string ParametreYaziFontu = "9";
        /// <summary>
        /// This command object is shared by every database call in the form, and each call replaces
        /// its CommandText and parameters before running.
        /// </summary>
        SqlCommand Sorgu;
        SqlConnection Baglanti;
        IDUtils.Genel.SirketBilgileri _Sirket;
        IDUtils.Yetki yetki;
        public IDUtils.Fatura.FatIslem fatTru;
        private bool RapordaTarihKriteri;
        bool ilk = false;

        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.PanelControl panelControl3;
        private DevExpress.XtraGrid.GridControl grFaturalar;
        private DevExpress.XtraGrid.Views.Grid.GridView gvFaturalar;
        private DevExpress.XtraEditors.PanelControl panelControl2;
        private DevExpress.XtraEditors.LabelControl lb2;
        private DevExpress.XtraEditors.LabelControl lb1;
        private DevExpress.XtraEditors.LabelControl lb3;
        private DevExpress.XtraEditors.TextEdit txtBelgeNo;
        private DevExpress.XtraEditors.SimpleButton btnListele;
        private SaveFileDialog saveFileDialog1;
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.Bar bar2;
        private DevExpress.XtraBars.BarStaticItem lbBaslik;
        private DevExpress.XtraBars.BarLargeButtonItem btnKapat;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.BarLargeButtonItem barLargeButtonItem1;
        private DevExpress.XtraGrid.GridControl gridExcel;
        private DevExpress.XtraGrid.Views.Grid.GridView gridvExcel;
        private DevExpress.XtraEditors.LabelControl labelControl13;
        private DevExpress.XtraEditors.TextEdit txtCariIsim;
        private DevExpress.XtraEditors.LabelControl labelControl8;
        private DevExpress.XtraEditors.CheckedComboBoxEdit txtTur;
        private DevExpress.XtraEditors.LabelControl labelControl14;
        private DevExpress.XtraEditors.CheckedComboBoxEdit txtIptal;
        private DevExpress.XtraTab.XtraTabControl xtraTabControl1;
        private DevExpress.XtraTab.XtraTabPage tabBilgi1;
        private IDUtils.YKTarih txtKayitTarihi2;
        private IDUtils.YKTarih txtKayitTarihi1;
        private DevExpress.XtraEditors.LabelControl labelControl26;
        private DevExpress.XtraEditors.LabelControl labelControl27;
        private DevExpress.XtraEditors.LabelControl labelControl21;
        private DevExpress.XtraEditors.LabelControl labelControl22;
        private DevExpress.XtraEditors.CheckedComboBoxEdit txtKaydedenKullanicilar;
        private DevExpress.XtraEditors.CheckedComboBoxEdit txtDuzenleyenKullanicilar;
        private DevExpress.XtraBars.BarLargeButtonItem btnYazdir;
        private DevExpress.XtraBars.BarSubItem barSubItem1;
        private DevExpress.XtraBars.BarLargeButtonItem btnOnizleme;
        private DevExpress.XtraBars.BarLargeButtonItem btnAyarlar;
        public DevExpress.XtraEditors.CheckedComboBoxEdit txtTipi;
        public DevExpress.XtraEditors.SimpleButton btnYenile;
        private DevExpress.XtraEditors.PanelControl panelControl6;
        private DevExpress.XtraBars.BarSubItem barSubItem2;
        private DevExpress.XtraBars.BarButtonItem btnTasarimiKaydet;
        private DevExpress.XtraBars.BarLargeButtonItem barLargeButtonItem2;
        private DevExpress.XtraBars.BarButtonItem barButtonItem1;
        private DevExpress.XtraEditors.ButtonEdit txtCariKod2;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        public DevExpress.XtraEditors.ButtonEdit txtCariKod;
        private DevExpress.XtraEditors.PanelControl panelControl7;
        private DevExpress.XtraGrid.GridControl grFaturaDetay;
        private DevExpress.XtraGrid.Views.Grid.GridView gvFaturaDetay;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit rpsFormat;
        private IDUtils.YKTarih txtTarih2;
        private IDUtils.YKTarih txtTarih1;
        private DevExpress.XtraTab.XtraTabPage tabTopluIrsaliyelestirme;
        private DevExpress.XtraEditors.SimpleButton btnTopluFaturalastir;
        private CheckBox txtCariBazliGrupla;
        private CheckBox txtStoklariKumuleEt;
        private CheckBox txtCariHareketineFaturadaIsle;
        private CheckBox txtStokHareketineFaturadaIsle;
        private GroupBox groupBox1;
        private DevExpress.XtraTab.XtraTabPage tabCari;
        private DevExpress.XtraEditors.LabelControl labelControl5;
        private DevExpress.XtraEditors.CheckedComboBoxEdit txtGrupKodu1;
        private DevExpress.XtraEditors.LabelControl labelControl10;
        private DevExpress.XtraEditors.LabelControl labelControl9;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.LabelControl labelControl7;
        private DevExpress.XtraEditors.LabelControl labelControl6;
        private DevExpress.XtraEditors.CheckedComboBoxEdit txtGrupKodu2;
        private DevExpress.XtraEditors.CheckedComboBoxEdit txtGrupKodu3;
        private DevExpress.XtraEditors.CheckedComboBoxEdit txtGrupKodu4;
        private DevExpress.XtraEditors.CheckedComboBoxEdit txtGrupKodu5;
        private DevExpress.XtraEditors.CheckedComboBoxEdit txtGrupKodu6;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit rpsTutar;
        private DevExpress.XtraGrid.Views.Grid.GridView gvFaturaDetays;
        private DevExpress.XtraBars.BarButtonItem btnTasarimiSifirla;
        private DevExpress.XtraBars.BarLargeButtonItem btnFilterRemove;
        private SplashScreenManager splashScreenManager1;
        private FileSystemWatcher fileSystemWatcher1;
        private DevExpress.XtraBars.BarButtonItem btnFaturaAktar;
        private DevExpress.XtraBars.BarButtonItem btnTopluFaturaYazdir;
        private DevExpress.XtraBars.BarButtonItem btnTopluFaturaYazdirOnizleme;
        private DevExpress.XtraBars.BarButtonItem btnTopluFaturaYazdirAyarlar;
        private DevExpress.XtraEditors.CheckEdit txtDonusturulmusBelgeleriGoster;

        /// <summary>
        /// InitializeComponent must run first so that the grid and editor fields exist before
        /// anything else touches them. The stock parameter is then read synchronously, so the
        /// passed command needs an open connection, or the constructor throws.
        /// </summary>
        public FrmFaturaListesi(SqlCommand sorgu, SqlConnection baglanti, IDUtils.Genel.SirketBilgileri _sirket, IDUtils.Yetki yetki, string belgeNo = null, string tur = null)
        {
            InitializeComponent();
            this.Sorgu = sorgu;
            this.Baglanti = baglanti;
            this._Sirket = _sirket;
            this.yetki = yetki;
            this.defaultBelgeNo = belgeNo;
            // Types arrive as one semicolon-separated string and are split once here; a null tur
            // leaves defaultTurler null.
            if (tur != null)
                this.defaultTurler = tur.Split(';');
            DepoKullanGuncelle(sorgu, baglanti);
        }
        /// <summary>
        /// Reads the single Stok-module 'DepoKullan' parameter through the shared command and
        /// stores it in depoKullan.
        /// </summary>
        private void DepoKullanGuncelle(SqlCommand sorgu, SqlConnection baglanti)
        {
            // Clears any parameters left by an earlier use of the shared command, so they are not
            // sent along with this parameterless query.
            sorgu.Parameters.Clear();
            sorgu.CommandText = "SELECT TOP 1 Deger FROM Parametreler WHERE ParametreAdi='DepoKullan' AND Modul='Stok'";
            sorgu.CommandType = CommandType.Text;
            // ExecuteScalar returns null when no row matches, and the ?. turns that into false. A
            // DBNull value becomes "", and a lowercase "e" fails the case-sensitive comparison, so
            // both also give false.
            depoKullan = sorgu.ExecuteScalar()?.ToString() == "E";
        }

        /// <summary>
        /// Lists the documents matching the filters, then shows the lines of the focused one.
        /// </summary>
        private void btnYenile_Click(object sender, EventArgs e)
        {
            // FaturaDetay runs after Yenile, so the lines shown belong to the focused row of the
            // list that was just loaded.
            Yenile();
            FaturaDetay();
        }

        /// <summary>
        /// Logs an error the list's data source met while reading the rows.
        /// </summary>
        private void DataSource_ExceptionThrown(object sender, DevExpress.Data.Linq.LinqServerModeExceptionThrownEventArgs e)
        {
            // Logs a local-time timestamp, the form's ToString (its type name plus caption), this
            // handler's name via reflection, the product version, the message and the full
            // exception text. The write goes through the shared Sorgu command.
            IDUtils.Hata.YKHata.Kaydet(Sorgu, DateTime.Now.ToString(), this.ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name, Application.ProductVersion, e.Exception.Message, e.Exception.ToString());
        }

        private void gvFaturalar_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {
            // This fires on every focus move, including moves caused by reloading the list, so the
            // detail grid is re-queried each time.
            FaturaDetay();
        }

        private void btnKapat_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Saves the layout of both grids for the current user, under the keys the list loads them by.
        /// </summary>
        private void btnTasarimiKaydet_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Form.ToString includes the window caption, so these layout keys change if the form's
            // Text changes. The user ID comes from _Sirket, not from the public KullaniciID field.
            IDUtils.Genel.GridAyari.GridAyarKaydet(gvFaturalar, this.ToString(), "FaturaRehber", Sorgu, _Sirket.KullaniciID);
            IDUtils.Genel.GridAyari.GridAyarKaydet(gvFaturaDetay, this.ToString(), "FaturaRehberDetay", Sorgu, _Sirket.KullaniciID);
            // The confirmation is shown modally, and only after both layouts have been saved
            // without throwing.
            FrmTamam tamam = new FrmTamam("Tasarım kaydedildi.");
            tamam.ShowDialog();
        }

        /// <summary>
        /// Prints the selected documents with this list's design (DizaynKodu, e.g. "DrameRexListesiFAT").
        /// </summary>
        private void btnYazdir_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // This call matches the preview handler except for the boolean, which is true here and
            // false there. The selection string is rebuilt on every click.
            IDUtils.YKUtilss.HizliMenuOnizleme(SeciliFaturalar(), DizaynKodu, true, Sorgu, _Sirket.KullaniciAdi, _Sirket.SirketKodu, _Sirket.SubeID, "");
        }

        private void btnOnizleme_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            IDUtils.YKUtilss.HizliMenuOnizleme(SeciliFaturalar(), DizaynKodu, false, Sorgu, _Sirket.KullaniciAdi, _Sirket.SirketKodu, _Sirket.SubeID, "");
        }

        private void btnAyarlar_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // The settings dialog gets the same design code and the same selected-ID restriction
            // as printing, so choices made there apply to the current selection. It is shown
            // modally.
            IDUtils.FrmYazdir d = new IDUtils.FrmYazdir(Sorgu, _Sirket.KullaniciAdi, _Sirket.SirketKodu, _Sirket.SubeID);
            d.DizaynKodu = DizaynKodu;
            d.kisit = SeciliFaturalar();
            d.ShowDialog();
        }

        /// <summary>
        /// The FaturaID of each selected row, quoted and comma-joined and closed with '-1', as the
        /// designs take their restriction: "'5','9','-1'".
        /// </summary>
        private string SeciliFaturalar()
        {
            // Row handles come from GetSelectedRows in the order the grid returns them. Each value
            // is wrapped in single quotes and followed by a comma.
            string faturaID = "";
            foreach (int i in gvFaturalar.GetSelectedRows())
                faturaID += "'" + Convert.ToString(gvFaturalar.GetRowCellValue(i, "FaturaID")) + "',";
            // The trailing '-1' keeps the list from ever being empty: with no rows selected the
            // result is just "'-1'", and rows 5 and 9 give "'5','9','-1'".
            return faturaID + "'-1'";
        }
    }
}
