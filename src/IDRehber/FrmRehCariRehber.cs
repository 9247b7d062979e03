using System.Data;
using System.Data.SqlClient;

namespace IDRehber
{
    /// <summary>
    /// Customer picker: lists the accounts; a double click, Enter or "Seç" picks one (its CariID in ID) and closes.
    /// </summary>
    public class FrmRehCariRehber : FrmRehber
    {
        /// <summary>The logged-in user.</summary>
        public int KullaniciID { get; set; }

        public FrmRehCariRehber(SqlCommand sorgu, IDUtils.Genel.SirketBilgileri sirket, IDUtils.Yetki yetki) : base(sorgu, "CariID")
        {
            grRehber.Name = "grCariler";
            Name = "FrmRehCariRehber";
            Text = "Cari Rehberi";
            Size = new System.Drawing.Size(700, 450);
        }

        protected override void ListeHazirla()
        {
            Sorgu.Parameters.Clear();
            Sorgu.CommandType = CommandType.Text;
            Sorgu.CommandText = "SELECT CariID, CariKod, CariIsim, Il, Ilce, Telefon1 FROM Cariler ORDER BY CariKod";
        }
    }
}
