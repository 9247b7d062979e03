using System;
using System.Data.SqlClient;

namespace IDUtils
{
    /// <summary>
    /// The rights of the logged-in user, read from the Kullanicilar row of the company database.
    /// </summary>
    public class Yetki
    {
        /// <summary>True: the user may save or delete only records dated today.</summary>
        public bool IslemDuzenleme { get; set; }
        public bool MasrafFisiKaydet { get; set; }
        public bool MasrafFisiDuzenle { get; set; }
        public bool MasrafFisiSil { get; set; }

        public Yetki() { }

        /// <summary>
        /// Reads the rights of the user; a user with no row has none.
        /// </summary>
        public Yetki(SqlCommand sorgu, int kullaniciID)
        {
            sorgu.Parameters.Clear();
            sorgu.CommandType = System.Data.CommandType.Text;
            sorgu.CommandText = "SELECT IslemDuzenleme, MasrafFisiKaydet, MasrafFisiDuzenle, MasrafFisiSil FROM Kullanicilar WHERE KullaniciID = @KullaniciID";
            sorgu.Parameters.AddWithValue("@KullaniciID", kullaniciID);
            using (SqlDataReader oku = sorgu.ExecuteReader())
            {
                if (!oku.Read()) return;
                IslemDuzenleme = Convert.ToBoolean(oku["IslemDuzenleme"]);
                MasrafFisiKaydet = Convert.ToBoolean(oku["MasrafFisiKaydet"]);
                MasrafFisiDuzenle = Convert.ToBoolean(oku["MasrafFisiDuzenle"]);
                MasrafFisiSil = Convert.ToBoolean(oku["MasrafFisiSil"]);
            }
        }
    }
}
