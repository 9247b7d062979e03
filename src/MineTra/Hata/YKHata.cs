using System.Data.SqlClient;

namespace MineTra.Hata
{
    /// <summary>
    /// The error log as the MineTra dialogs call it; writes the same row as IDUtils.Hata.YKHata.
    /// </summary>
    public static class YKHata
    {
        public static void Kaydet(SqlCommand sorgu, string tarih, string form, string metot, string surum, string mesaj, string detay)
        {
            IDUtils.Hata.YKHata.Kaydet(sorgu, tarih, form, metot, surum, mesaj, detay);
        }
    }
}
