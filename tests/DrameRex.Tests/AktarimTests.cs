/*
 * Tests copying filtered invoices from one company database to another through the invoice list
 * form, against databases the SqlServerFixture sets up. Kaynak seeds the source database and Liste
 * opens FrmFaturaListesi on that connection. The transfer button handler is then called through
 * Calistir, while IslemDiyaloglar catches the dialogs: its Ozel callback fills in the transfer
 * dialog, and Mesajlar holds the messages shown. After the form closes, the tests check the target
 * database with Oku queries, or check that an unreachable server stops the transfer before any
 * dialog opens.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Windows.Forms;
using FLPSubeAktarim;
using IDUtils.Fatura;
using IDUtils.Genel;
using Xunit;
using static DrameRex.Tests.IslemTopluFaturaTests;

namespace DrameRex.Tests
{
    /// <summary>
    /// Transfer of the listed invoices to another company's database (FrmFaturaListesi
    /// btnFaturaAktar_ItemClick and FaturaAktarim), through the dialog of FLPSubeAktarim.
    /// </summary>
    [Collection("SqlServer")]
    public class AktarimTests
    {
        readonly SqlServerFixture sunucu;
        public AktarimTests(SqlServerFixture sunucu) { this.sunucu = sunucu; }

        /// <summary>
        /// The source company: customers C001 and C002, stock S001 (with a unit and a price) and
        /// S002, depot D01, cash box K01, and three sales invoices: SF1 of C001, paid in cash with
        /// its VAT row (AK 'K'), SF2 of C001 still open, SF3 of C002.
        /// </summary>
        SqlConnection Kaynak(string ad)
        {
            // The literal IDs below (StokID 1, DepoID 1, CariID 1 or 2, UstID 1 to 3) assume the
            // rows inserted here get identity values 1, 2, ... in insert order.
            sunucu.Setup(ad);
            SqlConnection b = new SqlConnection(sunucu.ConnectionString(ad));
            b.Open();
            Yaz(b, "INSERT INTO Cariler (CariKod, CariIsim, Il) VALUES ('C001', N'Müşteri Bir', N'İzmir')");
            Yaz(b, "INSERT INTO Cariler (CariKod, CariIsim) VALUES ('C002', N'Müşteri İki')");
            Yaz(b, "INSERT INTO Depolar (DepoKod, DepoIsim, Aktif) VALUES ('D01', 'Merkez', 1)");
            Yaz(b, "INSERT INTO Stoklar (StokKod, StokIsim, OlcuBirimi, KdvSatis, DepoID) VALUES ('S001', 'Kalem', 'ADET', 20, 1)");
            Yaz(b, "INSERT INTO Stoklar (StokKod, StokIsim, OlcuBirimi, KdvSatis, DepoID) VALUES ('S002', 'Defter', 'ADET', 20, 1)");
            Yaz(b, "INSERT INTO StokBirim (StokID, BirimKodu, Pay, Payda) VALUES (1, 'KOLI', 12, 1)");
            Yaz(b, "INSERT INTO StokFiyatlar (StokID, Sira, Tip, DovizKod, Fiyat, BirimKodu) VALUES (1, 1, 'S', 'TL', 10, 'ADET')");
            Yaz(b, "INSERT INTO Kasalar (KasaKod, KasaIsim, Aktif) VALUES ('K01', 'Merkez Kasa', 1)");
            // Indexed by i - 1, so SF1 is for customer 1 and paid (AK 'K'), SF2 is for customer 1
            // and open, and SF3 is for customer 2 and open.
            string[] cari = { "1", "1", "2" }, ak = { "K", "A", "A" };
            for (int i = 1; i <= 3; i++)
            {
                // Every invoice has the same totals: 2 units at price 10 give a subtotal of 20,
                // plus 20% VAT of 4, so 24 in all.
                Yaz(b, $"INSERT INTO Fatura (SubeID, FaturaTuru, FaturaTipi, FaturaNo, AK, CariID, CariIsim, FaturaTarihi, FaturaSaati, AraToplam, HesaplananKdv, GenelToplam, CariHareketineIslensin, StokHareketineIslensin, Silindi) VALUES (1, 'SF', 'F', 'SF{i}', '{ak[i - 1]}', {cari[i - 1]}, 'Cari', '2026-12-01', '10:00', 20, 4, 24, 1, 1, 0)");
                // The SF2 line uses StokID 2 (S002) and the others use S001; all of them sit in
                // depot 1.
                Yaz(b, $"INSERT INTO StokHareketleri (UstID, Sira, SubeID, Tip, GC, StokID, StokIsim, DepoID, BelgeNo, Miktar, Birim, TemelMiktar, TemelBirim, Fiyat, Tutar, Kdv, KdvTutari, KdvDahil, Islenmis, Silindi) VALUES ({i}, 1, 1, 'SF', 'C', {(i == 2 ? 2 : 1)}, 'Kalem', 1, 'SF{i}', 2, 'ADET', 2, 'ADET', 10, 20, 20, 4, N'Hariç', 1, 0)");
                // Each invoice gets a customer debit of 24, matching its grand total.
                Yaz(b, $"INSERT INTO CariHareketleri (UstID, CariID, SubeID, Tarih, FisNo, HareketTipi, BA, Borc, Alacak, Tip, Baglanti, Silindi) VALUES ({i}, {cari[i - 1]}, 1, '2026-12-01', 'SF{i}', N'Satış Faturası', 'B', 24, 0, 'SF', 'Fatura', 0)");
            }
            // Only SF1 gets a payment row, a cash row and a VAT row; the test adds the same kind
            // of rows for SF2 itself.
            Yaz(b, "INSERT INTO FaturaKapali (UstID, KodID, Kod, Isim, Tutar, Tur, Silindi) VALUES (1, 1, 'K01', 'Merkez Kasa', 24, 'Kasa', 0)");
            Yaz(b, "INSERT INTO KasaHareketleri (SubeID, KasaID, IslemTarihi, HareketTipi, BelgeNo, Tutar, UstID, Silindi) VALUES (1, 1, '2026-12-01', 'G', 'SF1', 24, 1, 0)");
            Yaz(b, "INSERT INTO FaturaKdv (UstID, Kdv, KdvTutari, Matrah) VALUES (1, 20, 4, 20)");
            return b;
        }

        FrmFaturaListesi Liste(SqlConnection baglanti, string sirketIsmi)
        {
            // The static connection string is set before the form is built, so code that reads it
            // from IDDAL.FlapModel works on the source database.
            IDDAL.FlapModel.BaglantiCumlesi = baglanti.ConnectionString;
            SqlCommand sorgu = new SqlCommand { Connection = baglanti };
            SirketBilgileri sirket = new SirketBilgileri { SirketIsmi = sirketIsmi, SirketKodu = "001", SubeID = 1, KullaniciID = 1, KullaniciAdi = "ADMIN" };
            FrmFaturaListesi liste = new FrmFaturaListesi(sorgu, baglanti, sirket, new IDUtils.Yetki(sorgu, 1)) { fatTru = FatIslem.satis, KayitlariListele = true };
            liste.Show();
            // Handles window messages left queued by showing the form before the test goes on to
            // use it.
            Application.DoEvents();
            return liste;
        }

        [Fact]
        public void TwoFilteredInvoices_RenumberedAndRedated_GoToTheSecondCompany()
        {
            // The target database starts from the fixture's setup with none of the source rows, so
            // every row checked below came from the transfer.
            sunucu.Setup("TAKTARIMHEDEF");
            using (SqlConnection kaynak = Kaynak("TAKTARIMKAYNAK"))
            using (SqlConnection hedef = new SqlConnection(sunucu.ConnectionString("TAKTARIMHEDEF")))
            using (IslemDiyaloglar diyaloglar = new IslemDiyaloglar())
            {
                hedef.Open();
                // Only SF1 is marked as an e-document; the assertion on EBelge later shows the
                // flag carried over.
                Yaz(kaynak, "UPDATE Fatura SET EBelge = 1 WHERE FaturaNo = 'SF1'");
                // SF2 is paid in cash from the same box as SF1.
                Yaz(kaynak, "UPDATE Fatura SET AK = 'K' WHERE FaturaNo = 'SF2'");
                Yaz(kaynak, "INSERT INTO FaturaKapali (UstID, KodID, Kod, Isim, Tutar, Tur, Silindi) VALUES (2, 1, 'K01', 'Merkez Kasa', 24, 'Kasa', 0)");
                Yaz(kaynak, "INSERT INTO KasaHareketleri (SubeID, KasaID, IslemTarihi, HareketTipi, BelgeNo, Tutar, UstID, Silindi) VALUES (1, 1, '2026-12-01', 'G', 'SF2', 24, 2, 0)");
                // A second line for SF2 with no DepoID. It is the line whose depot should stay
                // null in the target.
                Yaz(kaynak, "INSERT INTO StokHareketleri (UstID, Sira, SubeID, Tip, GC, StokID, StokIsim, BelgeNo, Miktar, Birim, TemelMiktar, TemelBirim, Fiyat, Tutar, Kdv, KdvTutari, KdvDahil, Islenmis, Silindi) VALUES (2, 2, 1, 'SF', 'C', 1, 'Kalem', 'SF2', 1, 'ADET', 1, 'ADET', 10, 10, 20, 2, N'Hariç', 1, 0)");
                // Returns false for any form other than the transfer dialog. For that dialog it
                // picks the target company, ticks both renumbering and redating, and presses the
                // transfer button.
                diyaloglar.Ozel = f =>
                {
                    frmFtrAktarDialog d = f as frmFtrAktarDialog;
                    if (d == null) return false;
                    d.cmbSirketler.SelectedValue = "TAKTARIMHEDEF";
                    d.ftrNoDegistirEvt.Checked = true;
                    d.ftrTarihDegistirEvt.Checked = true;
                    d.btnAktar.PerformClick();
                    return true;
                };
                FrmFaturaListesi liste = Liste(kaynak, "TAKTARIMKAYNAK");
                ((DevExpress.XtraGrid.Views.Grid.GridView)Ozel(liste, "gvFaturalar")).ActiveFilterString = "[CariKod] = 'C001'";

                Calistir(liste, "btnFaturaAktar_ItemClick");
                liste.Close();

                Assert.Equal(new[] { "Faturalar Başarı İle Aktarıldı" }, diyaloglar.Mesajlar);
                DataTable fatura = Oku(hedef, "SELECT F.FaturaID, F.FaturaNo, F.FaturaTarihi, C.CariKod, F.AK FROM Fatura F LEFT JOIN Cariler C ON C.CariID = F.CariID ORDER BY F.FaturaID");
                string yil = DateTime.Today.Year.ToString();
                // With renumbering on, the new numbers are "AKTSF", then the current year, then a
                // 9-digit counter starting at 000000001, one number per invoice in order.
                Assert.Equal(new[] { "AKTSF" + yil + "000000001", "AKTSF" + yil + "000000002" }, fatura.Rows.Cast<DataRow>().Select(r => (string)r["FaturaNo"]));
                // Redating sets every transferred invoice to today's date.
                Assert.All(fatura.Rows.Cast<DataRow>(), r => Assert.Equal(DateTime.Today, (DateTime)r["FaturaTarihi"]));
                Assert.All(fatura.Rows.Cast<DataRow>(), r => Assert.Equal("C001", (string)r["CariKod"]));
                Assert.Equal(new[] { "C001" }, Oku(hedef, "SELECT CariKod FROM Cariler").Rows.Cast<DataRow>().Select(r => (string)r["CariKod"]));
                // S002 is copied only because SF2 uses it, and S001 brings along its KOLI unit,
                // checked next.
                Assert.Equal(new[] { "S001", "S002" }, Oku(hedef, "SELECT StokKod FROM Stoklar ORDER BY StokKod").Rows.Cast<DataRow>().Select(r => (string)r["StokKod"]));
                Assert.Equal(1, Oku(hedef, "SELECT COUNT(*) FROM StokBirim B JOIN Stoklar S ON S.StokID = B.StokID WHERE S.StokKod = 'S001' AND B.BirimKodu = 'KOLI'").Rows[0][0]);
                DataTable kalem = Oku(hedef, "SELECT H.UstID, S.StokKod, H.Miktar, H.BelgeNo, D.DepoKod FROM StokHareketleri H JOIN Stoklar S ON S.StokID = H.StokID LEFT JOIN Depolar D ON D.DepoID = H.DepoID ORDER BY H.UstID, H.Sira");
                Assert.Equal(new[] { "S001", "S002", "S001" }, kalem.Rows.Cast<DataRow>().Select(r => (string)r["StokKod"]));
                // The depot the target lacked is made for the first line that needs it, found for
                // the next one, and a line without a depot stays without one.
                Assert.Equal(new object[] { "D01", "D01", DBNull.Value }, kalem.Rows.Cast<DataRow>().Select(r => r["DepoKod"]));
                Assert.Equal(1, Oku(hedef, "SELECT COUNT(*) FROM Depolar").Rows[0][0]);
                Assert.Equal(true, Oku(hedef, "SELECT EBelge FROM Fatura WHERE FaturaID = " + fatura.Rows[0]["FaturaID"]).Rows[0][0]);
                // The stock line's document number follows the invoice's new number, not SF1.
                Assert.Equal(fatura.Rows[0]["FaturaNo"], kalem.Rows[0]["BelgeNo"]);
                // One debit of 24 for each of the two transferred invoices.
                Assert.Equal(2, Oku(hedef, "SELECT COUNT(*) FROM CariHareketleri WHERE Borc = 24 AND CariID = (SELECT CariID FROM Cariler WHERE CariKod = 'C001')").Rows[0][0]);
                // The paid invoices (AK 'K') bring their payment, VAT row and cash row, each cash
                // row once, under its own payment.
                object ilkID = fatura.Rows[0]["FaturaID"];
                // SF1 had one payment row in the source, and exactly one is found under its new
                // ID.
                Assert.Single(Oku(hedef, "SELECT ID FROM FaturaKapali WHERE UstID = " + ilkID).Rows);
                DataTable kasa = Oku(hedef, "SELECT K.KasaKod, H.UstID FROM KasaHareketleri H JOIN Kasalar K ON K.KasaID = H.KasaID ORDER BY H.UstID");
                Assert.Equal(new[] { "K01", "K01" }, kasa.Rows.Cast<DataRow>().Select(r => (string)r["KasaKod"]));
                // Each cash row's UstID equals a FaturaKapali ID in the same order, so cash rows
                // hang under their payment rows, not under the invoices.
                Assert.Equal(Oku(hedef, "SELECT ID FROM FaturaKapali ORDER BY ID").Rows.Cast<DataRow>().Select(r => r[0]), kasa.Rows.Cast<DataRow>().Select(r => r["UstID"]));
                Assert.Equal(4m, Oku(hedef, "SELECT KdvTutari FROM FaturaKdv WHERE UstID = " + ilkID).Rows[0][0]);
                // Only SF1 had a VAT row, so SF2 adds none.
                Assert.Equal(1, Oku(hedef, "SELECT COUNT(*) FROM FaturaKdv").Rows[0][0]);
            }
        }

        [Fact]
        public void ServerSettingsThatDoNotConnect_AreRefused()
        {
            using (SqlConnection kaynak = Kaynak("TAKTARIMRET"))
            using (IslemDiyaloglar diyaloglar = new IslemDiyaloglar())
            {
                // Points the stored server setting at a name that cannot be reached, so connecting
                // for the transfer fails.
                Yaz(kaynak, "UPDATE KendiServerim SET ServerAdi = 'YOKBOYLEBIRSUNUCU'");
                FrmFaturaListesi liste = Liste(kaynak, "TAKTARIMRET");

                Calistir(liste, "btnFaturaAktar_ItemClick");
                liste.Close();

                // Only the connection error is shown, and no transfer dialog is left open.
                Assert.Equal(new[] { "VeriTabanı Bağlantı Hatası Ayarlar Kısmından Kendi Server Ayarlarınız Kontrol Ediniz" }, diyaloglar.Mesajlar);
                Assert.DoesNotContain(Application.OpenForms.Cast<Form>(), f => f is frmFtrAktarDialog);
            }
        }
    }
}
