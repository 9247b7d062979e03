using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraGrid.Views.Grid;
using DrameRex.Fatura;
using IDUtils;
using IDUtils.Fatura;
using IDUtils.Genel;
using Xunit;

namespace DrameRex.Tests
{
    /// <summary>
    /// A company with two stocks bought twice, sold once, ordered, requested and moved in the
    /// warehouse, and the sales invoice SF002 of two lines that the invoice form shows.
    /// </summary>
    public sealed class FaturaVerisi : IDisposable
    {
        public SqlConnection Baglanti;
        public SqlCommand Sorgu;
        public SirketBilgileri Sirket = new SirketBilgileri { SirketKodu = "001", SirketIsmi = "TFATURA", SubeID = 1, KullaniciID = 1, KullaniciAdi = "ADMIN" };
        public Yetki Yetki;
        public int Stok1, Stok2, Musteri, Fatura;

        public FaturaVerisi(SqlServerFixture sunucu)
        {
            sunucu.Setup("TFATURA");
            Baglanti = new SqlConnection(sunucu.ConnectionString("TFATURA"));
            Baglanti.Open();
            Sorgu = new SqlCommand { Connection = Baglanti };
            Yetki = new Yetki(Sorgu, 1);

            Musteri = Ekle("Cariler", "CariID", "CariKod, CariIsim", "M001", "Müşteri A");
            int tedarikci = Ekle("Cariler", "CariID", "CariKod, CariIsim", "T001", "Tedarikçi B");
            Stok1 = Ekle("Stoklar", "StokID", "StokKod, StokIsim, Barkod, Hizmet, Silindi", "STK1", "Kalem", "8690001", false, false);
            Stok2 = Ekle("Stoklar", "StokID", "StokKod, StokIsim, Barkod, Hizmet, Silindi", "STK2", "Defter", "8690002", false, false);
            // The purchase price 1 (type A) gives the "Alış Fiyat 1" costs 9 and 18; the sale
            // price 12.5 is type S and not used as a cost.
            Ekle("StokFiyatlar", "StokFiyatID", "StokID, Sira, Tip, Fiyat", Stok1, 1, "S", 12.5m);
            Ekle("StokFiyatlar", "StokFiyatID", "StokID, Sira, Tip, Fiyat", Stok1, 1, "A", 9m);
            Ekle("StokFiyatlar", "StokFiyatID", "StokID, Sira, Tip, Fiyat", Stok2, 1, "A", 18m);

            // Two purchases set the unit costs: Kalem 10 then 14, Defter 20 then 22; the weighted
            // average is (10 x 10 + 10 x 14) / 20 = 12 and (10 x 20 + 10 x 22) / 20 = 21.
            Belge("AF", "AF001", new DateTime(2026, 11, 1), tedarikci, "G", (Stok1, 10m, 10m), (Stok2, 10m, 20m));
            Belge("AF", "AF002", new DateTime(2026, 11, 20), tedarikci, "G", (Stok1, 10m, 14m), (Stok2, 10m, 22m));
            // FIFO: this sale of 2 Kalem and 1 Defter still leaves SF002 inside the first purchase
            // batch, so FIFO costs match the first purchase, 10 and 20.
            Belge("SF", "SF001", new DateTime(2026, 11, 25), Musteri, "C", (Stok1, 2m, 20m), (Stok2, 1m, 35m));
            Belge("MO", "MO001", new DateTime(2026, 11, 26), Musteri, "C", (Stok1, 8m, 19m));
            Belge("SO", "SO001", new DateTime(2026, 11, 27), tedarikci, "G", (Stok1, 6m, 13m));
            Belge("AG", "AG001", new DateTime(2026, 11, 28), tedarikci, "G", (Stok1, 4m, 11m));
            Belge("AC", "AC001", new DateTime(2026, 11, 29), Musteri, "C", (Stok1, 1m, 11m));
            Fatura = Belge("SF", "SF002", new DateTime(2026, 12, 1), Musteri, "C", (Stok1, 3m, 25m), (Stok2, 2m, 30m));
            // The second line's price includes VAT.
            Calistir("UPDATE StokHareketleri SET KdvDahil = @p0 WHERE UstID = @p1 AND StokID = @p2", "Dahil", Fatura, Stok2);
        }

