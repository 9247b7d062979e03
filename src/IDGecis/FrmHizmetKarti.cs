/*
 * Edits or creates a service card. Loading fills the fields from Stoklar and from the lowest-Sira
 * purchase price. Saving checks the code, writes the Stoklar row, and replaces purchase price slot
 * 1, all in one transaction on the shared command, then closes with OK. StokID links load and
 * save: at zero or below the card is new, and after the insert it is set to the new id so the
 * price row attaches to that card.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using IDUtils.Genel;

namespace IDGecis
{
    /// <summary>
    /// Service card: code, name, unit, purchase VAT rate and price of a service (Stoklar.Hizmet = 1);
    /// the price is the card's first purchase price in StokFiyatlar.
    /// </summary>
    public class FrmHizmetKarti : Form
    {
        /// <summary>
        /// The shared command runs every query of this form. The finally in the save resets its
        /// transaction.
        /// </summary>
        SqlCommand Sorgu;
        SirketBilgileri _Sirket;
        /// <summary>
        /// Zero or below means a new card. After a successful insert it holds the new card's id.
        /// </summary>
        int StokID;

        TextEdit txtStokKod, txtStokIsim, txtOlcuBirimi, txtKdvAlis, txtFiyat;
        SimpleButton btnKaydet;

        public FrmHizmetKarti(int id, SqlCommand sorgu, SirketBilgileri sirket)
        {
            StokID = id;
            Sorgu = sorgu;
            _Sirket = sirket;
            InitializeComponent();
        }

        /// <summary>
        /// Each row sits 30 pixels below the one before: sira 2 puts the label at y 74 and the box
        /// at y 72.
        /// </summary>
        TextEdit Alan(string isim, string baslik, int sira)
        {
            LabelControl etiket = new LabelControl();
            etiket.Location = new System.Drawing.Point(10, 14 + sira * 30);
            etiket.Size = new System.Drawing.Size(90, 20);
            etiket.Text = baslik;
            TextEdit txt = new TextEdit();
            txt.Location = new System.Drawing.Point(105, 12 + sira * 30);
            txt.Name = isim;
            txt.Size = new System.Drawing.Size(220, 22);
            Controls.Add(etiket);
            Controls.Add(txt);
            return txt;
        }

        void InitializeComponent()
        {
            txtStokKod = Alan("txtStokKod", "Hizmet Kodu", 0);
            txtStokIsim = Alan("txtStokIsim", "Hizmet Adı", 1);
            txtOlcuBirimi = Alan("txtOlcuBirimi", "Birim", 2);
            txtKdvAlis = Alan("txtKdvAlis", "KDV %", 3);
            txtFiyat = Alan("txtFiyat", "Fiyat", 4);
            txtOlcuBirimi.Text = "ADET";
            txtKdvAlis.Text = "20";
            txtFiyat.Text = "0";
            btnKaydet = new SimpleButton();
            btnKaydet.Location = new System.Drawing.Point(225, 165);
            btnKaydet.Name = "btnKaydet";
            btnKaydet.Size = new System.Drawing.Size(100, 26);
            btnKaydet.Text = "Kaydet";
            btnKaydet.Click += new EventHandler(btnKaydet_Click);
            Controls.Add(btnKaydet);
            Name = "FrmHizmetKarti";
            Text = "Hizmet Kartı";
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new System.Drawing.Size(340, 200);
            Load += new EventHandler(FrmHizmetKarti_Load);
        }

        void FrmHizmetKarti_Load(object sender, EventArgs e)
        {
            // A new card has nothing to load, so the defaults set in InitializeComponent remain.
            if (StokID <= 0)
                return;
            Sorgu.Parameters.Clear();
            Sorgu.CommandType = CommandType.Text;
            // The subquery takes the purchase price with the lowest Sira. A card without one
            // yields DBNull, which shows as an empty box.
            Sorgu.CommandText = "SELECT StokKod, StokIsim, OlcuBirimi, KdvAlis, (SELECT TOP 1 Fiyat FROM StokFiyatlar F WHERE F.StokID = S.StokID AND F.Tip = 'A' ORDER BY F.Sira) Fiyat FROM Stoklar S WHERE S.StokID = @StokID";
            Sorgu.Parameters.AddWithValue("@StokID", StokID);
            using (SqlDataReader dr = Sorgu.ExecuteReader())
                if (dr.Read())
                {
                    txtStokKod.Text = Convert.ToString(dr["StokKod"]);
                    txtStokIsim.Text = Convert.ToString(dr["StokIsim"]);
                    txtOlcuBirimi.Text = Convert.ToString(dr["OlcuBirimi"]);
                    txtKdvAlis.Text = Convert.ToString(dr["KdvAlis"]);
                    txtFiyat.Text = Convert.ToString(dr["Fiyat"]);
                }
        }

        void btnKaydet_Click(object sender, EventArgs e)
        {
            SqlTransaction tr = null;
            try
            {
                // This check runs before any database call, so an empty code or name writes
                // nothing.
                if (txtStokKod.Text.Trim().Length == 0 || txtStokIsim.Text.Trim().Length == 0)
                {
                    MessageBox.Show("Hizmet kodu ve adı boş olamaz.", "Uyarı", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // An empty box counts as 0. Text that isn't a number makes Convert.ToDecimal throw
                // under the current culture, and the catch logs it while tr is still null.
                decimal kdv = Convert.ToDecimal(txtKdvAlis.Text.Trim().Length == 0 ? "0" : txtKdvAlis.Text);
                decimal fiyat = Convert.ToDecimal(txtFiyat.Text.Trim().Length == 0 ? "0" : txtFiyat.Text);

                Sorgu.Parameters.Clear();
                Sorgu.CommandType = CommandType.Text;
                // Deleted cards are ignored, and for an existing card its own row is excluded, so
                // saving a card unchanged doesn't count it as a duplicate of itself.
                Sorgu.CommandText = "SELECT COUNT(*) FROM Stoklar WHERE StokKod = @StokKod AND ISNULL(Silindi, 0) = 0 AND StokID <> @StokID";
                Sorgu.Parameters.AddWithValue("@StokKod", txtStokKod.Text.Trim());
                Sorgu.Parameters.AddWithValue("@StokID", StokID);
                if (Convert.ToInt32(Sorgu.ExecuteScalar()) > 0)
                {
                    MessageBox.Show("Bu kodla kayıtlı bir kart var.", "Uyarı", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                tr = Sorgu.Connection.BeginTransaction();
                Sorgu.Transaction = tr;
                Sorgu.Parameters.Clear();
                Sorgu.CommandType = CommandType.Text;
                // An insert sets both KdvAlis and KdvSatis to the entered rate, and an update
                // changes only KdvAlis.
                if (StokID <= 0)
                    Sorgu.CommandText = "INSERT INTO Stoklar (Durumu, KayitTarihi, StokKod, StokIsim, OlcuBirimi, Hizmet, KdvAlis, KdvSatis, KayitYapanKullanici, Silindi) VALUES (1, GETDATE(), @StokKod, @StokIsim, @OlcuBirimi, 1, @Kdv, @Kdv, @Kullanici, 0)";
                else
                    Sorgu.CommandText = "UPDATE Stoklar SET StokKod = @StokKod, StokIsim = @StokIsim, OlcuBirimi = @OlcuBirimi, KdvAlis = @Kdv WHERE StokID = @StokID";
                Sorgu.Parameters.AddWithValue("@StokKod", txtStokKod.Text.Trim());
                Sorgu.Parameters.AddWithValue("@StokIsim", txtStokIsim.Text.Trim());
                Sorgu.Parameters.AddWithValue("@OlcuBirimi", txtOlcuBirimi.Text.Trim());
                Sorgu.Parameters.AddWithValue("@Kdv", kdv);
                Sorgu.Parameters.AddWithValue("@Kullanici", _Sirket.KullaniciAdi);
                // Added in both branches, though only the UPDATE text uses it.
                Sorgu.Parameters.AddWithValue("@StokID", StokID);
                Sorgu.ExecuteNonQuery();
                if (StokID <= 0)
                {
                    // The card just written is the newest one with this code.
                    Sorgu.Parameters.Clear();
                    Sorgu.CommandType = CommandType.Text;
                    Sorgu.CommandText = "SELECT MAX(StokID) FROM Stoklar WHERE StokKod = @StokKod";
                    Sorgu.Parameters.AddWithValue("@StokKod", txtStokKod.Text.Trim());
                    StokID = Convert.ToInt32(Sorgu.ExecuteScalar());
                }

                Sorgu.Parameters.Clear();
                Sorgu.CommandType = CommandType.Text;
                // Delete then insert replaces only purchase slot 1, so other price rows stay. The
                // new row carries the same value in Fiyat and Tutar.
                Sorgu.CommandText = "DELETE FROM StokFiyatlar WHERE StokID = @StokID AND Tip = 'A' AND Sira = 1";
                Sorgu.Parameters.AddWithValue("@StokID", StokID);
                Sorgu.ExecuteNonQuery();
                Sorgu.Parameters.Clear();
                Sorgu.CommandType = CommandType.Text;
                Sorgu.CommandText = "INSERT INTO StokFiyatlar (StokID, Sira, Tip, Fiyat, Tutar, BirimKodu, KayitTarihi, KayitYapanKullanici) VALUES (@StokID, 1, 'A', @Fiyat, @Fiyat, @Birim, GETDATE(), @Kullanici)";
                Sorgu.Parameters.AddWithValue("@StokID", StokID);
                Sorgu.Parameters.AddWithValue("@Fiyat", fiyat);
                Sorgu.Parameters.AddWithValue("@Birim", txtOlcuBirimi.Text.Trim());
                Sorgu.Parameters.AddWithValue("@Kullanici", _Sirket.KullaniciAdi);
                Sorgu.ExecuteNonQuery();
                tr.Commit();
                // OK tells a caller of ShowDialog that the card was saved.
                DialogResult = DialogResult.OK;
                Close();
            }
            catch (Exception ex)
            {
                // tr.Connection is null once the transaction has committed or rolled back, so only
                // a transaction that is still open gets rolled back.
                if (tr != null && tr.Connection != null)
                    tr.Rollback();
                IDUtils.Hata.YKHata.Kaydet(Sorgu, DateTime.Now.ToString(), this.ToString(), System.Reflection.MethodInfo.GetCurrentMethod().Name, Application.ProductVersion, ex.Message, ex.ToString());
            }
            finally
            {
                // Detaching the transaction lets later users of the shared command run outside the
                // finished transaction, whether the save succeeded or failed.
                Sorgu.Transaction = null;
            }
        }
    }
}
