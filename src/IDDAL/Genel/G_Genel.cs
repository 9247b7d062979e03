using System.Data;
using System.Data.SqlClient;

namespace IDDAL.Genel
{
    /// <summary>
    /// Lookup lists for the filter combos: the first column of each table is the item value, the
    /// second its text.
    /// </summary>
    public static class G_Genel
    {
        /// <summary>
        /// The customer group codes of one group family (GrupKodlari.Tur, e.g. "Cari1"): the int
        /// group ID and "code - name".
        /// </summary>
        public static DataTable CariGruplari(SqlCommand sorgu, string grup)
        {
            sorgu.Parameters.Clear();
            sorgu.CommandType = CommandType.Text;
            sorgu.CommandText = "SELECT GrupKodID, ISNULL(GrupKod, '') + ' - ' + ISNULL(GrupIsim, '') Grup FROM GrupKodlari WHERE Tur = @Tur ORDER BY GrupKod";
            sorgu.Parameters.AddWithValue("@Tur", grup);
            DataTable dt = new DataTable();
            new SqlDataAdapter(sorgu).Fill(dt);
            return dt;
        }

        /// <summary>
        /// The users, by name: the lists compare names with the recording and editing user of a
        /// document.
        /// </summary>
        public static DataTable Kullanici(SqlCommand sorgu)
        {
            sorgu.Parameters.Clear();
            sorgu.CommandType = CommandType.Text;
            sorgu.CommandText = "SELECT KullaniciAdi FROM Kullanicilar ORDER BY KullaniciAdi";
            DataTable dt = new DataTable();
            new SqlDataAdapter(sorgu).Fill(dt);
            return dt;
        }
    }
}
