using System.Data;
using System.Data.SqlClient;

namespace DrameRex.Masraf
{
    /// <summary>
    /// The stored expense slips, newest first. In Rehber mode a double click, Enter or "Seç" picks
    /// a slip and closes; its FaturaID is then in ID (-1 when none).
    /// </summary>
    public class FrmMasrafFisiListesi : IDRehber.FrmRehber
    {
        IDUtils.Genel.SirketBilgileri _Sirket;

        /// <summary>Picker mode: a picked slip closes the list.</summary>
        public bool Rehber { get; set; }

        public FrmMasrafFisiListesi(SqlCommand sorgu, SqlConnection baglanti, IDUtils.Genel.SirketBilgileri sirket, IDUtils.Yetki yetki) : base(sorgu, "FaturaID")
        {
            _Sirket = sirket;
            grRehber.Name = "grFisler";
            Name = "FrmMasrafFisiListesi";
            Text = "Masraf Fişi Listesi";
            Size = new System.Drawing.Size(850, 500);
        }

        protected override bool Secilir => Rehber;

        protected override void ListeHazirla()
        {
            IDUtils.YKUtilss.FormDurumUygula(this, IDUtils.Genel.MenuIslem.FormAcmaKaliciligi, _Sirket.KullaniciID);
            btnSec.Visible = Rehber;
            Sorgu.Parameters.Clear();
            Sorgu.CommandType = CommandType.Text;
            Sorgu.CommandText = "SELECT FaturaID, FaturaNo, FaturaTarihi, FaturaSaati, CariIsim, Aciklama1, AraToplam, OdenecekKdv, GenelToplam, KayitYapanKullanici FROM Fatura WHERE FaturaTuru = 'MF' AND Silindi = 0 AND SubeID = @SubeID ORDER BY FaturaTarihi DESC, FaturaID DESC";
            Sorgu.Parameters.AddWithValue("@SubeID", _Sirket.SubeID);
        }
    }
}
