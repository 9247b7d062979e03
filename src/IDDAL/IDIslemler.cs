using System;
using System.Data;
using System.Data.SqlClient;
using IDUtils.Fatura;
using IDUtils.Genel;

namespace IDDAL
{
    /// <summary>
    /// The invoice engine of the bulk waybill-to-invoice conversion: line arithmetic and saving an
    /// invoice with its movements.
    /// </summary>
    public static class IDIslemler
    {
        /// <summary>
        /// Works out every line of kalemler (rows shaped like p_fat_BosSatir) and returns them in a
        /// new table whose Sira column is writable.
        /// </summary>
        public static DataTable FaturaKalemDetayHesapla(DataTable kalemler, GenelParametre prm, SqlCommand sorgu)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Saves one invoice built from the waybills listed in baslik["FaturaID"] and returns true
        /// when it was written.
        /// </summary>
        public static bool FaturaKaydet(SqlCommand sorgu, SirketBilgileri sirket, SqlConnection baglanti, GenelParametre prm, DataTable kalemler, DataRow baslik, FatIslem islem,
            string not1, string not2, string not3, string not4, string not5, string not6, bool cariHareketineIsle, bool stokHareketineIsle)
        {
            throw new NotImplementedException();
        }
    }
}
