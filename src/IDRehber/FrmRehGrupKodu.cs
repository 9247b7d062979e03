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
    /// Group-code picker: lists the codes of one family; a double click, Enter or "Seç" picks one and closes.
    /// </summary>
    public class FrmRehGrupKodu : Form
    {
        SqlCommand Sorgu;

        /// <summary>The family listed (GrupKodlari.Tur).</summary>
        public IDUtils.Genel.GrupKoduTur tur { get; set; }
        /// <summary>The logged-in user.</summary>
        public int KullaniciID { get; set; }
        /// <summary>The picked code; "" when nothing was picked.</summary>
        public string Kod { get; private set; } = "";
        /// <summary>The picked GrupKodID; -1 when nothing was picked.</summary>
        public int ID { get; private set; } = -1;

        GridControl grGrupKodlari;
        GridView gvGrupKodlari;
        SimpleButton btnSec;

        public FrmRehGrupKodu(SqlCommand sorgu)
        {
            Sorgu = sorgu;
            InitializeComponent();
        }

        void InitializeComponent()
        {
            grGrupKodlari = new GridControl();
            gvGrupKodlari = new GridView();
            btnSec = new SimpleButton();
            grGrupKodlari.MainView = gvGrupKodlari;
            grGrupKodlari.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { gvGrupKodlari });
            gvGrupKodlari.GridControl = grGrupKodlari;
            gvGrupKodlari.OptionsBehavior.Editable = false;
            gvGrupKodlari.OptionsView.ShowGroupPanel = false;
            gvGrupKodlari.DoubleClick += new EventHandler(gvGrupKodlari_DoubleClick);
            gvGrupKodlari.KeyDown += new KeyEventHandler(gvGrupKodlari_KeyDown);
            grGrupKodlari.Dock = DockStyle.Fill;
            grGrupKodlari.Name = "grGrupKodlari";
            btnSec.Dock = DockStyle.Bottom;
            btnSec.Name = "btnSec";
            btnSec.Text = "Seç";
            btnSec.Click += new EventHandler(gvGrupKodlari_DoubleClick);
            Controls.Add(grGrupKodlari);
            Controls.Add(btnSec);
            Name = "FrmRehGrupKodu";
            Text = "Grup Kodu Rehberi";
            StartPosition = FormStartPosition.CenterParent;
            Size = new System.Drawing.Size(500, 400);
            Load += new EventHandler(FrmRehGrupKodu_Load);
        }

        void FrmRehGrupKodu_Load(object sender, EventArgs e)
        {
            try
            {
                Sorgu.Parameters.Clear();
                Sorgu.CommandType = CommandType.Text;
                Sorgu.CommandText = "SELECT GrupKodID, GrupKod, GrupIsim FROM GrupKodlari WHERE Tur = @Tur ORDER BY GrupKod";
                Sorgu.Parameters.AddWithValue("@Tur", Convert.ToString(tur));
                DataTable dt = new DataTable();
                new SqlDataAdapter(Sorgu).Fill(dt);
                grGrupKodlari.DataSource = dt;
                gvGrupKodlari.Columns["GrupKodID"].Visible = false;
            }
            catch (Exception ex)
            {
                IDUtils.Hata.YKHata.Kaydet(Sorgu, DateTime.Now.ToString(), this.ToString(), System.Reflection.MethodInfo.GetCurrentMethod().Name, Application.ProductVersion, ex.Message, ex.ToString());
            }
        }

        void gvGrupKodlari_DoubleClick(object sender, EventArgs e)
        {
            if (gvGrupKodlari.FocusedRowHandle < 0)
                return;
            ID = Convert.ToInt32(gvGrupKodlari.GetRowCellValue(gvGrupKodlari.FocusedRowHandle, "GrupKodID"));
            Kod = Convert.ToString(gvGrupKodlari.GetRowCellValue(gvGrupKodlari.FocusedRowHandle, "GrupKod"));
            DialogResult = DialogResult.OK;
            Close();
        }

        void gvGrupKodlari_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
                gvGrupKodlari_DoubleClick(sender, e);
        }
    }
}
