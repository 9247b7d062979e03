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
    /// The picker the guides share: a grid filled on Load from the query the picker sets, and a
    /// "Seç" button; a double click, Enter or "Seç" takes the focused row's key into ID and closes.
    /// </summary>
    public abstract class FrmRehber : Form
    {
        protected SqlCommand Sorgu;
        readonly string Anahtar;

        /// <summary>The picked row's key; -1 when nothing was picked.</summary>
        public int ID { get; private set; } = -1;

        protected GridControl grRehber;
        protected GridView gvRehber;
        protected SimpleButton btnSec;

        /// <param name="anahtar">The key column: hidden in the grid, read into ID on a pick.</param>
        protected FrmRehber(SqlCommand sorgu, string anahtar)
        {
            Sorgu = sorgu;
            Anahtar = anahtar;
            InitializeComponent();
        }

        void InitializeComponent()
        {
            grRehber = new GridControl();
            gvRehber = new GridView();
            btnSec = new SimpleButton();
            grRehber.MainView = gvRehber;
            grRehber.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { gvRehber });
            gvRehber.GridControl = grRehber;
            gvRehber.OptionsBehavior.Editable = false;
            gvRehber.OptionsView.ShowGroupPanel = false;
            gvRehber.DoubleClick += new EventHandler(Sec);
            gvRehber.KeyDown += new KeyEventHandler(gvRehber_KeyDown);
            grRehber.Dock = DockStyle.Fill;
            btnSec.Dock = DockStyle.Bottom;
            btnSec.Name = "btnSec";
            btnSec.Text = "Seç";
            btnSec.Click += new EventHandler(Sec);
            Controls.Add(grRehber);
            Controls.Add(btnSec);
            StartPosition = FormStartPosition.CenterParent;
            Load += new EventHandler(FrmRehber_Load);
        }

        /// <summary>Readies the picker on Load: sets Sorgu to the query that fills the grid.</summary>
        protected abstract void ListeHazirla();

        /// <summary>False while the picker only shows its rows and picks none.</summary>
        protected virtual bool Secilir => true;

        /// <summary>Takes more of the picked row than its key.</summary>
        protected virtual void SatirSecildi(int satir)
        {
        }

        void FrmRehber_Load(object sender, EventArgs e)
        {
            try
            {
                ListeHazirla();
                DataTable dt = new DataTable();
                new SqlDataAdapter(Sorgu).Fill(dt);
                grRehber.DataSource = dt;
                gvRehber.Columns[Anahtar].Visible = false;
            }
            catch (Exception ex)
            {
                // Logged under the picker's own Load handler name (e.g. FrmRehCariRehber_Load).
                IDUtils.Hata.YKHata.Kaydet(Sorgu, DateTime.Now.ToString(), this.ToString(), Name + "_Load", Application.ProductVersion, ex.Message, ex.ToString());
            }
        }

        void Sec(object sender, EventArgs e)
        {
            if (!Secilir || gvRehber.FocusedRowHandle < 0)
                return;
            ID = Convert.ToInt32(gvRehber.GetRowCellValue(gvRehber.FocusedRowHandle, Anahtar));
            SatirSecildi(gvRehber.FocusedRowHandle);
            DialogResult = DialogResult.OK;
            Close();
        }

        void gvRehber_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
                Sec(sender, e);
        }
    }
}
