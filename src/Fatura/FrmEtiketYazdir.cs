/*
 * Lets the user choose invoice lines and print or preview labels for them. On load it copies the
 * line table of the owning FrmFatura, adds each stock's first sale price, and binds the result to
 * the grid. Both buttons call KisitOlustur, which writes p_StokBarkodKaydet rows tagged with a new
 * GUID, and then hand that GUID to YKUtilss.HizliMenuOnizleme. The SqlCommand and SqlConnection
 * come from the caller and are reused for every query, and BeginTransaction needs the connection
 * to be open already.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Windows.Forms;
using IDUtils;

namespace DrameRex.Fatura
{
    public partial class FrmEtiketYazdir : Form
    {
        /// <summary>
        /// Shared command: each use clears its parameters and sets CommandType and CommandText
        /// again, so leftovers from earlier queries do not matter.
        /// </summary>
        private SqlCommand Sorgu;
        private SqlConnection Baglanti;
        Genel.SirketBilgileri _Sirket;
        IDUtils.Yetki yetki;
        /// <summary>
        /// frm must not be null, because Load reads its dtKalemler and the buttons read
        /// StokDizaynKodu, txtAciklama1 and Tag.
        /// </summary>
        public FrmEtiketYazdir(SqlCommand sorgu,SqlConnection baglanti,Genel.SirketBilgileri _sirket,IDUtils.Yetki yetki,FrmFatura _frm)
        {
            InitializeComponent();
            Sorgu = sorgu;
            Baglanti = baglanti;
            _Sirket = _sirket;
            this.yetki = yetki;
            frm = _frm;
        }
        FrmFatura frm = null;

        private void btnKapat_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void btnYazdir_Click(object sender, EventArgs e)
        {
            try
            {
                // Print and preview differ only in the third argument, which is true here. Errors
                // rethrown by KisitOlustur after a rollback are logged here and not shown to the
                // user.
                YKUtilss.HizliMenuOnizleme(KisitOlustur(), frm.StokDizaynKodu, true, Sorgu, _Sirket.KullaniciAdi, _Sirket.SirketKodu, _Sirket.SubeID, "", null, 0);
            }
            catch (Exception ex)
            {

                Hata.YKHata.Kaydet(Sorgu, DateTime.Now.ToString(), this.ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name, Application.ProductVersion, ex.Message, ex.ToString());
            }
        }

        /// <summary>
        /// Returns the GUID shared by every row written in this call, which is the key the printing
        /// routine receives.
        /// </summary>
        private string KisitOlustur()
        {
            string BenzersizID = Guid.NewGuid().ToString();
            // Every row goes in one transaction on the shared connection, so a failure keeps none
            // of them. After a rollback the error is thrown on, so no empty batch is printed.
            using (var transaction = Baglanti.BeginTransaction())
            {
                Sorgu.Transaction = transaction;
                try
                {
                    // Writes one filler row per label to skip, with StokID -1 and empty texts. The
                    // spin edit keeps the value between 0 and 999; for example, 3 writes three
                    // filler rows before the real labels.
                    for (int i = 0; i < Convert.ToInt32(txtSatirAtla.Text); i++)
                    {
                        Sorgu.Parameters.Clear();
                        Sorgu.CommandType = CommandType.StoredProcedure;
                        Sorgu.CommandText = "p_StokBarkodKaydet";
                        Sorgu.Parameters.AddWithValue("@StokID", -1);
                        Sorgu.Parameters.AddWithValue("@SatirAciklama", "");
                        Sorgu.Parameters.AddWithValue("@Genelaciklama", "");
                        Sorgu.Parameters.AddWithValue("@GuidID", BenzersizID);
                        Sorgu.Parameters.AddWithValue("@UstID", null);
                        Sorgu.Parameters.AddWithValue("@HareketID", null);
                        Sorgu.ExecuteNonQuery();
                    }
                    // Returns the handles of the rows ticked in the checkbox column.
                    foreach (int item in gvEtiketYazdir.GetSelectedRows())
                    {
                        var dr = gvEtiketYazdir.GetDataRow(item);

                        // Writes one row per unit, so a Miktar of 4 writes four rows, and 0 or a
                        // negative quantity writes none. A fractional quantity is rounded by
                        // Convert.ToInt32.
                        for (int miktar = Convert.ToInt32(dr["Miktar"]), i = 0; i < miktar; i++)
                        {
                            // Lines with an empty stock code get no label.
                            if (Convert.ToString(dr["StokKod"]).Length>0)
                            {
                                Sorgu.Parameters.Clear();
                                Sorgu.CommandType = CommandType.StoredProcedure;
                                Sorgu.CommandText = "p_StokBarkodKaydet";
                                // StokID stays null here, so these rows are tied to the stock only
                                // through HareketID and UstID, which is the invoice form's Tag.
                                Sorgu.Parameters.AddWithValue("@StokID", null);
                                Sorgu.Parameters.AddWithValue("@SatirAciklama", Convert.ToString(dr["Aciklama"]));
                                Sorgu.Parameters.AddWithValue("@Genelaciklama", frm.txtAciklama1.Text);
                                Sorgu.Parameters.AddWithValue("@GuidID", BenzersizID);
                                Sorgu.Parameters.AddWithValue("@UstID", Convert.ToInt32(frm.Tag));
                                Sorgu.Parameters.AddWithValue("@HareketID", Convert.ToInt32(dr["StokHareketleriID"]));
                                Sorgu.ExecuteNonQuery();
                            }
                        }
                    }

                    //COMMIT
                    transaction.Commit();
                }
                catch (Exception ex)
                {
                    transaction.Rollback();
                    Hata.YKHata.Kaydet(Sorgu, DateTime.Now.ToString(), this.ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name, Application.ProductVersion, ex.Message, ex.ToString());
                    throw;
                }
                finally
                {
                    // Detaches the finished transaction so that later uses of the shared command,
                    // such as the next click, do not carry it.
                    Sorgu.Transaction = null;
                }
            }
            return BenzersizID;
        }

        private void btnOnizleme_Click(object sender, EventArgs e)
        {
            try
            {
                YKUtilss.HizliMenuOnizleme(KisitOlustur(), frm.StokDizaynKodu, false, Sorgu, _Sirket.KullaniciAdi, _Sirket.SirketKodu, _Sirket.SubeID, "", null, 0);
            }
            catch (Exception ex)
            {

                Hata.YKHata.Kaydet(Sorgu, DateTime.Now.ToString(), this.ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name, Application.ProductVersion, ex.Message, ex.ToString());
            }
            
        }

        private void FrmEtiketYazdir_Load(object sender, EventArgs e)
        {
            // Works on a copy so the added Satis1 column does not change the invoice form's own
            // table.
            DataTable dtKalem = frm.dtKalemler.Tables[0].Copy();
            dtKalem.Columns.Add("Satis1", typeof(decimal));
            foreach (DataRow item in dtKalem.Rows)
            {
                Sorgu.Parameters.Clear();
                Sorgu.CommandType = CommandType.Text;
                // Takes the first sale price (Tip 'S', Sira 1). If no row matches, ExecuteScalar
                // returns null and Convert.ToDecimal turns that into 0.
                Sorgu.CommandText = "select top 1 CAST(ISNULL(Fiyat,0) AS DECIMAL(18,3)) from StokFiyatlar where Tip = 'S' and Sira = 1 and StokID = @StokID";
                Sorgu.Parameters.AddWithValue("@StokID", item["StokID"].ToString());
                item["Satis1"] = Convert.ToDecimal(Sorgu.ExecuteScalar());
            }
            grEtiketYazdir.DataSource = null;
            grEtiketYazdir.DataSource = dtKalem;
        }
    }
}
