/*
 * Tests the invoice list form against a small seeded database: ListeVerisi inserts the data once
 * for the class, and its open connection, shared command, company info and permissions are handed
 * to every form the tests open. Each test opens the form in a list mode and sets filter controls,
 * most of which it reaches by field name through reflection. It then clicks refresh through
 * Belgeler and compares the sorted document numbers left in the grid. Because the data is built
 * once and never changed, every test can rely on the same fixed set of customers, groups and
 * documents.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.Utils.Menu;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using IDUtils;
using IDUtils.Fatura;
using IDUtils.Genel;
using Xunit;

namespace DrameRex.Tests
{
    /// <summary>
    /// A company with three customers in groups, a sales waybill turned into the sales invoice
    /// F001, two more sales invoices (F003 cancelled), a purchase invoice, a purchase waybill, an
    /// order and an expense slip.
    /// </summary>
    public sealed class ListeVerisi : IDisposable
    {
        /// <summary>
        /// Opened once for the fixture's lifetime and shared by all tests and the forms they open;
        /// Dispose closes it.
        /// </summary>
        public SqlConnection Baglanti;
        /// <summary>
        /// The one command reused by Ekle and passed into every form, so each use must reset its
        /// text and parameters first.
        /// </summary>
        public SqlCommand Sorgu;
        public SirketBilgileri Sirket = new SirketBilgileri { SirketKodu = "001", SirketIsmi = "TLISTE", SubeID = 1, KullaniciID = 1, KullaniciAdi = "ADMIN" };
        public Yetki Yetki;
        /// <summary>
        /// Kept so each test constructor can copy it into IDDAL.FlapModel for the forms' own data
        /// access.
        /// </summary>
        public string BaglantiCumlesi;
        /// <summary>
        /// FaturaID of the invoice made from waybill I001; its line carries the waybill line's ID
        /// as BaglantiID.
        /// </summary>
        public int F001;

        public ListeVerisi(SqlServerFixture sunucu)
        {
            // Setup must run before the connection is opened, because the connection string names
            // the TLISTE database it prepares.
            sunucu.Setup("TLISTE");
            Baglanti = new SqlConnection(sunucu.ConnectionString("TLISTE"));
            Baglanti.Open();
            Sorgu = new SqlCommand { Connection = Baglanti };
            // Built only after the command has an open connection, since the command is passed
            // into it.
            Yetki = new Yetki(Sorgu, 1);
            BaglantiCumlesi = sunucu.ConnectionString("TLISTE");

            // Group rows get explicit IDs 1 to 3 so the customer rows can point at them: Alfa sits
            // only in group 1, Beta in groups 2 and 3, and Gama in none. The OR test in
            // Yenile_GrupSuzgecleriVeyaIleBirlesir depends on this layout.
            Ekle("GrupKodlari", "GrupKodID", "GrupKodID, Tur, GrupKod, GrupIsim", 1, "Cari1", "TOP", "Toptan");
            Ekle("GrupKodlari", "GrupKodID", "GrupKodID, Tur, GrupKod, GrupIsim", 2, "Cari1", "PER", "Perakende");
            Ekle("GrupKodlari", "GrupKodID", "GrupKodID, Tur, GrupKod, GrupIsim", 3, "Cari2", "IST", "İstanbul");
            int alfa = Ekle("Cariler", "CariID", "CariKod, CariIsim, GrupKodu1ID", "100", "Alfa Ltd", 1);
            int beta = Ekle("Cariler", "CariID", "CariKod, CariIsim, GrupKodu1ID, GrupKodu2ID", "200", "Beta AŞ", 2, 3);
            int gama = Ekle("Cariler", "CariID", "CariKod, CariIsim", "300", "Gama Ticaret");
            int kalem = Ekle("Stoklar", "StokID", "StokKod, StokIsim", "STK1", "Kalem");
            int defter = Ekle("Stoklar", "StokID", "StokKod, StokIsim", "STK2", "Defter");

            // The waybill line's ID is stored as BaglantiID on F001's line. That link is what lets
            // the popup menu in DonusturulmusBelge_MenudenFaturasiAcilir offer to open F001.
            int irsaliye = Belge("SI", "I", "I001", new DateTime(2026, 1, 5), alfa, false);
            int irsaliyeSatiri = Satir(irsaliye, "SI", kalem, "Kalem", 10m, null);
            F001 = Belge("SF", "F", "F001", new DateTime(2026, 1, 10), alfa, false);
            Satir(F001, "SF", kalem, "Kalem", 10m, irsaliyeSatiri);
            // F002 has two lines with quantities 5 and 20, which the detail test adds up to 25.
            int f002 = Belge("SF", "F", "F002", new DateTime(2026, 2, 10), beta, false);
            Satir(f002, "SF", kalem, "Kalem", 5m, null);
            Satir(f002, "SF", defter, "Defter", 20m, null);
            // F003 is the only cancelled document, and it has no lines.
            Belge("SF", "F", "F003", new DateTime(2026, 2, 20), alfa, true);
            // The remaining documents have no lines and differ only in type, kind, customer and
            // date, which is what the mode filters work on.
            Belge("AF", "F", "A001", new DateTime(2026, 2, 15), gama, false);
            Belge("AI", "I", "I002", new DateTime(2026, 2, 1), gama, false);
            Belge("MO", "S", "S001", new DateTime(2026, 3, 1), beta, false);
            Belge("MF", "M", "M001", new DateTime(2026, 3, 5), gama, false);
        }

        /// <summary>
        /// Every header gets the same time, the AK value "A" and totals of 100, 20 and 120. Only
        /// type, kind, number, date, customer and the cancel flag vary. The new FaturaID comes back
        /// through Ekle.
        /// </summary>
        int Belge(string tur, string tip, string no, DateTime tarih, int cariID, bool iptal) =>
            Ekle("Fatura", "FaturaID", "FaturaTuru, FaturaTipi, FaturaNo, FaturaTarihi, FaturaSaati, AK, CariID, AraToplam, HesaplananKdv, GenelToplam, FaturasiIptal",
                tur, tip, no, tarih, "10:00", "A", cariID, 100m, 20m, 120m, iptal);

        /// <summary>
        /// Price and VAT rate are fixed at 10 and 20, so the discounted amount is quantity × 10 and
        /// the VAT amount is quantity × 2; quantity 5 gives 50 and 10. A null link is turned into
        /// DBNull.Value, because AddWithValue with a plain null would send no value for the
        /// parameter.
        /// </summary>
        int Satir(int ustID, string tip, int stokID, string stokIsim, decimal miktar, int? baglantiID) =>
            Ekle("StokHareketleri", "StokHareketleriID", "UstID, Tip, StokID, StokIsim, TemelMiktar, Fiyat, Kdv, KdvDahil, IndirimliTutar, KdvTutari, BaglantiID",
                ustID, tip, stokID, stokIsim, miktar, 10m, 20m, "Hariç", miktar * 10m, miktar * 2m, (object)baglantiID ?? DBNull.Value);

        int Ekle(string tablo, string anahtar, string kolonlar, params object[] degerler)
        {
            // Cleared first because the same command is also used by the forms.
            Sorgu.Parameters.Clear();
            Sorgu.CommandType = CommandType.Text;
            Sorgu.CommandText = "INSERT INTO " + tablo + " (" + kolonlar + ") VALUES (" + string.Join(", ", degerler.Select((d, i) => "@p" + i)) + ")";
            for (int i = 0; i < degerler.Length; i++) Sorgu.Parameters.AddWithValue("@p" + i, degerler[i]);
            Sorgu.ExecuteNonQuery();
            // Cleared again so the MAX query runs without the insert's parameters.
            Sorgu.Parameters.Clear();
            Sorgu.CommandText = "SELECT MAX(" + anahtar + ") FROM " + tablo;
            return Convert.ToInt32(Sorgu.ExecuteScalar());
        }

        public void Dispose() { Baglanti.Dispose(); }
    }

    /// <summary>
    /// Placed in xUnit's "SqlServer" collection, so these tests share its SqlServerFixture and do
    /// not run in parallel with the other classes in that collection.
    /// </summary>
    [Collection("SqlServer")]
    public class ListeTests : IClassFixture<ListeVerisi>
    {
        readonly ListeVerisi v;
        /// <summary>
        /// FlapModel's connection string is static, so it is set again in every test constructor
        /// before any form is opened.
        /// </summary>
        public ListeTests(ListeVerisi veri) { v = veri; IDDAL.FlapModel.BaglantiCumlesi = veri.BaglantiCumlesi; }

        /// <summary>
        /// Looks the field up on FrmFaturaListesi, public or private. A misspelt name returns no
        /// field and then fails with a null reference on GetValue.
        /// </summary>
        static T Alan<T>(object nesne, string ad) =>
            (T)typeof(FrmFaturaListesi).GetField(ad, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(nesne);

        /// <summary>
        /// Only private or protected instance methods are found. An exception thrown by the method
        /// reaches the test wrapped in TargetInvocationException.
        /// </summary>
        static object Cagir(object nesne, string metot, params object[] arg) =>
            nesne.GetType().GetMethod(metot, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(nesne, arg);

        /// <summary>
        /// Opens the list in a mode as the main menu does, without the automatic first listing.
        /// </summary>
        FrmFaturaListesi Ac(FatIslem mod)
        {
            // The mode is set in the initializer, so it is already in place when Show runs the
            // form's load handling.
            FrmFaturaListesi frm = new FrmFaturaListesi(v.Sorgu, v.Baglanti, v.Sirket, v.Yetki) { fatTru = mod };
            frm.Show();
            return frm;
        }

        static List<string> Belgeler(FrmFaturaListesi frm)
        {
            // Clicking refresh rebuilds the query from the current filter controls. Sorting the
            // numbers makes the comparison independent of grid order.
            frm.btnYenile.PerformClick();
            GridView gv = Alan<GridView>(frm, "gvFaturalar");
            return Enumerable.Range(0, gv.RowCount).Select(i => Convert.ToString(gv.GetRowCellValue(i, "FaturaNo"))).OrderBy(n => n).ToList();
        }

        static void Isaretle(CheckedComboBoxEdit cmb, params object[] degerler)
        {
            // An item is checked only if its Value equals one of the given values, so a boxed int
            // 1 matches an item whose value is int 1. Passing no values unchecks every item.
            foreach (CheckedListBoxItem item in cmb.Properties.Items)
                item.CheckState = degerler.Contains(item.Value) ? CheckState.Checked : CheckState.Unchecked;
        }

        [Fact]
        public void FaturaRaporu_CariKodAraligiVeTarihleSuzer()
        {
            using (FrmFaturaListesi frm = Ac(FatIslem.FAT))
            {
                // In FAT mode the list shows purchase and sales invoices. It excludes waybills,
                // the order, the expense slip and, by default, the cancelled F003.
                Assert.Equal("Fatura Raporu", frm.Text);
                Assert.Equal(new[] { "A001", "F001", "F002" }, Belgeler(frm));

                // The code range 100 to 250 keeps Alfa (100) and Beta (200) and drops Gama (300),
                // so A001 goes.
                frm.txtCariKod.Text = "100";
                Alan<ButtonEdit>(frm, "txtCariKod2").Text = "250";
                Assert.Equal(new[] { "F001", "F002" }, Belgeler(frm));

                // The lower date bound falls between F001 and F002, leaving only F002.
                Alan<YKTarih>(frm, "txtTarih1").DateTime = new DateTime(2026, 2, 1);
                Assert.Equal(new[] { "F002" }, Belgeler(frm));

                // A box edited after listing leaves the listed query as it is until the next listing.
                Alan<ButtonEdit>(frm, "txtCariKod2").Text = "150";
                // The grid's server-mode source still yields one row, F002. This is despite the
                // upper code 150, which on a new listing would drop Beta.
                Assert.Single(((DevExpress.Data.Linq.EntityServerModeSource)Alan<DevExpress.XtraGrid.GridControl>(frm, "grFaturalar").DataSource).QueryableSource.Cast<object>());

                // The number filter now meets the date bound that already excludes F001, and the
                // 100 to 150 code range, so nothing is left.
                Alan<TextEdit>(frm, "txtBelgeNo").Text = "F001";
                Assert.Empty(Belgeler(frm));
            }
        }

        [Fact]
        public void FaturaDetay_OdaktakiFaturaninSatirlariVeToplami()
        {
            using (FrmFaturaListesi frm = Ac(FatIslem.FAT))
            {
                // Narrowing the list to F002 makes it the only and focused row, so the detail grid
                // shows its lines.
                Alan<TextEdit>(frm, "txtBelgeNo").Text = "F002";
                Belgeler(frm);

                GridView detay = Alan<GridView>(frm, "gvFaturaDetay");
                // F002's two lines are STK1 with 5 and STK2 with 20, giving 25 in total.
                Assert.Equal(2, detay.RowCount);
                Assert.Equal(new[] { "STK1", "STK2" }, Enumerable.Range(0, 2).Select(i => Convert.ToString(detay.GetRowCellValue(i, "StokKod"))).OrderBy(k => k));
                Assert.Equal(25m, Enumerable.Range(0, 2).Sum(i => Convert.ToDecimal(detay.GetRowCellValue(i, "Miktar"))));
                Assert.Equal(DevExpress.Data.SummaryItemType.Sum, detay.Columns["Miktar"].SummaryItem.SummaryType);
            }
        }

        [Fact]
        public void DonusturulmusBelge_MenudenFaturasiAcilir()
        {
            // Closes any invoice form left open under this name, so the lookup by name further
            // down finds the one this test opens.
            foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Name == "SatisFaturasi").ToList()) f.Close();
            using (FrmFaturaListesi frm = Ac(FatIslem.IRS))
            {
                Alan<TextEdit>(frm, "txtBelgeNo").Text = "I001";
                Assert.Equal(new[] { "I001" }, Belgeler(frm));

                GridView gv = Alan<GridView>(frm, "gvFaturalar");
                // The view's non-public RaisePopupMenu is called with a hit info built through its
                // non-public constructor, which yields the menu the form fills for a row. The form
                // offers exactly one item, naming F001, whose line is linked to I001's line.
                object hit = Activator.CreateInstance(typeof(GridHitInfo), BindingFlags.Instance | BindingFlags.NonPublic, null, new object[] { 0, null, true }, null);
                DXPopupMenu menu = (DXPopupMenu)typeof(GridView).GetMethod("RaisePopupMenu", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(gv, new[] { hit });
                DXMenuItem item = Assert.Single(menu.Items);
                Assert.Equal("F001 Belge Numaralı Kaydı Aç", item.Caption);

                // OnItemClick runs the item's handler, which opens the sales invoice form with
                // F001 loaded.
                typeof(DXPopupMenu).GetMethod("OnItemClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(menu, new object[] { item });
                FrmFatura fatura = (FrmFatura)Application.OpenForms["SatisFaturasi"];
                Assert.Equal("F001", ((TextEdit)typeof(FrmFatura).GetField("txtFaturaNo", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(fatura)).Text);
                // Closed here so it does not stay among the open forms.
                fatura.Close();
            }
        }

        [Fact]
        public void Yenile_TurSecilmeyinceModunVarsayilanCifti()
        {
            using (FrmFaturaListesi frm = Ac(FatIslem.StokFisi_P))
            {
                // With no type ticked, StokFisi_P lists the same pair as FAT and StokCikisi lists
                // the two waybills.
                Isaretle(Alan<CheckedComboBoxEdit>(frm, "txtTur"));
                Assert.Equal(new[] { "A001", "F001", "F002" }, Belgeler(frm));
            }
            using (FrmFaturaListesi frm = Ac(FatIslem.StokCikisi))
            {
                Isaretle(Alan<CheckedComboBoxEdit>(frm, "txtTur"));
                Assert.Equal(new[] { "I001", "I002" }, Belgeler(frm));
            }
        }

        [Fact]
        public void Yenile_IptalSuzgeci()
        {
            using (FrmFaturaListesi frm = Ac(FatIslem.satis))
            {
                CheckedComboBoxEdit iptal = Alan<CheckedComboBoxEdit>(frm, "txtIptal");
                // By default only documents that are not cancelled are listed. Ticking true lists
                // only the cancelled F003, and ticking nothing lists all three.
                Assert.Equal(new[] { "F001", "F002" }, Belgeler(frm));
                Isaretle(iptal, true);
                Assert.Equal(new[] { "F003" }, Belgeler(frm));
                Isaretle(iptal);
                Assert.Equal(new[] { "F001", "F002", "F003" }, Belgeler(frm));
            }
        }

        [Fact]
        public void Yenile_GrupSuzgecleriVeyaIleBirlesir()
        {
            using (FrmFaturaListesi frm = Ac(FatIslem.FAT))
            {
                CheckedComboBoxEdit grup1 = Alan<CheckedComboBoxEdit>(frm, "txtGrupKodu1"), grup2 = Alan<CheckedComboBoxEdit>(frm, "txtGrupKodu2");
                // The group boxes are filled only by their popup handler, so it is called
                // directly, as opening the dropdown would. The first box is expected to hold value
                // 2 before 1.
                Cagir(frm, "DynamicLoadGroupCode_QueryPopUp", grup1, new System.ComponentModel.CancelEventArgs());
                Cagir(frm, "DynamicLoadGroupCode_QueryPopUp", grup2, new System.ComponentModel.CancelEventArgs());
                Assert.Equal(new object[] { 2, 1 }, grup1.Properties.Items.Cast<CheckedListBoxItem>().Select(i => i.Value));

                // Group 1 is Alfa alone, so only F001 remains; F003 is cancelled and A001 belongs
                // to Gama. Adding group 3 brings in Beta's F002, which shows the two filters are
                // joined with OR. Beta is not in group 1, so AND would give nothing.
                Isaretle(grup1, 1);
                Assert.Equal(new[] { "F001" }, Belgeler(frm));
                Isaretle(grup2, 3);
                Assert.Equal(new[] { "F001", "F002" }, Belgeler(frm));
                Isaretle(grup1);
                Assert.Equal(new[] { "F002" }, Belgeler(frm));
            }
        }
    }
}
