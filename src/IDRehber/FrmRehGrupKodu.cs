using System;
using System.Data;
using System.Data.SqlClient;

namespace IDRehber
{
    /// <summary>
    /// Group-code picker: lists the codes of one family; a double click, Enter or "Seç" picks one
    /// (its GrupKodID in ID, its code in Kod) and closes.
    /// </summary>
    public class FrmRehGrupKodu : FrmRehber
    {
        /// <summary>The family listed (GrupKodlari.Tur).</summary>
        public IDUtils.Genel.GrupKoduTur tur { get; set; }
        /// <summary>The logged-in user.</summary>
        public int KullaniciID { get; set; }
        /// <summary>The picked code; "" when nothing was picked.</summary>
        public string Kod { get; private set; } = "";

        public FrmRehGrupKodu(SqlCommand sorgu) : base(sorgu, "GrupKodID")
        {
            grRehber.Name = "grGrupKodlari";
            Name = "FrmRehGrupKodu";
            Text = "Grup Kodu Rehberi";
            Size = new System.Drawing.Size(500, 400);
        }

        protected override void ListeHazirla()
        {
            Sorgu.Parameters.Clear();
            Sorgu.CommandType = CommandType.Text;
            Sorgu.CommandText = "SELECT GrupKodID, GrupKod, GrupIsim FROM GrupKodlari WHERE Tur = @Tur ORDER BY GrupKod";
            Sorgu.Parameters.AddWithValue("@Tur", Convert.ToString(tur));
        }

        protected override void SatirSecildi(int satir)
        {
            Kod = Convert.ToString(gvRehber.GetRowCellValue(satir, "GrupKod"));
        }
    }
}
