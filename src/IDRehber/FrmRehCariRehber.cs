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
    /// Customer picker: lists the accounts; a double click, Enter or "Seç" picks one and closes.
    /// </summary>
    public class FrmRehCariRehber : Form
    {
        SqlCommand Sorgu;
        IDUtils.Genel.SirketBilgileri _Sirket;
        IDUtils.Yetki yetki;

        /// <summary>The logged-in user.</summary>
        public int KullaniciID { get; set; }
        /// <summary>The picked CariID; -1 when nothing was picked.</summary>
        public int ID { get; private set; } = -1;

        GridControl grCariler;
        GridView gvCariler;
        SimpleButton btnSec;

        public FrmRehCariRehber(SqlCommand sorgu, IDUtils.Genel.SirketBilgileri sirket, IDUtils.Yetki yetki)
        {
            Sorgu = sorgu;
            _Sirket = sirket;
            this.yetki = yetki;
            InitializeComponent();
        }

        void InitializeComponent()
        {
            grCariler = new GridControl();
            gvCariler = new GridView();
            btnSec = new SimpleButton();
            grCariler.MainView = gvCariler;
            grCariler.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { gvCariler });
            gvCariler.GridControl = grCariler;
            gvCariler.OptionsBehavior.Editable = false;
            gvCariler.OptionsView.ShowGroupPanel = false;
            gvCariler.DoubleClick += new EventHandler(gvCariler_DoubleClick);
            gvCariler.KeyDown += new KeyEventHandler(gvCariler_KeyDown);
            grCariler.Dock = DockStyle.Fill;
            grCariler.Name = "grCariler";
            btnSec.Dock = DockStyle.Bottom;
            btnSec.Name = "btnSec";
            btnSec.Text = "Seç";
            btnSec.Click += new EventHandler(gvCariler_DoubleClick);
            Controls.Add(grCariler);
            Controls.Add(btnSec);
            Name = "FrmRehCariRehber";
            Text = "Cari Rehberi";
            StartPosition = FormStartPosition.CenterParent;
            Size = new System.Drawing.Size(700, 450);
            Load += new EventHandler(FrmRehCariRehber_Load);
        }

        void FrmRehCariRehber_Load(object sender, EventArgs e)
        {
            try
            {
                Sorgu.Parameters.Clear();
                Sorgu.CommandType = CommandType.Text;
                Sorgu.CommandText = "SELECT CariID, CariKod, CariIsim, Il, Ilce, Telefon1 FROM Cariler ORDER BY CariKod";
                DataTable dt = new DataTable();
                new SqlDataAdapter(Sorgu).Fill(dt);
                grCariler.DataSource = dt;
                gvCariler.Columns["CariID"].Visible = false;
            }
            catch (Exception ex)
            {
                IDUtils.Hata.YKHata.Kaydet(Sorgu, DateTime.Now.ToString(), this.ToString(), System.Reflection.MethodInfo.GetCurrentMethod().Name, Application.ProductVersion, ex.Message, ex.ToString());
            }
        }

        void gvCariler_DoubleClick(object sender, EventArgs e)
        {
            if (gvCariler.FocusedRowHandle < 0)
                return;
            ID = Convert.ToInt32(gvCariler.GetRowCellValue(gvCariler.FocusedRowHandle, "CariID"));
            DialogResult = DialogResult.OK;
            Close();
        }

        void gvCariler_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
                gvCariler_DoubleClick(sender, e);
        }
    }
}
