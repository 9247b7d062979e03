/*
 * Drives the expense slip form the way a user would, calling its handlers by reflection and then
 * checking the rows written to Fatura, StokHareketleri, FaturaKapali, KasaHareketleri and
 * CariHareketleri. The database is set up once per run, and the seed data is inserted only if H001
 * is missing, because each test gets a new instance. A WinForms timer started in the constructor
 * closes every modal dialog with the current answer and records its text. Without it, handlers
 * that show message boxes would block. Cevapla sets that answer around one action and returns the
 * texts collected. The forms share the tests' single command, so every helper resets it before
 * running its SQL.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraGrid.Views.Grid;
using DrameRex.Masraf;
using IDUtils;
using IDUtils.Genel;
using Xunit;

namespace DrameRex.Tests
{
    /// <summary>
    /// The expense slip as the user drives it: lines picked by service, a supplier, a cash payment,
    /// then save, load, delete, multi-copy save and the refusals, checked in the database.
    /// </summary>
    [Collection("SqlServer")]
    public class MasrafFisiTests : IDisposable
    {
        /// <summary>
        /// Both the fixture database and the company name shown to the forms.
        /// </summary>
        const string SirketAdi = "TMASRAF";
        readonly SqlConnection Baglanti;
        readonly SqlCommand Sorgu;
        readonly SirketBilgileri _Sirket = new SirketBilgileri { SirketKodu = "001", SirketIsmi = SirketAdi, SubeID = 1, KullaniciID = 1, KullaniciAdi = "ADMIN" };
        /// <summary>
        /// Each form the tests open is kept here so Dispose can dispose it.
        /// </summary>
        readonly List<Form> acikFormlar = new List<Form>();
        /// <summary>
        /// A WinForms timer ticks through the UI thread's message loop, including the nested loop a
        /// modal dialog runs. So DialogKapat still fires while a handler is stuck in ShowDialog.
        /// </summary>
        readonly Timer dialogZamanlayici = new Timer { Interval = 50 };
        readonly List<string> mesajlar = new List<string>();
        /// <summary>
        /// The answer DialogKapat gives. It is OK except inside Cevapla.
        /// </summary>
        DialogResult cevap = DialogResult.OK;
        /// <summary>
        /// Static, so Setup runs once per test run even though xUnit builds a new instance for each
        /// test.
        /// </summary>
        static bool kuruldu;

        public MasrafFisiTests(SqlServerFixture sql)
        {
            if (!kuruldu) { sql.Setup(SirketAdi); kuruldu = true; }
            Baglanti = new SqlConnection(sql.ConnectionString(SirketAdi));
            Baglanti.Open();
            Sorgu = new SqlCommand { Connection = Baglanti };
            dialogZamanlayici.Tick += DialogKapat;
            dialogZamanlayici.Start();
            // Seeds two service items priced 120 and 60, a normal supplier S001, a locked supplier
            // S002 with Kilitli = 1, and one cash box for branch 1.
            if (Deger<int>("SELECT COUNT(*) FROM Stoklar WHERE StokKod = 'H001'") == 0)
            {
                Calistir("INSERT INTO Stoklar (StokKod, StokIsim, OlcuBirimi, Hizmet, KdvAlis, Silindi) VALUES ('H001', 'Kira', 'AY', 1, 20, 0)");
                Calistir("INSERT INTO Stoklar (StokKod, StokIsim, OlcuBirimi, Hizmet, KdvAlis, Silindi) VALUES ('H002', 'Temizlik', 'ADET', 1, 20, 0)");
                Calistir("INSERT INTO StokFiyatlar (StokID, Sira, Tip, Fiyat) SELECT StokID, 1, 'A', 120 FROM Stoklar WHERE StokKod = 'H001'");
                Calistir("INSERT INTO StokFiyatlar (StokID, Sira, Tip, Fiyat) SELECT StokID, 1, 'A', 60 FROM Stoklar WHERE StokKod = 'H002'");
                Calistir("INSERT INTO Cariler (CariKod, CariIsim, Il, VadeGunu, Iskonto1, Kilitli) VALUES ('S001', 'Tedarikçi A.Ş.', 'İzmir', 0, 0, 0)");
                Calistir("INSERT INTO Cariler (CariKod, CariIsim, Il, VadeGunu, Iskonto1, Kilitli) VALUES ('S002', 'Kilitli Ltd.', 'Ankara', 0, 0, 1)");
                Calistir("INSERT INTO Kasalar (SubeID, Aktif, KasaKod, KasaIsim) VALUES (1, 1, 'K01', 'Merkez Kasa')");
            }
        }

        /// <summary>
        /// The timer is stopped first so it does not tick while the forms are being disposed. The
        /// connection goes last because the forms hold the command that uses it.
        /// </summary>
        public void Dispose()
        {
            dialogZamanlayici.Dispose();
            foreach (Form f in acikFormlar) f.Dispose();
            Baglanti.Dispose();
        }

        // ---- the jobs ----

        [Fact]
        public void KaydetIkiSatirVeKasaOdemesi()
        {
            // H001 1 × 120 and H002 2 × 60 give 240 gross with 20 % VAT included. That splits into
            // 200 net and 40 VAT, and each line's Tutar is 120.
            FrmMasrafFisi frm = Ac();
            int id = IkiSatirTedarikciVeKasaIleKaydet(frm);

            Assert.True(id > 0);
            DataRow fis = Satir("SELECT FaturaTuru, FaturaTipi, FaturaNo, AK, AraToplam, OdenecekKdv, GenelToplam, CariIsim FROM Fatura WHERE FaturaID = " + id);
            Assert.Equal("MF", fis["FaturaTuru"]);
            Assert.Equal("M", fis["FaturaTipi"]);
            Assert.Equal(Alan<Control>(frm, "txtFisNo").Text, fis["FaturaNo"]);
            Assert.Equal("K", fis["AK"]);
            Assert.Equal(new[] { 200m, 40m, 240m }, new[] { fis["AraToplam"], fis["OdenecekKdv"], fis["GenelToplam"] }.Select(Convert.ToDecimal));
            Assert.Equal("Tedarikçi A.Ş.", fis["CariIsim"]);
            DataTable satirlar = Tablo("SELECT S.StokKod, SH.Miktar, SH.Tutar, SH.KdvTutari FROM StokHareketleri SH JOIN Stoklar S ON S.StokID = SH.StokID WHERE SH.UstID = " + id + " AND SH.Silindi = 0 ORDER BY SH.Sira");
            Assert.Equal(new[] { "H001:1:120", "H002:2:120" }, satirlar.Rows.Cast<DataRow>().Select(r => r["StokKod"] + ":" + Convert.ToDecimal(r["Miktar"]).ToString("0") + ":" + Convert.ToDecimal(r["Tutar"]).ToString("0")));
            // The cash payment is a FaturaKapali row. Its cash movement points at that row's ID,
            // not at the slip's FaturaID.
            DataRow odeme = Satir("SELECT ID, Tur, KodID, Tutar FROM FaturaKapali WHERE UstID = " + id + " AND Silindi = 0");
            Assert.Equal("Kasa", odeme["Tur"]);
            Assert.Equal(240m, Convert.ToDecimal(odeme["Tutar"]));
            Assert.Equal(240m, Deger<decimal>("SELECT Tutar FROM KasaHareketleri WHERE Silindi = 0 AND UstID = " + odeme["ID"]));
            // With supplier S001 set, the slip also posts the full 240 as a credit to the
            // supplier's account.
            Assert.Equal(240m, Deger<decimal>("SELECT Alacak FROM CariHareketleri WHERE Baglanti = 'MasrafFisi' AND UstID = " + id));
        }

        [Fact]
        public void KayitliFisGeriYuklenir()
        {
            // Saved through one form and reloaded in a fresh one, so nothing carries over in the
            // form's state.
            int id = IkiSatirTedarikciVeKasaIleKaydet(Ac());
            FrmMasrafFisi frm = Ac();

            frm.MasrafFisiGetir(id);

            Assert.Equal(id, Convert.ToInt32(frm.Tag));
            Assert.Equal(Deger<string>("SELECT FaturaNo FROM Fatura WHERE FaturaID = " + id), Alan<Control>(frm, "txtFisNo").Text);
            Assert.Equal(2, Alan<GridView>(frm, "gvKalemler").RowCount);
            Assert.Equal(1, Alan<GridView>(frm, "gvKapaliFatura").RowCount);
            Assert.Equal("S001", Alan<Control>(frm, "txtCariKodu").Text);
            Assert.Equal(240m, Convert.ToDecimal(Alan<Control>(frm, "txtGenelToplam").Text));
            // Nothing is left to pay, because the cash payment covers the whole total.
            Assert.Equal(0m, Convert.ToDecimal(Alan<Control>(frm, "txtKalanTutar").Text));
        }

        [Fact]
        public void OnaylananSilmeFisiVeHareketleriniSiler()
        {
            int id = IkiSatirTedarikciVeKasaIleKaydet(Ac());
            FrmMasrafFisi frm = Ac();
            frm.MasrafFisiGetir(id);

            // The delete handler asks for confirmation, and the Yes answer lets it go ahead.
            // Header, lines and payments are then marked Silindi rather than removed, and Tag
            // returns to -1.
            List<string> sorular = Cevapla(DialogResult.Yes, () => Cagir(frm, "btnFaturaSil_Click", null, EventArgs.Empty));

            Assert.Contains(sorular, s => s.Contains("silmek istediğinizden emin misiniz"));
            Assert.True(Deger<bool>("SELECT Silindi FROM Fatura WHERE FaturaID = " + id));
            Assert.Equal(0, Deger<int>("SELECT COUNT(*) FROM StokHareketleri WHERE Silindi = 0 AND UstID = " + id));
            Assert.Equal(0, Deger<int>("SELECT COUNT(*) FROM FaturaKapali WHERE Silindi = 0 AND UstID = " + id));
            Assert.Equal(-1, Convert.ToInt32(frm.Tag));
        }

        [Fact]
        public void CokluKayitDonemAdimiylaKopyalar()
        {
            FrmMasrafFisi frm = Ac();
            // A single line is saved with three copies stepped by month from a month-end date. The
            // copies are expected on the last day of each following month, with three distinct
            // numbers.
            Alan<DevExpress.XtraEditors.DateEdit>(frm, "txtTarih").DateTime = new DateTime(2026, 1, 31);
            frm.YeniSatirEkle(StokID("H001"), 1);
            Alan<DevExpress.XtraEditors.CheckEdit>(frm, "chCokluMasrafUret").Checked = true;
            Alan<NumericUpDown>(frm, "nmUpDownMasrafFaturaAdet").Value = 3;
            Alan<ComboBox>(frm, "cBoxAyGun").SelectedItem = "Ay";
            // Index 3 is the same payment choice the helper uses for its cash payment.
            Alan<DevExpress.XtraEditors.ComboBoxEdit>(frm, "txtKapaliIslemTuru").SelectedIndex = 3;
            Cagir(frm, "btnKapaliKayitIsle_Click", null, EventArgs.Empty);

            Cagir(frm, "btnKaydet_Click", null, EventArgs.Empty);

            int id = Convert.ToInt32(frm.Tag);
            // The copies are found as MF rows at or after the first slip's FaturaID, which is left
            // in Tag.
            DataTable fisler = Tablo("SELECT FaturaNo, FaturaTarihi FROM Fatura WHERE FaturaTuru = 'MF' AND Silindi = 0 AND FaturaID >= " + id + " ORDER BY FaturaID");
            Assert.Equal(new[] { "2026-01-31", "2026-02-28", "2026-03-31" }, fisler.Rows.Cast<DataRow>().Select(r => Convert.ToDateTime(r["FaturaTarihi"]).ToString("yyyy-MM-dd")));
            Assert.Equal(3, fisler.Rows.Cast<DataRow>().Select(r => r["FaturaNo"]).Distinct().Count());
            // One line per slip, so three in total across the original and its two copies.
            Assert.Equal(3, Deger<int>("SELECT COUNT(*) FROM StokHareketleri WHERE Silindi = 0 AND UstID >= " + id));
            // The cash payment stays with the first receipt; the copies do not take it over.
            Assert.Equal(id, Deger<int>("SELECT UstID FROM FaturaKapali WHERE Silindi = 0 AND UstID >= " + id));
        }

        [Fact]
        public void KasaHareketleriIslemiKaydedipFormuTemizler()
        {
            FrmMasrafFisi frm = Ac();
            // Calls the private Kaydet directly in its KasaHareketleri mode, with the save button
            // as sender. The slip is saved, and Tag back at -1 shows the form was cleared.
            int once = Deger<int>("SELECT COUNT(*) FROM Fatura WHERE FaturaTuru = 'MF' AND Silindi = 0");
            frm.YeniSatirEkle(StokID("H001"), 1);

            Cagir(frm, "Kaydet", Alan<object>(frm, "btnKaydet"), IDUtils.Fatura.KayitIslemi.KasaHareketleri);

            Assert.Equal(once + 1, Deger<int>("SELECT COUNT(*) FROM Fatura WHERE FaturaTuru = 'MF' AND Silindi = 0"));
            Assert.Equal(-1, Convert.ToInt32(frm.Tag));
        }

        [Fact]
        public void SatirsizKayitReddedilir()
        {
            FrmMasrafFisi frm = Ac();
            int once = Deger<int>("SELECT COUNT(*) FROM Fatura");
            // Deletes the focused line, if there is one, so the slip has no lines when saved.
            Cagir(frm, "btnSatirSil_Click", null, EventArgs.Empty);

            List<string> gelenMesajlar = Cevapla(DialogResult.OK, () => Cagir(frm, "btnKaydet_Click", null, EventArgs.Empty));

            Assert.Contains(gelenMesajlar, m => m.Contains("Masraf Faturasına Hizmet Eklemelisiniz"));
            Assert.Equal(once, Deger<int>("SELECT COUNT(*) FROM Fatura"));
        }

        [Fact]
        public void YetkisizKayitReddedilir()
        {
            // Only the save permission is withheld. No dialog answer is collected; the refusal is
            // read from the newest HataKayitlari row instead.
            FrmMasrafFisi frm = Ac(new Yetki { MasrafFisiKaydet = false, MasrafFisiDuzenle = true, MasrafFisiSil = true });
            frm.YeniSatirEkle(StokID("H001"), 1);
            int once = Deger<int>("SELECT COUNT(*) FROM Fatura");

            Cagir(frm, "btnKaydet_Click", null, EventArgs.Empty);

            Assert.Equal(once, Deger<int>("SELECT COUNT(*) FROM Fatura"));
            Assert.Equal("Yetki kısıtı, işlem yapamazsınız.", Deger<string>("SELECT TOP 1 Mesaj FROM HataKayitlari ORDER BY ID DESC"));
        }

        // ---- the rules they rest on ----

        [Fact]
        public void KdvHaricFiyataOraniEkler()
        {
            FrmMasrafFisi frm = Ac();
            frm.YeniSatirEkle(StokID("H002"), 2);
            GridView gv = Alan<GridView>(frm, "gvKalemler");
            // Switching to VAT excluded turns the 2 × 60 = 120 into the net amount. 20 % on top
            // gives 24 VAT and 144 in total, while the subtotal stays at 120.
            gv.SetRowCellValue(0, Alan<DevExpress.XtraGrid.Columns.GridColumn>(frm, "colKdvDurumu"), "Hariç");

            Assert.Equal(144m, Convert.ToDecimal(gv.GetRowCellValue(0, "Tutar")));
            Assert.Equal(24m, Convert.ToDecimal(gv.GetRowCellValue(0, "KdvTutari")));
            Assert.Equal(120m, Convert.ToDecimal(Alan<Control>(frm, "txtAraToplam").Text));
        }

        [Fact]
        public void KilitliTedarikciyleKayitReddedilir()
        {
            FrmMasrafFisi frm = Ac();
            frm.YeniSatirEkle(StokID("H001"), 1);
            Cagir(frm, "btnCariAc_Click", null, EventArgs.Empty);
            // S002 is the seeded supplier with Kilitli = 1.
            Alan<Control>(frm, "txtCariKodu").Text = "S002";
            int once = Deger<int>("SELECT COUNT(*) FROM Fatura");

            List<string> gelenMesajlar = Cevapla(DialogResult.OK, () => Cagir(frm, "btnKaydet_Click", null, EventArgs.Empty));

            Assert.Contains(gelenMesajlar, m => m.Contains("Cari Kilitli"));
            Assert.Equal(once, Deger<int>("SELECT COUNT(*) FROM Fatura"));
        }

        [Fact]
        public void BugunDisindakiFisIslemDuzenlemeYetkisiyleReddedilir()
        {
            // With IslemDuzenleme granted, a slip dated before today is refused with the
            // working-day message, and no Fatura row is written.
            FrmMasrafFisi frm = Ac(new Yetki { IslemDuzenleme = true, MasrafFisiKaydet = true, MasrafFisiDuzenle = true, MasrafFisiSil = true });
            frm.YeniSatirEkle(StokID("H001"), 1);
            Alan<DevExpress.XtraEditors.DateEdit>(frm, "txtTarih").DateTime = DateTime.Today.AddDays(-1);
            int once = Deger<int>("SELECT COUNT(*) FROM Fatura");

            List<string> gelenMesajlar = Cevapla(DialogResult.OK, () => Cagir(frm, "btnKaydet_Click", null, EventArgs.Empty));

            Assert.Contains(gelenMesajlar, m => m.Contains("Çalışma Günü Dışındaki"));
            Assert.Equal(once, Deger<int>("SELECT COUNT(*) FROM Fatura"));
        }

        [Fact]
        public void TedarikcisizOdemeCariyeIslenmez()
        {
            FrmMasrafFisi frm = Ac();
            frm.YeniSatirEkle(StokID("H001"), 1);
            // Cash payment with no supplier: the cash movement is written, but no supplier posting
            // is made for either the slip or the payment.
            Alan<DevExpress.XtraEditors.ComboBoxEdit>(frm, "txtKapaliIslemTuru").SelectedIndex = 3;
            Cagir(frm, "btnKapaliKayitIsle_Click", null, EventArgs.Empty);

            Cagir(frm, "btnKaydet_Click", null, EventArgs.Empty);

            int id = Convert.ToInt32(frm.Tag);
            Assert.Equal(1, Deger<int>("SELECT COUNT(*) FROM KasaHareketleri WHERE UstID IN (SELECT ID FROM FaturaKapali WHERE UstID = " + id + ")"));
            Assert.Equal(0, Deger<int>("SELECT COUNT(*) FROM CariHareketleri WHERE (UstID = " + id + " AND Baglanti = 'MasrafFisi') OR (Baglanti = 'MasrafFisiKapali' AND UstID IN (SELECT ID FROM FaturaKapali WHERE UstID = " + id + "))"));
        }

        [Fact]
        public void SilinenSatirVeOdemeKayittaSilinir()
        {
            int id = IkiSatirTedarikciVeKasaIleKaydet(Ac());
            FrmMasrafFisi frm = Ac();
            frm.MasrafFisiGetir(id);
            int odemeID = Deger<int>("SELECT ID FROM FaturaKapali WHERE UstID = " + id);
            GridView gv = Alan<GridView>(frm, "gvKalemler");
            // Row 1 is the H002 line, so removing it leaves only H001 at 120.
            gv.FocusedRowHandle = 1;
            Cagir(frm, "btnSatirSil_Click", null, EventArgs.Empty);
            // The payment goes by a click in its "Sil" cell, found where the grid draws it.
            DataGridView tablo = Alan<Control>(frm, "grKapaliFatura").Controls.OfType<DataGridView>().First();
            System.Drawing.Rectangle hucre = tablo.GetCellDisplayRectangle(tablo.Columns.Cast<DataGridViewColumn>().First(c => c.HeaderText == "Sil").Index, 0, false);
            Cursor.Position = tablo.PointToScreen(new System.Drawing.Point(hucre.X + hucre.Width / 2, hucre.Y + hucre.Height / 2));
            Alan<GridView>(frm, "gvKapaliFatura").FocusedRowHandle = 0;
            // Answering Yes confirms removal of the payment, leaving the payment grid empty before
            // saving.
            Cevapla(DialogResult.Yes, () => Cagir(frm, "gvKapaliFatura_Click", null, EventArgs.Empty));
            Assert.Equal(0, Alan<GridView>(frm, "gvKapaliFatura").RowCount);

            Cagir(frm, "btnKaydet_Click", null, EventArgs.Empty);

            Assert.Equal(1, Deger<int>("SELECT COUNT(*) FROM StokHareketleri WHERE Silindi = 0 AND UstID = " + id));
            Assert.Equal(120m, Deger<decimal>("SELECT GenelToplam FROM Fatura WHERE FaturaID = " + id));
            // The removed payment is marked Silindi, and its cash movement is no longer active.
            Assert.True(Deger<bool>("SELECT Silindi FROM FaturaKapali WHERE ID = " + odemeID));
            Assert.Equal(0, Deger<int>("SELECT COUNT(*) FROM KasaHareketleri WHERE Silindi = 0 AND UstID = " + odemeID));
        }

        [Fact]
        public void FisNoDegisikligiKayitliFiseYazilir()
        {
            int id = IkiSatirTedarikciVeKasaIleKaydet(Ac());
            FrmMasrafFisi frm = Ac();
            frm.MasrafFisiGetir(id);
            string eski = Alan<Control>(frm, "txtFisNo").Text;
            // Owner is set to the slip form, and the last assertion shows the dialog writes the
            // new number back into that form's box. The dialog is added to acikFormlar so it gets
            // disposed.
            var dlg = new FrmMasrafFisiFisNoDegisikligi(Sorgu) { Owner = frm };
            acikFormlar.Add(dlg);
            dlg.txtEskiFisNo.Text = eski;
            // "MF-" plus the slip's ID gives a number no other test uses.
            dlg.txtYeniFisNo.Text = "MF-" + id;

            Cagir(dlg, "btnKaydet_Click", null, EventArgs.Empty);

            Assert.Equal("MF-" + id, Deger<string>("SELECT FaturaNo FROM Fatura WHERE FaturaID = " + id));
            // Every line's BelgeNo must follow the new number too.
            Assert.Equal(0, Deger<int>("SELECT COUNT(*) FROM StokHareketleri WHERE UstID = " + id + " AND BelgeNo <> 'MF-" + id + "'"));
            Assert.Equal("MF-" + id, Alan<Control>(frm, "txtFisNo").Text);
        }

        // ---- helpers ----

        /// <summary>A new slip: H001 ×1 at 120 and H002 ×2 at 60 (VAT 20 % included), supplier S001, paid in cash; returns its FaturaID.</summary>
        int IkiSatirTedarikciVeKasaIleKaydet(FrmMasrafFisi frm)
        {
            frm.YeniSatirEkle(StokID("H001"), 1);
            frm.YeniSatirEkle(StokID("H002"), 2);
            Cagir(frm, "btnCariAc_Click", null, EventArgs.Empty);
            Alan<Control>(frm, "txtCariKodu").Text = "S001";
            Alan<DevExpress.XtraEditors.ComboBoxEdit>(frm, "txtKapaliIslemTuru").SelectedIndex = 3;
            Cagir(frm, "btnKapaliKayitIsle_Click", null, EventArgs.Empty);
            Cagir(frm, "btnKaydet_Click", null, EventArgs.Empty);
            // A successful save leaves the new FaturaID in Tag.
            return Convert.ToInt32(frm.Tag);
        }

        FrmMasrafFisi Ac(Yetki yetki = null)
        {
            // The default permission grants only save, edit and delete for expense slips, leaving
            // every other flag at its default.
            FrmMasrafFisi frm = new FrmMasrafFisi(Sorgu, Baglanti, _Sirket, yetki ?? new Yetki { MasrafFisiKaydet = true, MasrafFisiDuzenle = true, MasrafFisiSil = true });
            acikFormlar.Add(frm);
            frm.Show();
            // Lets the load handling queued by Show finish before the test touches any control.
            Application.DoEvents();
            return frm;
        }

        /// <summary>Runs the action, answering every dialog it opens with the given result; returns the dialogs' texts.</summary>
        List<string> Cevapla(DialogResult cevap, Action islem)
        {
            // Set before the action runs and put back to OK in finally, so an exception cannot
            // leave a Yes answer for later dialogs. A copy of the list is returned, so the next
            // Clear does not empty the caller's result.
            this.cevap = cevap;
            mesajlar.Clear();
            try { islem(); }
            finally { this.cevap = DialogResult.OK; }
            return new List<string>(mesajlar);
        }

        /// <summary>Closes every modal dialog with the current answer, keeping its text, so no test waits on a dialog.</summary>
        void DialogKapat(object sender, EventArgs e)
        {
            // ToList takes a snapshot, because setting DialogResult closes the form and changes
            // OpenForms during the loop. The private msgbox_text field is read only where the
            // dialog's type has one; the texts of its direct child controls are added after it.
            foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
            {
                FieldInfo msg = f.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
                mesajlar.Add((msg != null ? Convert.ToString(msg.GetValue(f)) : "") + string.Join(" ", f.Controls.Cast<Control>().Select(c => c.Text)));
                // Setting DialogResult on a modal form closes it with that result.
                f.DialogResult = cevap;
            }
        }

        /// <summary>
        /// ExecuteScalar returns null for an unknown code, and the conversion to int then throws.
        /// </summary>
        int StokID(string kod) => Deger<int>("SELECT StokID FROM Stoklar WHERE StokKod = '" + kod + "'");

        /// <summary>
        /// Searches the runtime type only, so private fields declared on a base class are not
        /// found.
        /// </summary>
        static T Alan<T>(object o, string ad) => (T)o.GetType().GetField(ad, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(o);

        /// <summary>
        /// Unwraps TargetInvocationException so the test reports the handler's own exception.
        /// GetMethod by name alone throws if the name is overloaded.
        /// </summary>
        static void Cagir(object o, string ad, params object[] args)
        {
            try { o.GetType().GetMethod(ad, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(o, args); }
            catch (TargetInvocationException ex) { throw ex.InnerException; }
        }

        /// <summary>
        /// The forms use this same command, so parameters and command type are reset before each
        /// statement.
        /// </summary>
        void Calistir(string sql)
        {
            Sorgu.Parameters.Clear();
            Sorgu.CommandType = CommandType.Text;
            Sorgu.CommandText = sql;
            Sorgu.ExecuteNonQuery();
        }

        T Deger<T>(string sql)
        {
            Sorgu.Parameters.Clear();
            Sorgu.CommandType = CommandType.Text;
            Sorgu.CommandText = sql;
            // ExecuteScalar's result is converted to T, so a missing row or NULL fails for value
            // types such as int, decimal and bool.
            return (T)Convert.ChangeType(Sorgu.ExecuteScalar(), typeof(T));
        }

        DataTable Tablo(string sql)
        {
            Sorgu.Parameters.Clear();
            Sorgu.CommandType = CommandType.Text;
            Sorgu.CommandText = sql;
            DataTable dt = new DataTable();
            // The adapter runs the shared command on the connection that is already open.
            new SqlDataAdapter(Sorgu).Fill(dt);
            return dt;
        }

        /// <summary>
        /// Returns the first row and throws if the query returns none.
        /// </summary>
        DataRow Satir(string sql) => Tablo(sql).Rows[0];
    }
}
