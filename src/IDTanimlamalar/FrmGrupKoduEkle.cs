/*
 * Adds one group code to GrupKodlari for the family in tur. The Kaydet click checks that a code
 * was typed and is not yet used in that family, takes the next GrupKodID and inserts the row, all
 * on the command passed in, then closes with OK. A failure is logged through YKHata and the form
 * stays open.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace IDTanimlamalar
{
    /// <summary>
    /// Defines a new group code of one family: code and name, saved to GrupKodlari.
    /// </summary>
    public class FrmGrupKoduEkle : Form
    {
        /// <summary>
        /// The caller's command is reused for every query here, so each step clears its parameters
        /// first; its connection must already be open.
        /// </summary>
        SqlCommand Sorgu;

        /// <summary>The family of the new code (GrupKodlari.Tur).</summary>
        public IDUtils.Genel.GrupKoduTur tur { get; set; }

        LabelControl lblGrupKod;
        TextEdit txtGrupKod;
        LabelControl lblGrupIsim;
        TextEdit txtGrupIsim;
        SimpleButton btnKaydet;

        public FrmGrupKoduEkle(SqlCommand sorgu, string kullaniciAdi)
        {
            Sorgu = sorgu;
            InitializeComponent();
        }

        void InitializeComponent()
        {
            lblGrupKod = new LabelControl();
            txtGrupKod = new TextEdit();
            lblGrupIsim = new LabelControl();
            txtGrupIsim = new TextEdit();
            btnKaydet = new SimpleButton();
            lblGrupKod.Location = new System.Drawing.Point(10, 14);
            lblGrupKod.Size = new System.Drawing.Size(70, 20);
            lblGrupKod.Text = "Grup Kodu";
            txtGrupKod.Location = new System.Drawing.Point(85, 12);
            txtGrupKod.Name = "txtGrupKod";
            txtGrupKod.Size = new System.Drawing.Size(200, 22);
            lblGrupIsim.Location = new System.Drawing.Point(10, 44);
            lblGrupIsim.Size = new System.Drawing.Size(70, 20);
            lblGrupIsim.Text = "Grup İsmi";
            txtGrupIsim.Location = new System.Drawing.Point(85, 42);
            txtGrupIsim.Name = "txtGrupIsim";
            txtGrupIsim.Size = new System.Drawing.Size(200, 22);
            btnKaydet.Location = new System.Drawing.Point(185, 76);
            btnKaydet.Name = "btnKaydet";
            btnKaydet.Size = new System.Drawing.Size(100, 26);
            btnKaydet.Text = "Kaydet";
            btnKaydet.Click += new EventHandler(btnKaydet_Click);
            Controls.Add(lblGrupKod);
            Controls.Add(txtGrupKod);
            Controls.Add(lblGrupIsim);
            Controls.Add(txtGrupIsim);
            Controls.Add(btnKaydet);
            Name = "FrmGrupKoduEkle";
            Text = "Grup Kodu Ekle";
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new System.Drawing.Size(300, 115);
        }

        void btnKaydet_Click(object sender, EventArgs e)
        {
            try
            {
                // Only blank or all-space codes are refused; the name may be empty.
                if (txtGrupKod.Text.Trim().Length == 0)
                {
                    MessageBox.Show("Grup kodu giriniz.", "Uyarı", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                Sorgu.Parameters.Clear();
                Sorgu.CommandType = CommandType.Text;
                // Codes are unique per family only, so the same code may exist under another Tur.
                Sorgu.CommandText = "SELECT COUNT(*) FROM GrupKodlari WHERE Tur = @Tur AND GrupKod = @GrupKod";
                Sorgu.Parameters.AddWithValue("@Tur", Convert.ToString(tur));
                Sorgu.Parameters.AddWithValue("@GrupKod", txtGrupKod.Text.Trim());
                if (Convert.ToInt32(Sorgu.ExecuteScalar()) > 0)
                {
                    MessageBox.Show("Bu grup kodu zaten tanımlı.", "Uyarı", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                Sorgu.Parameters.Clear();
                Sorgu.CommandType = CommandType.Text;
                // The ID is the highest over all families plus one, e.g. 8 when IDs up to 7 exist;
                // ISNULL makes it 1 for an empty table.
                Sorgu.CommandText = "SELECT ISNULL(MAX(GrupKodID), 0) + 1 FROM GrupKodlari";
                int grupKodID = Convert.ToInt32(Sorgu.ExecuteScalar());
                Sorgu.Parameters.Clear();
                Sorgu.CommandType = CommandType.Text;
                Sorgu.CommandText = "INSERT INTO GrupKodlari (GrupKodID, GrupKod, GrupIsim, Tur) VALUES (@GrupKodID, @GrupKod, @GrupIsim, @Tur)";
                Sorgu.Parameters.AddWithValue("@GrupKodID", grupKodID);
                Sorgu.Parameters.AddWithValue("@GrupKod", txtGrupKod.Text.Trim());
                Sorgu.Parameters.AddWithValue("@GrupIsim", txtGrupIsim.Text.Trim());
                Sorgu.Parameters.AddWithValue("@Tur", Convert.ToString(tur));
                Sorgu.ExecuteNonQuery();
                // OK tells the caller a code was added; after a warning the form stays open
                // instead.
                DialogResult = DialogResult.OK;
                Close();
            }
            catch (Exception ex)
            {
                IDUtils.Hata.YKHata.Kaydet(Sorgu, DateTime.Now.ToString(), this.ToString(), System.Reflection.MethodInfo.GetCurrentMethod().Name, Application.ProductVersion, ex.Message, ex.ToString());
            }
        }
    }
}
