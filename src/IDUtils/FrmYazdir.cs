/*
 * Edits and uses the print settings of one report design. Load reads the design row and its data
 * through YKUtilss, showing the stored title and listing every returned column, ticked when
 * printed. Kaydet, Önizleme and Yazdır each first write the title and ticked columns back to
 * RaporDizaynlari. The latter two then hand kisit and the design code to
 * YKUtilss.HizliMenuOnizleme, and the two calls differ only in their third argument. DizaynKodu
 * and kisit must be set before the form is shown.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace IDUtils
{
    /// <summary>
    /// Print settings of one report design: its title and which of its query's columns are printed,
    /// stored in the design's RaporDizaynlari row; it previews or prints the design for kisit.
    /// </summary>
    public class FrmYazdir : Form
    {
        SqlCommand Sorgu;
        /// <summary>
        /// These session values are passed on unchanged to HizliMenuOnizleme.
        /// </summary>
        string KullaniciAdi, SirketKodu;
        int SubeID;

        /// <summary>The report design to set up.</summary>
        public string DizaynKodu { get; set; }
        /// <summary>The records to preview or print (see YKUtilss.HizliMenuOnizleme).</summary>
        public string kisit { get; set; }

        TextBox txtBaslik;
        CheckedListBox lstKolonlar;
        Button btnKaydet, btnOnizleme, btnYazdir, btnKapat;

        public FrmYazdir(SqlCommand sorgu, string kullaniciAdi, string sirketKodu, int subeID)
        {
            Sorgu = sorgu;
            KullaniciAdi = kullaniciAdi;
            SirketKodu = sirketKodu;
            SubeID = subeID;
            InitializeComponent();
        }

        /// <summary>
        /// Kapat needs no handler: its Cancel DialogResult closes the dialog, and as CancelButton
        /// it also answers Esc.
        /// </summary>
        void InitializeComponent()
        {
            Label lbBaslik = new Label { Text = "Başlık", Location = new Point(12, 15), AutoSize = true };
            txtBaslik = new TextBox { Name = "txtBaslik", Location = new Point(90, 12), Size = new Size(290, 20) };
            Label lbKolonlar = new Label { Text = "Kolonlar", Location = new Point(12, 45), AutoSize = true };
            lstKolonlar = new CheckedListBox { Name = "lstKolonlar", Location = new Point(90, 42), Size = new Size(290, 220), CheckOnClick = true };
            btnKaydet = new Button { Name = "btnKaydet", Text = "Kaydet", Location = new Point(12, 275), Size = new Size(85, 26) };
            btnOnizleme = new Button { Name = "btnOnizleme", Text = "Önizleme", Location = new Point(105, 275), Size = new Size(85, 26) };
            btnYazdir = new Button { Name = "btnYazdir", Text = "Yazdır", Location = new Point(198, 275), Size = new Size(85, 26) };
            btnKapat = new Button { Name = "btnKapat", Text = "Kapat", Location = new Point(295, 275), Size = new Size(85, 26), DialogResult = DialogResult.Cancel };
            btnKaydet.Click += new EventHandler(btnKaydet_Click);
            btnOnizleme.Click += new EventHandler(btnOnizleme_Click);
            btnYazdir.Click += new EventHandler(btnYazdir_Click);
            Controls.AddRange(new Control[] { lbBaslik, txtBaslik, lbKolonlar, lstKolonlar, btnKaydet, btnOnizleme, btnYazdir, btnKapat });
            CancelButton = btnKapat;
            Name = "FrmYazdir";
            Text = "Yazdırma Ayarları";
            ClientSize = new Size(394, 312);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            Load += new EventHandler(FrmYazdir_Load);
        }

        /// <summary>
        /// Shows the design's title and the columns its query returns, ticking the ones it prints.
        /// </summary>
        private void FrmYazdir_Load(object sender, EventArgs e)
        {
            try
            {
                DataRow dizayn = YKUtilss.DizaynOku(Sorgu, DizaynKodu);
                // With no design row the list stays empty and the title unchanged.
                if (dizayn == null)
                {
                    MessageBox.Show("Rapor dizaynı bulunamadı: " + DizaynKodu, "Uyarı", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                Text = "Yazdırma Ayarları - " + DizaynKodu;
                txtBaslik.Text = Convert.ToString(dizayn["Baslik"]);
                DataTable veri = YKUtilss.DizaynVerisi(Sorgu, dizayn, kisit);
                // Ticked columns are listed first in the order Kolonlar gives them, then the
                // query's other columns unticked in query order.
                var secili = YKUtilss.Kolonlar(dizayn, veri);
                foreach (string kolon in secili)
                    lstKolonlar.Items.Add(kolon, true);
                foreach (DataColumn kolon in veri.Columns)
                    if (!secili.Contains(kolon.ColumnName))
                        lstKolonlar.Items.Add(kolon.ColumnName, false);
            }
            catch (Exception ex)
            {
                // Errors are only logged, so the dialog still opens with whatever was filled
                // before the failure.
                Hata.YKHata.Kaydet(Sorgu, DateTime.Now.ToString(), this.ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name, Application.ProductVersion, ex.Message, ex.ToString());
            }
        }

        /// <summary>
        /// Stores the title and the ticked columns, in their order, in the design row.
        /// </summary>
        void Kaydet()
        {
            Sorgu.Parameters.Clear();
            Sorgu.CommandType = CommandType.Text;
            Sorgu.CommandText = "UPDATE RaporDizaynlari SET Baslik = @Baslik, Kolonlar = @Kolonlar WHERE DizaynKodu = @DizaynKodu";
            Sorgu.Parameters.AddWithValue("@Baslik", txtBaslik.Text);
            // Ticked columns are joined with commas in list order: with Kod and Isim ticked and
            // Tutar below them, ticking Tutar stores "Kod,Isim,Tutar".
            Sorgu.Parameters.AddWithValue("@Kolonlar", string.Join(",", lstKolonlar.CheckedItems.Cast<object>()));
            Sorgu.Parameters.AddWithValue("@DizaynKodu", DizaynKodu ?? "");
            Sorgu.ExecuteNonQuery();
        }

        private void btnKaydet_Click(object sender, EventArgs e)
        {
            try
            {
                Kaydet();
                // Close runs only after a successful save; a failed save is logged and leaves the
                // dialog open.
                Close();
            }
            catch (Exception ex)
            {
                Hata.YKHata.Kaydet(Sorgu, DateTime.Now.ToString(), this.ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name, Application.ProductVersion, ex.Message, ex.ToString());
            }
        }

        private void btnOnizleme_Click(object sender, EventArgs e)
        {
            try
            {
                // Saved first because the preview call receives only kisit and the design code,
                // not the title or ticks on screen.
                Kaydet();
                YKUtilss.HizliMenuOnizleme(kisit, DizaynKodu, false, Sorgu, KullaniciAdi, SirketKodu, SubeID);
            }
            catch (Exception ex)
            {
                Hata.YKHata.Kaydet(Sorgu, DateTime.Now.ToString(), this.ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name, Application.ProductVersion, ex.Message, ex.ToString());
            }
        }

        private void btnYazdir_Click(object sender, EventArgs e)
        {
            try
            {
                Kaydet();
                // The same call as the preview, with true as the third argument in place of false;
                // the form stays open afterwards.
                YKUtilss.HizliMenuOnizleme(kisit, DizaynKodu, true, Sorgu, KullaniciAdi, SirketKodu, SubeID);
            }
            catch (Exception ex)
            {
                Hata.YKHata.Kaydet(Sorgu, DateTime.Now.ToString(), this.ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name, Application.ProductVersion, ex.Message, ex.ToString());
            }
        }
    }
}