        int Belge(string tur, string no, DateTime tarih, int cariID, string gc, params (int stok, decimal miktar, decimal fiyat)[] satirlar)
        {
            int id = Ekle("Fatura", "FaturaID", "FaturaTuru, FaturaNo, FaturaTarihi, CariID, CariIsim, AK, Aciklama1, Silindi",
                tur, no, tarih, cariID, cariID == Musteri ? "Müşteri A" : "Tedarikçi B", gc == "C" ? "K" : "A", "Genel not", false);
            int sira = 1;
            foreach (var s in satirlar)
                Ekle("StokHareketleri", "StokHareketleriID",
                    "UstID, Sira, Tip, GC, StokID, StokIsim, IslemTarihi, BelgeNo, Miktar, TemelMiktar, Birim, Fiyat, KdvsizIndirimliBirimFiyat, Kdv, KdvDahil, Tutar, KdvTutari, KdvliTutar, Aciklama, Islenmis, Silindi",
                    id, sira++, tur, gc, s.stok, s.stok == Stok1 ? "Kalem" : "Defter", tarih, no, s.miktar, s.miktar, "AD", s.fiyat, s.fiyat, 20m, "Hariç",
                    s.miktar * s.fiyat, s.miktar * s.fiyat * 0.2m, s.miktar * s.fiyat * 1.2m, "Satır " + no, true, false);
            return id;
        }

        public void Calistir(string sql, params object[] degerler)
        {
            Sorgu.Parameters.Clear();
            Sorgu.CommandType = CommandType.Text;
            Sorgu.CommandText = sql;
            // Values bind in order to @p0, @p1 and so on.
            for (int i = 0; i < degerler.Length; i++) Sorgu.Parameters.AddWithValue("@p" + i, degerler[i]);
            Sorgu.ExecuteNonQuery();
        }

        public int Ekle(string tablo, string anahtar, string kolonlar, params object[] degerler)
        {
            // The new key is read back as the table's largest key, which holds only while rows are
            // added one at a time through this connection with growing keys.
            Calistir("INSERT INTO " + tablo + " (" + kolonlar + ") VALUES (" + string.Join(", ", degerler.Select((d, i) => "@p" + i)) + ")", degerler);
            Sorgu.Parameters.Clear();
            Sorgu.CommandText = "SELECT MAX(" + anahtar + ") FROM " + tablo;
            return Convert.ToInt32(Sorgu.ExecuteScalar());
        }

        /// <summary>
        /// The connection is shared by every test of the class and closes only here.
        /// </summary>
        public void Dispose() { Baglanti.Dispose(); }
    }

    [Collection("SqlServer")]
    public class FaturaTests : IClassFixture<FaturaVerisi>
    {
        readonly FaturaVerisi v;
        public FaturaTests(FaturaVerisi veri) { v = veri; }

