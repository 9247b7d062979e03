/*
 * Plain data classes for picking and pricing: stock and account rows carry an integer key with
 * name and code text, and a price carries its currency both as an enum value and as a string.
 */
namespace DrameRex
{
    public class StokSec
    {
        public int StokID { get; set; }

        public string StokIsim { get; set; }

        public string StokKod { get; set; }
        public string Barkod { get; set; }
        /// <summary>
        /// Nullable, so a missing balance stays distinct from zero.
        /// </summary>
        public decimal? Bakiye { get; set; }
    }

    public class CariSec
    {
        public int CariID { get; set; }

        public string CariIsim { get; set; }

        public string CariKod { get; set; }
    }

    public class StokFiyat
    {
        public decimal Fiyat { get; set; }

        //Fiyat Birimi
        public StokFiyatParaBirimi ParaBirimiTuru { get; set; }

        //Fiyat Birimi Degeri
        public string ParaBirimi { get; set; }
    }

}
