using System.Data.SqlClient;

namespace IDUtils.Hata
{
    /// <summary>
    /// Writes one error row to HataKayitlari. It uses its own command on the caller's connection,
    /// because the caller's command may still carry a rolled-back transaction, and it never throws.
    /// </summary>
    public static class YKHata
    {
        public static void Kaydet(SqlCommand sorgu, string tarih, string form, string metot, string surum, string mesaj, string detay)
        {
            try
            {
                using (SqlCommand kayit = new SqlCommand("INSERT INTO HataKayitlari (Tarih, Form, Metot, Surum, Mesaj, Detay) VALUES (@Tarih, @Form, @Metot, @Surum, @Mesaj, @Detay)", sorgu.Connection))
                {
                    kayit.Parameters.AddWithValue("@Tarih", tarih ?? "");
                    kayit.Parameters.AddWithValue("@Form", form ?? "");
                    kayit.Parameters.AddWithValue("@Metot", metot ?? "");
                    kayit.Parameters.AddWithValue("@Surum", surum ?? "");
                    kayit.Parameters.AddWithValue("@Mesaj", mesaj ?? "");
                    kayit.Parameters.AddWithValue("@Detay", detay ?? "");
                    kayit.ExecuteNonQuery();
                }
            }
            catch
            {
                // The log must never break the caller's error handling.
            }
        }
    }
}