        static T Alan<T>(object nesne, string ad) =>
            (T)nesne.GetType().GetField(ad, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(nesne);

        static void Cagir(object nesne, string metot) =>
            nesne.GetType().GetMethod(metot, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(nesne, new object[] { null, EventArgs.Empty });

        /// <summary>
        /// Runs the action on the first shown form of type T while the invoice form shows it modally.
        /// </summary>
        static void Acilinca<T>(Action<T> islem) where T : Form
        {
            EventHandler bosta = null;
            bosta = (s, e) =>
            {
                // Only a visible form counts, so the action waits until the modal form is actually
                // shown.
                T f = Application.OpenForms.OfType<T>().FirstOrDefault(x => x.Visible);
                if (f == null) return;
                // The handler unhooks itself before acting, so it runs once even if the action
                // pumps messages and Idle fires again.
                Application.Idle -= bosta;
                islem(f);
            };
            // Must be hooked before the call that opens the modal form, since that call does not
            // return until the form is closed.
            Application.Idle += bosta;
        }

        FrmFatura FaturaAc(int faturaID)
        {
            FrmFatura frm = new FrmFatura(FatIslem.SatisFaturasi, v.Sorgu, v.Baglanti, v.Sirket, v.Yetki);
            frm.Show();
            frm.FaturaGetir(faturaID);
            return frm;
        }

        static DataTable KarZarar(FaturaVerisi v, string yontem)
        {
            using (FrmKarZarar frm = new FrmKarZarar(v.Sorgu, v.Baglanti, v.Yetki, v.Sirket, "SF002", "2026-12-01") { islem = FatIslem.SatisFaturasi })
            {
                Alan<DevExpress.XtraEditors.ComboBoxEdit>(frm, "txtHesaplamaTuru").EditValue = yontem;
                frm.KarZarar(yontem);
                return (DataTable)Alan<DevExpress.XtraGrid.GridControl>(frm, "grKarZarar").DataSource;
            }
        }

        [Fact]
        public void KarZarar_SonAlisIleSatirlarinMaliyetiVeKari()
        {
            DataTable dt = KarZarar(v, "Son Alış");
            DataRow kalem = dt.Select("StokID = " + v.Stok1).Single();
            Assert.Equal(3m, Convert.ToDecimal(kalem["SatisMiktari"]));
            // Last purchase of Kalem is 14 (AF002), so the cost is 3 x 14 = 42; the sale is 3 x 25
            // = 75, the profit 33.
            Assert.Equal(42m, Convert.ToDecimal(kalem["AlisTutari"]));
            Assert.Equal(33m, Convert.ToDecimal(kalem["Kar"]));
            // The percentage is profit over cost: 33 / 42 = 78.57, formatted with the current
            // culture.
            Assert.Equal((78.57m).ToString("N2") + " %", kalem["Yuzde"]);
        }

        [Theory]
        [InlineData("Aylık Ağırlıklı Ortalama", 12, 21)]
        [InlineData("Alış Fiyat 1", 9, 18)]
        [InlineData("Son Alış", 14, 22)]
        [InlineData("İlk Alış", 10, 20)]
        [InlineData("FIFO", 10, 20)]
        public void KarZarar_HerYontemKendiBirimMaliyetiniSecer(string yontem, int kalem, int defter)
        {
            DataTable dt = KarZarar(v, yontem);
            Assert.Equal(kalem * 3m, Convert.ToDecimal(dt.Select("StokID = " + v.Stok1).Single()["AlisTutari"]));
            Assert.Equal(defter * 2m, Convert.ToDecimal(dt.Select("StokID = " + v.Stok2).Single()["AlisTutari"]));
        }

        [Fact]
        public void KarZarar_YontemDegisinceGrupToplamlariYenidenKurulur()
        {
            using (FrmKarZarar frm = new FrmKarZarar(v.Sorgu, v.Baglanti, v.Yetki, v.Sirket, "SF002", "2026-12-01") { islem = FatIslem.SatisFaturasi })
            {
                frm.KarZarar("Son Alış");
                // Running a second method must replace the group summaries, not add to them,
                // leaving exactly three.
                frm.KarZarar("FIFO");
                Assert.Equal(new[] { "AlisTutari", "SatisTutari", "Kar" }, Alan<GridView>(frm, "gvKarZarar").GroupSummary.Select(s => s.FieldName));
            }
        }

        [Fact]
        public void SonFiyatlar_SonAlisFiyatiFaturaSatirinaYazilirVeSatirHesaplanir()
        {
            using (FrmFatura fatura = FaturaAc(v.Fatura))
            {
                // The last-prices dialog works on the focused line, here Kalem.
                fatura.gvKalemler.FocusedRowHandle = 0;
                int[] satirSayilari = null;
                Acilinca<FrmSonFiyatlar>(f =>
                {
                    satirSayilari = new[] { "grFiyatlar", "grFiyatlar2", "grAmbar", "grAlinanSiparis", "grVerilenSiparis" }
                        .Select(g => ((DataTable)Alan<DevExpress.XtraGrid.GridControl>(f, g).DataSource).Rows.Count).ToArray();
                    // Writes the last purchase price 14 into the line: 3 x 14 = 42, VAT 8.4.
                    Cagir(f, "btnSonAlis_Click");
                });
                Cagir(fatura, "btnSonFiyatlar_Click");

                // Purchases AF001, AF002 and sales SF001, SF002; orders MO001 and SO001; warehouse
                // AG001 and AC001; one pending order each way.
                Assert.Equal(new[] { 4, 2, 2, 1, 1 }, satirSayilari);
                DataRow satir = fatura.dtKalemler.Tables[0].Rows[0];
                Assert.Equal(14m, Convert.ToDecimal(satir["Fiyat"]));
                Assert.Equal(42m, Convert.ToDecimal(satir["Tutar"]));
                Assert.Equal(8.4m, Convert.ToDecimal(satir["KdvTutari"]));
            }
        }

        [Fact]
        public void SatirHesapla_KdvDahilFiyattaKdvFiyatinIcindenAyrilir()
        {
            using (FrmFatura fatura = FaturaAc(v.Fatura))
            {
                fatura.gvKalemler.FocusedRowHandle = 1;
                // The line is VAT-inclusive: 2 x 36 = 72 gross, net 72 / 1.2 = 60, VAT 12.
                fatura.gvKalemler.SetRowCellValue(1, fatura.colFiyat, 36m);
                DataRow satir = fatura.dtKalemler.Tables[0].Rows[1];
                Assert.Equal(60m, Convert.ToDecimal(satir["Tutar"]));
                Assert.Equal(12m, Convert.ToDecimal(satir["KdvTutari"]));
                Assert.Equal(72m, Convert.ToDecimal(satir["KdvliTutar"]));
            }
        }

        [Fact]
        public void FaturaGetir_ToplamlarIndirimliSatirlardanAltIskontoDusulerekHesaplanir()
        {
            // 2 x 12.50 with a 10 % line discount and 10 x 0.40, VAT 20 % excluded, a bottom discount of 2,
            // stored as the conversion stores them; a stock of its own keeps the other cases' data apart.
            int stok = v.Ekle("Stoklar", "StokID", "StokKod, StokIsim, Hizmet, Silindi", "STK3", "Silgi", false, false);
            int id = v.Ekle("Fatura", "FaturaID", "FaturaTuru, FaturaNo, FaturaTarihi, CariID, CariIsim, AK, AltIskonto, Silindi",
                "SF", "SF003", new DateTime(2026, 12, 5), v.Musteri, "Müşteri A", "K", 2m, false);
            const string kolonlar = "UstID, Sira, Tip, GC, StokID, StokIsim, Miktar, Birim, Fiyat, Kdv, KdvDahil, Iskonto1, IskontoTutar1, Tutar, IndirimliTutar, KdvTutari, Islenmis, Silindi";
            v.Ekle("StokHareketleri", "StokHareketleriID", kolonlar, id, 1, "SF", "C", stok, "Silgi", 2m, "AD", 12.5m, 20m, "Hariç", 10m, 2.5m, 25m, 22.5m, 4.5m, false, false);
            v.Ekle("StokHareketleri", "StokHareketleriID", kolonlar, id, 2, "SF", "C", stok, "Silgi", 10m, "AD", 0.4m, 20m, "Hariç", 0m, 0m, 4m, 4m, 0.8m, false, false);
            using (FrmFatura fatura = FaturaAc(id))
            {
                Func<decimal[]> toplamlar = () => new[] { "txtAraToplam", "txtKdvTutari", "txtGenelToplam" }.Select(t => Convert.ToDecimal(Alan<Control>(fatura, t).Text)).ToArray();
                Assert.Equal(new[] { 24.5m, 4.9m, 29.4m }, toplamlar());

                // A new price keeps the line's 10 % discount: 2 x 15 less 3, VAT 5.40; the totals follow.
                fatura.gvKalemler.FocusedRowHandle = 0;
                fatura.gvKalemler.SetRowCellValue(0, fatura.colFiyat, 15m);
                Assert.Equal(5.4m, Convert.ToDecimal(fatura.dtKalemler.Tables[0].Rows[0]["KdvTutari"]));
                Assert.Equal(new[] { 29m, 5.8m, 34.8m }, toplamlar());
            }
        }

        [Fact]
        public void EtiketYazdir_AtlananSatirlarOnceSonraHerBirimIcinBirEtiket()
        {
            using (FrmFatura fatura = FaturaAc(v.Fatura))
            using (FrmEtiketYazdir frm = new FrmEtiketYazdir(v.Sorgu, v.Baglanti, v.Sirket, v.Yetki, fatura))
            {
                frm.Show();
                // Two skipped label positions become two leading rows with StokID -1; the selected
                // line of 3 units then yields three labels.
                Alan<DevExpress.XtraEditors.SpinEdit>(frm, "txtSatirAtla").EditValue = 2m;
                Alan<GridView>(frm, "gvEtiketYazdir").SelectRow(0);
                Cagir(frm, "btnOnizleme_Click");

                v.Sorgu.Parameters.Clear();
                v.Sorgu.CommandType = CommandType.Text;
                v.Sorgu.CommandText = "SELECT StokID, UstID, Genelaciklama, SatirAciklama FROM StokBarkodYazdir ORDER BY ID";
                DataTable dt = new DataTable();
                new SqlDataAdapter(v.Sorgu).Fill(dt);
                Assert.Equal(new[] { -1, -1, v.Stok1, v.Stok1, v.Stok1 }, dt.Rows.Cast<DataRow>().Select(r => Convert.ToInt32(r["StokID"])));
                Assert.All(dt.Rows.Cast<DataRow>().Skip(2), r => Assert.Equal(v.Fatura, Convert.ToInt32(r["UstID"])));
                // The general note comes from the invoice's Aciklama1.
                Assert.Equal("Genel not", dt.Rows[2]["Genelaciklama"]);

                Form onizleme = Application.OpenForms["FrmOnizleme"];
                Assert.NotNull(onizleme);
                onizleme.Close();

                // A failed insert is rolled back and no empty label batch is shown.
                Alan<DevExpress.XtraEditors.SpinEdit>(frm, "txtSatirAtla").EditValue = "x";
                Cagir(frm, "btnOnizleme_Click");
                Assert.Null(Application.OpenForms["FrmOnizleme"]);
            }
        }

        [Fact]
        public void GridAyari_KarZararKolonDuzeniKullaniciyaGoreSaklanir()
        {
            using (FrmKarZarar frm = new FrmKarZarar(v.Sorgu, v.Baglanti, v.Yetki, v.Sirket, "SF002", "2026-12-01") { islem = FatIslem.SatisFaturasi })
            {
                frm.Show();
                // The column width is saved for this user when the form closes and restored on the
                // next open.
                Alan<GridView>(frm, "gvKarZarar").Columns["Kar"].Width = 234;
                frm.Close();
            }
            using (FrmKarZarar frm = new FrmKarZarar(v.Sorgu, v.Baglanti, v.Yetki, v.Sirket, "SF002", "2026-12-01") { islem = FatIslem.SatisFaturasi })
            {
                frm.Show();
                Assert.Equal(234, Alan<GridView>(frm, "gvKarZarar").Columns["Kar"].Width);
            }
        }
    }
}
