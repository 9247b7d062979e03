using System.Data.SqlClient;
using IDUtils;
using IDUtils.Genel;

namespace IDGecis
{
    /// <summary>
    /// Entry point of the stock screens for callers that load this assembly by reflection.
    /// </summary>
    public class Stok
    {
        /// <summary>
        /// Opens the service card: a new one for id -1, the stored card of that StokID otherwise.
        /// </summary>
        public void HizmetKartiAc(int id, SqlCommand sorgu, SqlConnection baglanti, SirketBilgileri sirket, Yetki yetki)
        {
            using (FrmHizmetKarti frm = new FrmHizmetKarti(id, sorgu, sirket))
                frm.ShowDialog();
        }
    }
}
