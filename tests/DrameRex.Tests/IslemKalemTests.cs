using System.Data;
using IDDAL;
using IDUtils.Genel;
using Xunit;

namespace DrameRex.Tests
{
    /// <summary>
    /// The line rules of IDIslemler.FaturaKalemDetayHesapla on lines shaped like p_fat_BosSatir.
    /// </summary>
    public class IslemKalemTests
    {
        static DataTable BosSatir()
        {
            DataTable dt = new DataTable();
            dt.Columns.Add("Sira", typeof(int)).ReadOnly = true;
            foreach (string kolon in new[] { "Birim", "TemelBirim", "KdvDahil" })
                dt.Columns.Add(kolon, typeof(string));
            foreach (string kolon in new[] { "StokID", "DovizID", "TevkifatPay", "TevkifatPayda" })
                dt.Columns.Add(kolon, typeof(int));
            foreach (string kolon in new[] { "Miktar", "TemelMiktar", "Fiyat", "Tutar", "Kdv", "Otv", "Kur", "DovizFiyat", "DovizTutar",
                "Iskonto1", "Iskonto2", "Iskonto3", "Iskonto4", "Iskonto5", "Iskonto6",
                "IskontoTutar1", "IskontoTutar2", "IskontoTutar3", "IskontoTutar4", "IskontoTutar5", "IskontoTutar6",
                "IndirimTutari", "IndirimliTutar", "KdvsizBirimFiyat", "KdvliBirimFiyat", "KdvliTutar", "KdvsizIndirimliBirimFiyat",
                "OtvliBirimFiyat", "OtvliTutar", "OtvTutari", "KdvTutari", "KdvliIndirimliTutar" })
                dt.Columns.Add(kolon, typeof(decimal));
            return dt;
        }

        static DataRow Satir(DataTable dt, decimal miktar, decimal fiyat, decimal kdv, string kdvDahil)
        {
            DataRow r = dt.NewRow();
            r["Sira"] = 1;
            r["Birim"] = r["TemelBirim"] = "ADET";
            r["Miktar"] = miktar;
            r["Fiyat"] = fiyat;
            r["Kdv"] = kdv;
            r["KdvDahil"] = kdvDahil;
            dt.Rows.Add(r);
            return r;
        }

        static GenelParametre Prm(string ondalik) => new GenelParametre { Ondalik = ondalik, GenelToplamOndalik = ondalik, OndalikFiyat = "4" };

        [Fact]
        public void KdvHaric_DiscountsChainOnTheRemainder_OtvUnderKdv()
        {
            DataTable dt = BosSatir();
            DataRow r = Satir(dt, 10m, 100m, 20m, "Hariç");
            r["Iskonto1"] = 10m;
            r["Iskonto2"] = 5m;
            r["Otv"] = 10m;

            DataRow s = IDIslemler.FaturaKalemDetayHesapla(dt, Prm("2"), null).Rows[0];

            Assert.Equal(1000m, s["Tutar"]);
            Assert.Equal(100m, s["IskontoTutar1"]);
            Assert.Equal(45m, s["IskontoTutar2"]);      // 5 % of the 900 left
            Assert.Equal(145m, s["IndirimTutari"]);
            Assert.Equal(855m, s["IndirimliTutar"]);
            Assert.Equal(85.5m, s["OtvTutari"]);
            Assert.Equal(940.5m, s["OtvliTutar"]);
            Assert.Equal(188.1m, s["KdvTutari"]);        // VAT on the amount with ÖTV
            Assert.Equal(1128.6m, s["KdvliIndirimliTutar"]);
            Assert.Equal(85.5m, s["KdvsizIndirimliBirimFiyat"]);
            Assert.Equal(132m, s["KdvliBirimFiyat"]);
        }

        [Fact]
        public void KdvDahil_PriceIsBackedOutOfVat_AndRoundedToOndalik()
        {
            DataTable dt = BosSatir();
            Satir(dt, 3m, 10m, 20m, "Dahil");

            DataTable sonuc = IDIslemler.FaturaKalemDetayHesapla(dt, Prm("2"), null);
            DataRow s = sonuc.Rows[0];

            Assert.Equal(8.3333m, s["KdvsizBirimFiyat"]);
            Assert.Equal(25m, s["Tutar"]);
            Assert.Equal(5m, s["KdvTutari"]);
            Assert.Equal(30m, s["KdvliIndirimliTutar"]);
            Assert.Equal(10m, s["KdvliBirimFiyat"]);
            // The caller renumbers the result's Sira; the input table stays as it was.
            sonuc.Rows[0]["Sira"] = 7;
            Assert.Equal(1, dt.Rows[0]["Sira"]);
            Assert.True(dt.Rows[0]["Tutar"] is System.DBNull);
        }

        [Fact]
        public void ZeroRateKeepsAmountDiscount_WithholdingAndNoDecimals()
        {
            DataTable dt = BosSatir();
            DataRow r = Satir(dt, 1m, 1001m, 18m, "Hariç");
            r["IskontoTutar3"] = 1.4m;
            r["TevkifatPay"] = 5;
            r["TevkifatPayda"] = 10;

            DataRow s = IDIslemler.FaturaKalemDetayHesapla(dt, Prm("0"), null).Rows[0];

            Assert.Equal(1m, s["IskontoTutar3"]);      // the fixed amount, rounded to 0 decimals
            Assert.Equal(1000m, s["IndirimliTutar"]);
            Assert.Equal(180m, s["KdvTutari"]);
            Assert.Equal(90m, s["TevkifatTutari"]);     // 5/10 of the VAT is withheld
        }

        [Fact]
        public void ForeignCurrencyLine_FollowsTheRate()
        {
            DataTable dt = BosSatir();
            DataRow r = Satir(dt, 2m, 35m, 0m, "Hariç");
            r["DovizID"] = 2;
            r["Kur"] = 35m;

            DataRow s = IDIslemler.FaturaKalemDetayHesapla(dt, Prm("2"), null).Rows[0];

            Assert.Equal(1m, s["DovizFiyat"]);
            Assert.Equal(2m, s["DovizTutar"]);
            Assert.Equal(2m, s["TemelMiktar"]);
        }
    }
}
