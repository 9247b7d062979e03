using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraEditors;

namespace DrameRex.Masraf
{
    /// <summary>
    /// The stored expense slips, newest first. In Rehber mode a double click, Enter or "Seç" picks
    /// a slip and closes; its FaturaID is then in ID.
    /// </summary>
    public class FrmMasrafFisiListesi : Form
    {
        SqlCommand Sorgu;
        SqlConnection Baglanti;
        IDUtils.Genel.SirketBilgileri _Sirket;
        IDUtils.Yetki yetki;

        /// <summary>Picker mode: a picked slip closes the list.</summary>
        public bool Rehber { get; set; }
        /// <summary>The picked slip's FaturaID; -1 when none.</summary>
        public int ID { get; private set; } = -1;

        GridControl grFisler;
        GridView gvFisler;
        SimpleButton btnSec;

        public FrmMasrafFisiListesi(SqlCommand sorgu, SqlConnection baglanti, IDUtils.Genel.SirketBilgileri sirket, IDUtils.Yetki yetki)
        {
            Sorgu = sorgu;
            Baglanti = baglanti;
            _Sirket = sirket;
            this.yetki = yetki;
            InitializeComponent();
        }

        void InitializeComponent()
        {
            grFisler = new GridControl();
            gvFisler = new GridView();
            btnSec = new SimpleButton();
            grFisler.MainView = gvFisler;
            grFisler.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { gvFisler });
            gvFisler.GridControl = grFisler;
            gvFisler.OptionsBehavior.Editable = false;
            gvFisler.OptionsView.ShowGroupPanel = false;
            gvFisler.DoubleClick += new EventHandler(gvFisler_DoubleClick);
            gvFisler.KeyDown += new KeyEventHandler(gvFisler_KeyDown);
            grFisler.Dock = DockStyle.Fill;
            grFisler.Name = "grFisler";
            btnSec.Dock = DockStyle.Bottom;
            btnSec.Name = "btnSec";
            btnSec.Text = "Seç";
            btnSec.Click += new EventHandler(gvFisler_DoubleClick);
            Controls.Add(grFisler);
            Controls.Add(btnSec);
            Name = "FrmMasrafFisiListesi";
            Text = "Masraf Fişi Listesi";
            StartPosition = FormStartPosition.CenterParent;
            Size = new System.Drawing.Size(850, 500);
            Load += new EventHandler(FrmMasrafFisiListesi_Load);
        }

        void FrmMasrafFisiListesi_Load(object sender, EventArgs e)
        {
            try
            {
                IDUtils.YKUtilss.FormDurumUygula(this, IDUtils.Genel.MenuIslem.FormAcmaKaliciligi, _Sirket.KullaniciID);
                btnSec.Visible = Rehber;
                Sorgu.Parameters.Clear();
                Sorgu.CommandType = CommandType.Text;
                Sorgu.CommandText = "SELECT FaturaID, FaturaNo, FaturaTarihi, FaturaSaati, CariIsim, Aciklama1, AraToplam, OdenecekKdv, GenelToplam, KayitYapanKullanici FROM Fatura WHERE FaturaTuru = 'MF' AND Silindi = 0 AND SubeID = @SubeID ORDER BY FaturaTarihi DESC, FaturaID DESC";
                Sorgu.Parameters.AddWithValue("@SubeID", _Sirket.SubeID);
                DataTable dt = new DataTable();
                new SqlDataAdapter(Sorgu).Fill(dt);
                grFisler.DataSource = dt;
                gvFisler.Columns["FaturaID"].Visible = false;
            }
            catch (Exception ex)
            {
                IDUtils.Hata.YKHata.Kaydet(Sorgu, DateTime.Now.ToString(), this.ToString(), System.Reflection.MethodInfo.GetCurrentMethod().Name, Application.ProductVersion, ex.Message, ex.ToString());
            }
        }

        void gvFisler_DoubleClick(object sender, EventArgs e)
        {
            if (!Rehber || gvFisler.FocusedRowHandle < 0)
                return;
            ID = Convert.ToInt32(gvFisler.GetRowCellValue(gvFisler.FocusedRowHandle, "FaturaID"));
            DialogResult = DialogResult.OK;
            Close();
        }

        void gvFisler_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
                gvFisler_DoubleClick(sender, e);
        }
    }
}
