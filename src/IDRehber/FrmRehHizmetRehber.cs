using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraEditors;

namespace IDRehber
{
    /// <summary>
    /// Service-card picker: lists the service cards (Stoklar.Hizmet = 1); a double click, Enter or
    /// "Seç" picks one and closes; "Yeni Hizmet Kartı" closes asking for a new card.
    /// </summary>
    public class FrmRehHizmetRehber : Form
    {
        SqlCommand Sorgu;

        /// <summary>The logged-in user.</summary>
        public int KullaniciID { get; set; }
        /// <summary>The picked StokID; -1 when nothing was picked.</summary>
        public int ID { get; private set; } = -1;
        /// <summary>True when the user asked for a new service card instead of a pick.</summary>
        public bool YeniHizmetKarti { get; private set; }

        GridControl grHizmetler;
        GridView gvHizmetler;
        SimpleButton btnSec;
        SimpleButton btnYeniHizmetKarti;

        public FrmRehHizmetRehber(SqlCommand sorgu, int kullaniciID)
        {
            Sorgu = sorgu;
            KullaniciID = kullaniciID;
            InitializeComponent();
        }

        void InitializeComponent()
        {
            grHizmetler = new GridControl();
            gvHizmetler = new GridView();
            btnSec = new SimpleButton();
            btnYeniHizmetKarti = new SimpleButton();
            grHizmetler.MainView = gvHizmetler;
            grHizmetler.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { gvHizmetler });
            gvHizmetler.GridControl = grHizmetler;
            gvHizmetler.OptionsBehavior.Editable = false;
            gvHizmetler.OptionsView.ShowGroupPanel = false;
            gvHizmetler.DoubleClick += new EventHandler(gvHizmetler_DoubleClick);
            gvHizmetler.KeyDown += new KeyEventHandler(gvHizmetler_KeyDown);
            grHizmetler.Dock = DockStyle.Fill;
            grHizmetler.Name = "grHizmetler";
            btnSec.Dock = DockStyle.Bottom;
            btnSec.Name = "btnSec";
            btnSec.Text = "Seç";
            btnSec.Click += new EventHandler(gvHizmetler_DoubleClick);
            btnYeniHizmetKarti.Dock = DockStyle.Bottom;
            btnYeniHizmetKarti.Name = "btnYeniHizmetKarti";
            btnYeniHizmetKarti.Text = "Yeni Hizmet Kartı";
            btnYeniHizmetKarti.Click += new EventHandler(btnYeniHizmetKarti_Click);
            Controls.Add(grHizmetler);
            Controls.Add(btnSec);
            Controls.Add(btnYeniHizmetKarti);
            Name = "FrmRehHizmetRehber";
            Text = "Hizmet Rehberi";
            StartPosition = FormStartPosition.CenterParent;
            Size = new System.Drawing.Size(650, 450);
            Load += new EventHandler(FrmRehHizmetRehber_Load);
        }

        void FrmRehHizmetRehber_Load(object sender, EventArgs e)
        {
            try
            {
                Sorgu.Parameters.Clear();
                Sorgu.CommandType = CommandType.Text;
                Sorgu.CommandText = "SELECT StokID, StokKod, StokIsim, OlcuBirimi, KdvAlis FROM Stoklar WHERE Hizmet = 1 AND ISNULL(Silindi, 0) = 0 ORDER BY StokKod";
                DataTable dt = new DataTable();
                new SqlDataAdapter(Sorgu).Fill(dt);
                grHizmetler.DataSource = dt;
                gvHizmetler.Columns["StokID"].Visible = false;
            }
            catch (Exception ex)
            {
                IDUtils.Hata.YKHata.Kaydet(Sorgu, DateTime.Now.ToString(), this.ToString(), System.Reflection.MethodInfo.GetCurrentMethod().Name, Application.ProductVersion, ex.Message, ex.ToString());
            }
        }

        void gvHizmetler_DoubleClick(object sender, EventArgs e)
        {
            if (gvHizmetler.FocusedRowHandle < 0)
                return;
            ID = Convert.ToInt32(gvHizmetler.GetRowCellValue(gvHizmetler.FocusedRowHandle, "StokID"));
            DialogResult = DialogResult.OK;
            Close();
        }

        void gvHizmetler_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
                gvHizmetler_DoubleClick(sender, e);
        }

        void btnYeniHizmetKarti_Click(object sender, EventArgs e)
        {
            YeniHizmetKarti = true;
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
