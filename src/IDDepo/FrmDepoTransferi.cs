using System.Data.SqlClient;
using IDUtils;
using IDUtils.Fatura;
using IDUtils.Genel;

namespace IDDepo
{
    /// <summary>
    /// The warehouse transfer screen: shows a stored transfer (its header and its lines with their
    /// warehouses) the way the invoice screen shows an invoice, whose code it shares.
    /// </summary>
    public class FrmDepoTransferi : DrameRex.FrmFatura
    {
        public FrmDepoTransferi(FatIslem islem, SqlCommand sorgu, SqlConnection baglanti, SirketBilgileri sirket, Yetki yetki)
            : base(islem, sorgu, baglanti, sirket, yetki)
        {
            // The list finds an open transfer screen by this name.
            Name = "FrmDepoTransferi";
            Text = "Depo Transferi";
        }
    }
}
