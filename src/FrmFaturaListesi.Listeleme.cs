/*
 * Builds the filtered document list that the form's grid shows. Yenile reads the checked items of
 * the filter lists and the text and date boxes. It picks default FaturaTuru codes when no type is
 * checked, projects rows of either vw_Fatura or vw_Irsaliye into IDDAL.FuncClass.Fatura, and
 * chains one Where per filled filter, with an optional join to Cariler for group codes. The
 * finished query goes to an EntityServerModeSource bound to grFaturalar. The ilk field makes the
 * column setup run only on the first successful bind, and the finally block always restores the
 * list button and closes the wait form.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Data.Linq;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraSplashScreen;
using IDDAL;
using IDUtils.Fatura;
using IDUtils.Genel;
using IDUtils.Hata;

namespace DrameRex
{
    public partial class FrmFaturaListesi : Form
    {
        /// <summary>
        /// Rebuilds the grid's query from the current filter controls and rebinds it. Each call
        /// creates a fresh server-mode source, so sorting and paging after this point run against
        /// the query built here. Any exception is logged and swallowed, so callers never see a
        /// failure.
        /// </summary>
        private void Yenile()
        {
            try
            {
                // Keeps the user from starting a second refresh while this one runs; finally
                // re-enables the button even when an exception occurs.
                btnListele.Enabled = false;
                // This wait form is closed in finally, so an exception anywhere below still
                // removes it.
                DevExpress.XtraSplashScreen.SplashScreenManager.ShowDefaultWaitForm("Lütfen Bekleyiniz!!", "Liste hazırlanıyor...");

                // A null data source means nothing has been bound yet, so the one-time column
                // setup further down must run. ilk is only cleared at the end of that setup.
                if (grFaturalar.DataSource == null)
                {
                    ilk = true;
                }
                // Each of these lists holds the values of the checked items only. An empty list
                // means that field is not filtered at all. An item whose Value has a different
                // type makes the cast throw, which the outer catch logs.
                List<string> turus = txtTur.Properties.Items.Cast<CheckedListBoxItem>().Where(item => item.CheckState == CheckState.Checked).Select(item => (string)item.Value).ToList();
                List<string> tipis = txtTipi.Properties.Items.Cast<CheckedListBoxItem>().Where(item => item.CheckState == CheckState.Checked).Select(item => (string)item.Value).ToList();
                // The cancelled filter works on boolean item values, so checking both true and
                // false keeps all rows that have a value.
                List<bool> iptals = txtIptal.Properties.Items.Cast<CheckedListBoxItem>().Where(item => item.CheckState == CheckState.Checked).Select(item => (bool)item.Value).ToList();
                List<string> dkuls = txtDuzenleyenKullanicilar.Properties.Items.Cast<CheckedListBoxItem>().Where(item => item.CheckState == CheckState.Checked).Select(item => (string)item.Value).ToList();
                List<string> kkuls = txtKaydedenKullanicilar.Properties.Items.Cast<CheckedListBoxItem>().Where(item => item.CheckState == CheckState.Checked).Select(item => (string)item.Value).ToList();
                // The six group-code lists carry integer IDs that are matched against the Cariler
                // GrupKodu1ID to GrupKodu6ID columns in the join further down.
                List<int> cgrup1 = txtGrupKodu1.Properties.Items.Cast<CheckedListBoxItem>().Where(item => item.CheckState == CheckState.Checked).Select(item => (int)item.Value).ToList();
                List<int> cgrup2 = txtGrupKodu2.Properties.Items.Cast<CheckedListBoxItem>().Where(item => item.CheckState == CheckState.Checked).Select(item => (int)item.Value).ToList();
                List<int> cgrup3 = txtGrupKodu3.Properties.Items.Cast<CheckedListBoxItem>().Where(item => item.CheckState == CheckState.Checked).Select(item => (int)item.Value).ToList();
                List<int> cgrup4 = txtGrupKodu4.Properties.Items.Cast<CheckedListBoxItem>().Where(item => item.CheckState == CheckState.Checked).Select(item => (int)item.Value).ToList();
                List<int> cgrup5 = txtGrupKodu5.Properties.Items.Cast<CheckedListBoxItem>().Where(item => item.CheckState == CheckState.Checked).Select(item => (int)item.Value).ToList();
                List<int> cgrup6 = txtGrupKodu6.Properties.Items.Cast<CheckedListBoxItem>().Where(item => item.CheckState == CheckState.Checked).Select(item => (int)item.Value).ToList();
                // With no type checked, some fatTru values get a fixed pair of type codes. For
                // example, StokCikisi adds "SI" and "AI". For any fatTru not listed in the switch,
                // turus stays empty and no type filter is applied.
                if (turus.Count == 0)
                {
                    switch (fatTru)
                    {
                        case FatIslem.StokFisi_P:
                            turus.Add("SF");
                            turus.Add("AF");
                            break;
                        case FatIslem.TasimaIrsaliyesi:
                            turus.Add("TL");
                            turus.Add("TK");
                            break;
                        case FatIslem.StokCikisi:
                            turus.Add("SI");
                            turus.Add("AI");
                            break;
                        case FatIslem.StokTransferi:
                            turus.Add("MO");
                            turus.Add("SO");
                            break;
                        case FatIslem.SiparisFisi:
                            turus.Add("AC");
                            turus.Add("AG");
                            break;


                    }
                }
                // All queries below, including the Cariler join, are built from this one model
                // instance.
                FlapModel db = FlapModel.Instance;
                IQueryable<IDDAL.FuncClass.Fatura> src;
                // A new GUID string is made on every call. Because such a string is practically
                // never part of a document number, the Contains test built on it changes little in
                // the result.
                string guid = Guid.NewGuid().ToString();
                // topluirsaliyefaturalastirma switches the source between the vw_Fatura view and
                // the vw_Irsaliye view. Both are projected to the same Fatura type so the rest of
                // the method can treat them alike.
                if (!topluirsaliyefaturalastirma)
                {
                    // The projection runs in the database. HesaplananKdv is forced to 0 for
                    // FaturaTipi "AF". For example, an "AF" row with 180 computed VAT shows 0 and
                    // adds nothing to the footer sum.
                    src = db.vw_Fatura.Select(x => new IDDAL.FuncClass.Fatura
                    {
                        SiparisDurumu = x.SiparisDurumu,
                        Aciklama1 = x.Aciklama1,
                        Aciklama2 = x.Aciklama2,
                        Aciklama3 = x.Aciklama3,
                        Aciklama4 = x.Aciklama4,
                        Aciklama5 = x.Aciklama5,
                        Aciklama6 = x.Aciklama6,
                        AK = x.AK,
                        AltIskonto = x.AltIskonto,
                        AraToplam = x.AraToplam,
                        BelgeDurumu = x.BelgeDurumu,
                        CariAdres = x.CariAdres,
                        CariBolge = x.CariBolge,
                        CariCepTelefonu = x.CariCepTelefonu,
                        CariDovizHareketineIsle = x.CariDovizHareketineIsle,
                        CariHareketineIslensin = x.CariHareketineIslensin,
                        CariID = x.CariID,
                        CariIl = x.CariIl,
                        CariIlce = x.CariIlce,
                        CariIsim = x.CariIsim,
                        CariKod = x.CariKod,
                        CariTelefon = x.CariTelefon,
                        CariUlke = x.CariUlke,
                        CariVergiDairesi = x.CariVergiDairesi,
                        CariVergiNumarasi = x.CariVergiNumarasi,
                        DovizKod = x.DovizKod,
                        DovizTutar = x.DovizTutar,
                        DovizVarsayilanID = x.DovizVarsayilanID,
                        DuzenlemeTarihi = x.DuzenlemeTarihi,
                        DuzenlemeYapanKullanici = x.DuzenlemeYapanKullanici,
                        EkKesintiler = x.EkKesintiler,
                        FaturaID = x.FaturaID,
                        FaturaNo = x.FaturaNo,
                        FaturaSaati = x.FaturaSaati,
                        FaturasiIptal = x.FaturasiIptal,
                        FaturasiKesilmis = x.FaturasiKesilmis,
                        FaturaTarihi = x.FaturaTarihi,
                        FaturaTipi = x.FaturaTipi,
                        FaturaTipiGercek = x.FaturaTipiGercek,
                        FaturaTuru = x.FaturaTuru,
                        GenelToplam = x.GenelToplam,
                        GrupIsim = x.GrupIsim,
                        GrupIsim2 = x.GrupIsim2,
                        GrupKod = x.GrupKod,
                        GrupKod2 = x.GrupKod2,
                        HesaplananKdv = x.FaturaTipi == "AF" ? 0 : x.HesaplananKdv,
                        IskontoOrani = x.IskontoOrani,
                        IskontoTutari = x.IskontoTutari,
                        KayitTarihi = x.KayitTarihi,
                        KayitYapanKullanici = x.KayitYapanKullanici,
                        Muhasebelestirilmis = x.Muhasebelestirilmis,
                        OdenecekKdv = x.OdenecekKdv,
                        OtvTutari = x.OtvTutari,
                        PlasiyerID = x.PlasiyerID,
                        PlasiyerIsim = x.PlasiyerIsim,
                        PlasiyerKod = x.PlasiyerKod,
                        SatirIskontosu = x.SatirIskontosu,
                        StokHareketineIslensin = x.StokHareketineIslensin,
                        SubeID = x.SubeID,
                        TeslimCariAdres = x.TeslimCariAdres,
                        TeslimCariCepTelefonu = x.TeslimCariCepTelefonu,
                        TeslimCariID = x.TeslimCariID,
                        TeslimCariIl = x.TeslimCariIl,
                        TeslimCariIlce = x.TeslimCariIlce,
                        TeslimCariIsim = x.TeslimCariIsim,
                        TeslimCariKod = x.TeslimCariKod,
                        TeslimCariTelefon = x.TeslimCariTelefon,
                        TeslimCariUlke = x.TeslimCariUlke,
                        TevkifatTutari = x.TevkifatTutari,
                        Toplam = x.Toplam,
                        ToplamIskonto = x.ToplamIskonto,
                        VadeGunu = x.VadeGunu,
                        VadeTarihi = x.VadeTarihi,
                        GibBelge = x.GibBelge,
                        GibBelgeNo = x.GibBelgeNo,
                        GibBelgeTipi = x.GibBelgeTipi,
                        GibBelgeTuru = x.GibBelgeTuru,
                        ETTN = x.ETTN,
                        Kdv1 = x.Kdv1,
                        Kdv8 = x.Kdv8,
                        Kdv10 = x.Kdv10,
                        Kdv18 = x.Kdv18,
                        Kdv20 = x.Kdv20,
                        EBelge = x.EBelge,
                        DonusturulmusBelgeTipi = x.DonusturulmusBelgeTipi,
                        DonusturulmusBelgeNo = x.DonusturulmusBelgeNo,
                        DonusturulmusBelgeID = x.DonusturulmusBelgeID,
                        DonusturulmusBelgeTuru = x.DonusturulmusBelgeTuru
                    }).Where(x => !x.FaturaNo.Contains(guid));

                }
                else
                    src = db.vw_Irsaliye.Select(x => new IDDAL.FuncClass.Fatura
                    {
                        Aciklama1 = x.Aciklama1,
                        Aciklama2 = x.Aciklama2,
                        Aciklama3 = x.Aciklama3,
                        Aciklama4 = x.Aciklama4,
                        Aciklama5 = x.Aciklama5,
                        Aciklama6 = x.Aciklama6,
                        AK = x.AK,
                        AltIskonto = x.AltIskonto,
                        AraToplam = x.AraToplam,
                        BelgeDurumu = x.BelgeDurumu,
                        CariAdres = x.CariAdres,
                        CariBolge = x.CariBolge,
                        CariCepTelefonu = x.CariCepTelefonu,
                        CariDovizHareketineIsle = x.CariDovizHareketineIsle,
                        CariHareketineIslensin = x.CariHareketineIslensin,
                        CariID = x.CariID,
                        CariIl = x.CariIl,
                        CariIlce = x.CariIlce,
                        CariIsim = x.CariIsim,
                        CariKod = x.CariKod,
                        CariTelefon = x.CariTelefon,
                        CariUlke = x.CariUlke,
                        CariVergiDairesi = x.CariVergiDairesi,
                        CariVergiNumarasi = x.CariVergiNumarasi,
                        DovizKod = x.DovizKod,
                        DovizTutar = x.DovizTutar,
                        DovizVarsayilanID = x.DovizVarsayilanID,
                        Dovizli = x.Dovizli,
                        DovizVarsayilanKur = x.DovizVarsayilanKur,
                        DuzenlemeTarihi = x.DuzenlemeTarihi,
                        DuzenlemeYapanKullanici = x.DuzenlemeYapanKullanici,
                        EkKesintiler = x.EkKesintiler,
                        FaturaID = x.FaturaID,
                        FaturaNo = x.FaturaNo,
                        FaturaSaati = x.FaturaSaati,
                        FaturasiIptal = x.FaturasiIptal,
                        FaturasiKesilmis = x.FaturasiKesilmis,
                        FaturaTarihi = x.FaturaTarihi,
                        FaturaTipi = x.FaturaTipi,
                        FaturaTipiGercek = x.FaturaTipiGercek,
                        FaturaTuru = x.FaturaTuru,
                        GenelToplam = x.GenelToplam,
                        GrupIsim = x.GrupIsim,
                        GrupIsim2 = x.GrupIsim2,
                        GrupKod = x.GrupKod,
                        GrupKod2 = x.GrupKod2,
                        HesaplananKdv = x.HesaplananKdv,
                        IskontoOrani = x.IskontoOrani,
                        IskontoTutari = x.IskontoTutari,
                        KayitTarihi = x.KayitTarihi,
                        KayitYapanKullanici = x.KayitYapanKullanici,
                        Muhasebelestirilmis = x.Muhasebelestirilmis,
                        OdenecekKdv = x.OdenecekKdv,
                        OtvTutari = x.OtvTutari,
                        PlasiyerID = x.PlasiyerID,
                        PlasiyerIsim = x.PlasiyerIsim,
                        PlasiyerKod = x.PlasiyerKod,
                        SatirIskontosu = x.SatirIskontosu,
                        StokHareketineIslensin = x.StokHareketineIslensin,
                        SubeID = x.SubeID,
                        TeslimCariAdres = x.TeslimCariAdres,
                        TeslimCariCepTelefonu = x.TeslimCariCepTelefonu,
                        TeslimCariIl = x.TeslimCariIl,
                        TeslimCariIlce = x.TeslimCariIlce,
                        TeslimCariIsim = x.TeslimCariIsim,
                        TeslimCariKod = x.TeslimCariKod,
                        TeslimCariTelefon = x.TeslimCariTelefon,
                        TeslimCariUlke = x.TeslimCariUlke,
                        TevkifatTutari = x.TevkifatTutari,
                        Toplam = x.Toplam,
                        ToplamIskonto = x.ToplamIskonto,
                        VadeGunu = x.VadeGunu,
                        VadeTarihi = x.VadeTarihi,
                        EBelge = x.EBelge
                    }).Where(x => !x.FaturaNo.Contains(guid));
                // The filter boxes are read once here, so a later paging or sorting of the grid
                // runs the same query until the list is refreshed.
                string cariKod = txtCariKod.Text, cariKod2 = txtCariKod2.Text, cariIsim = txtCariIsim.Text, belgeNo = txtBelgeNo.Text;
                // Only the Text checks below decide whether a date filter is used. The DateTime
                // values read here are applied only when their box is not empty.
                DateTime tarih1 = txtTarih1.DateTime, tarih2 = txtTarih2.DateTime, kayitTarihi1 = txtKayitTarihi1.DateTime, kayitTarihi2 = txtKayitTarihi2.DateTime;
                // Together with the next check, this forms an inclusive CariKod range compared as
                // strings. For example, lower "120" and upper "129" keep "125" and "120.05" but
                // drop "1295", because "1295" sorts after "129".
                if (txtCariKod.Text != "")
                    src = src.Where(x => string.Compare(x.CariKod, cariKod) >= 0);
                if (txtCariKod2.Text != "")
                    src = src.Where(x => string.Compare(x.CariKod, cariKod2) <= 0);
                // Contains on the name is a substring match, so "Yıl" also matches "Yıldız" and
                // "Ayyıldız".
                if (txtCariIsim.Text != "")
                    src = src.Where(x => x.CariIsim.Contains(cariIsim));
                // The document number must match exactly; unlike the name filter, a partial number
                // returns nothing.
                if (txtBelgeNo.Text != "")
                    src = src.Where(x => x.FaturaNo == belgeNo);
                // turus may hold the default codes added above, so this can filter by type even
                // when the user checked nothing.
                if (turus.Count != 0)
                    src = src.Where(x => turus.Contains(x.FaturaTuru));
                // Both date bounds are inclusive (>= and <=), and either bound may be left empty
                // to keep that side open.
                if (txtTarih1.Text != "")
                    src = src.Where(x => x.FaturaTarihi >= tarih1);
                if (txtTarih2.Text != "")
                    src = src.Where(x => x.FaturaTarihi <= tarih2);
                if (tipis.Count != 0)
                    src = src.Where(x => tipis.Contains(x.FaturaTipi));
                // The filter reads FaturasiIptal.Value inside a query that the database runs. A
                // row whose flag is null equals no checked value, so it drops out whenever any
                // cancellation value is checked.
                if (iptals.Count != 0)
                    src = src.Where(x => iptals.Contains(x.FaturasiIptal.Value));
                // The record-date range works like the document-date range, with inclusive bounds
                // that are each optional.
                if (txtKayitTarihi1.Text != "")
                    src = src.Where(x => x.KayitTarihi >= kayitTarihi1);
                if (txtKayitTarihi2.Text != "")
                    src = src.Where(x => x.KayitTarihi <= kayitTarihi2);
                // Two separate user filters: one on the user who last edited the record, one on
                // the user who created it. Both must pass when both are set.
                if (dkuls.Count != 0)
                    src = src.Where(x => dkuls.Contains(x.DuzenlemeYapanKullanici));
                if (kkuls.Count != 0)
                    src = src.Where(x => kkuls.Contains(x.KayitYapanKullanici));
                // The group filters are combined with OR across all six lists. For example, with 3
                // checked in list 1 and 7 in list 2, a customer with GrupKodu1ID 3 and GrupKodu2ID
                // 9 passes. Because this is an inner join, rows whose CariID has no Cariler row
                // are dropped whenever any group is checked.
                if (cgrup1.Count != 0 || cgrup2.Count != 0 || cgrup3.Count != 0 || cgrup4.Count != 0 || cgrup5.Count != 0 || cgrup6.Count != 0)
                {
                    src = from a in src
                          join b in db.Cariler on a.CariID equals b.CariID
                          where
                      (cgrup1.Count != 0 && cgrup1.Contains(b.GrupKodu1ID.Value))
                      || (cgrup2.Count != 0 && cgrup2.Contains(b.GrupKodu2ID.Value))
                      || (cgrup3.Count != 0 && cgrup3.Contains(b.GrupKodu3ID.Value))
                      || (cgrup4.Count != 0 && cgrup4.Contains(b.GrupKodu4ID.Value))
                      || (cgrup5.Count != 0 && cgrup5.Contains(b.GrupKodu5ID.Value))
                      || (cgrup6.Count != 0 && cgrup6.Contains(b.GrupKodu6ID.Value))
                          select a;
                }
                // When checked, only documents with a DonusturulmusBelgeTipi are kept. Unchecked
                // adds no filter, so converted and unconverted rows both appear.
                if (txtDonusturulmusBelgeleriGoster.Checked)
                    src = src.Where(x => x.DonusturulmusBelgeTipi != null);

                // The server-mode source does not run the query here. The grid asks the database
                // for pages, sorts, filters and footer sums on demand, so the query is first
                // executed when the grid binds.
                var DataSource = new EntityServerModeSource();
                DataSource.QueryableSource = src;
                // FaturaID identifies rows in server mode, so it must be unique within the query
                // result. DefaultSorting puts the newest date and time first.
                DataSource.KeyExpression = "FaturaID";
                DataSource.DefaultSorting = "FaturaTarihi DESC;FaturaSaati DESC";
                // The query runs later inside the grid, outside this try block. Errors raised at
                // that point go to this handler instead of the catch below.
                DataSource.ExceptionThrown += DataSource_ExceptionThrown;
                // Under a debugger, the whole query is run once right away so translation errors
                // show up here. It prints the row count, or on failure the expression tree and
                // messages, before rethrowing to the outer catch. This loads every matching row,
                // so it can be slow on large data.
                if (System.Diagnostics.Debugger.IsAttached)
                {
                    try
                    {
                        System.Diagnostics.Debug.WriteLine(src.ToList().Count.ToString());
                    }
                    catch (Exception ex)
                    {
                        System.Diagnostics.Debug.WriteLine(src.Expression.ToString());
                        System.Diagnostics.Debug.WriteLine(ex.Message);
                        if (ex.InnerException != null)
                            System.Diagnostics.Debug.WriteLine(ex.InnerException.Message);
                        throw;
                    }
                }

                // Binding a new source replaces the previous one. If anything above throws, this
                // line is skipped and the grid keeps its old data.
                grFaturalar.DataSource = DataSource;
                // If any step of this setup throws, ilk stays true and the whole setup is tried
                // again on the next refresh.
                if (ilk)
                {
                    // The saved layout is loaded before the captions, visibility and summaries
                    // below are set, so those settings are applied on top of it.
                    GridAyari.GridAyarYukle(gvFaturalar, this.ToString(), "FaturaRehber", Sorgu, _Sirket.KullaniciID);
                    // Column captions are renamed by document kind. For example, "Fatura No"
                    // becomes "Sipariş No" for transfers and orders, and "İrsaliye No" for
                    // dispatch notes. Other kinds keep the original captions.
                    for (int i = 0; i < gvFaturalar.Columns.Count; i++)
                    {
                        if (fatTru == FatIslem.StokTransferi || fatTru == FatIslem.SatisSiparisFisi || fatTru == FatIslem.SatinAlmaSiparisFisi)
                            gvFaturalar.Columns[i].Caption = gvFaturalar.Columns[i].Caption.Replace("Fatura", "Sipariş");
                        else if (fatTru == FatIslem.SatinAlmaIrsaliyesi || fatTru == FatIslem.SatisIrsaliyesi)
                            gvFaturalar.Columns[i].Caption = gvFaturalar.Columns[i].Caption.Replace("Fatura", "İrsaliye");
                    }
                    gvFaturalar.Columns["DovizVarsayilanID"].Visible = false;
                    gvFaturalar.OptionsView.ShowFooter = true;
                    gvFaturalar.OptionsView.ShowAutoFilterRow = true;
                    gvFaturalar.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.ShowAlways;
                    gvFaturalar.OptionsFind.AlwaysVisible = true;
                    // The order status column is hidden first and shown again only for transfer
                    // and order kinds, so a saved layout cannot show it for other kinds.
                    gvFaturalar.Columns["SiparisDurumu"].Visible = false;
                    if (fatTru == FatIslem.StokTransferi || fatTru == FatIslem.SatisSiparisFisi || fatTru == FatIslem.SatinAlmaSiparisFisi)
                        gvFaturalar.Columns["SiparisDurumu"].Visible = true;
                    // These group columns get a checked-list filter popup, so several group values
                    // can be picked at once in the grid's own filter.
                    gvFaturalar.Columns["GrupKod"].OptionsFilter.FilterPopupMode = DevExpress.XtraGrid.Columns.FilterPopupMode.CheckedList;
                    gvFaturalar.Columns["GrupKod2"].OptionsFilter.FilterPopupMode = DevExpress.XtraGrid.Columns.FilterPopupMode.CheckedList;
                    gvFaturalar.Columns["GrupIsim"].OptionsFilter.FilterPopupMode = DevExpress.XtraGrid.Columns.FilterPopupMode.CheckedList;
                    gvFaturalar.Columns["GrupIsim2"].OptionsFilter.FilterPopupMode = DevExpress.XtraGrid.Columns.FilterPopupMode.CheckedList;
                    // The same four-step pattern is repeated for each amount column: footer sum,
                    // two-decimal display and the rpsTutar editor. In server mode the sums are
                    // computed by the database over all matching rows, not just the visible page.
                    gvFaturalar.Columns["AraToplam"].SummaryItem.FieldName = "AraToplam";
                    gvFaturalar.Columns["AraToplam"].SummaryItem.DisplayFormat = "{0:N2}";
                    gvFaturalar.Columns["AraToplam"].SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
                    gvFaturalar.Columns["AraToplam"].ColumnEdit = rpsTutar;
                    gvFaturalar.Columns["HesaplananKdv"].SummaryItem.FieldName = "HesaplananKdv";
                    gvFaturalar.Columns["HesaplananKdv"].SummaryItem.DisplayFormat = "{0:N2}";
                    gvFaturalar.Columns["HesaplananKdv"].SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
                    gvFaturalar.Columns["HesaplananKdv"].ColumnEdit = rpsTutar;
                    gvFaturalar.Columns["OdenecekKdv"].SummaryItem.FieldName = "OdenecekKdv";
                    gvFaturalar.Columns["OdenecekKdv"].SummaryItem.DisplayFormat = "{0:N2}";
                    gvFaturalar.Columns["OdenecekKdv"].SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
                    gvFaturalar.Columns["OdenecekKdv"].ColumnEdit = rpsTutar;
                    gvFaturalar.Columns["GenelToplam"].SummaryItem.FieldName = "GenelToplam";
                    gvFaturalar.Columns["GenelToplam"].SummaryItem.DisplayFormat = "{0:N2}";
                    gvFaturalar.Columns["GenelToplam"].SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
                    gvFaturalar.Columns["GenelToplam"].ColumnEdit = rpsTutar;
                    gvFaturalar.Columns["DonusturulmusBelgeTuru"].Visible = false;
                    gvFaturalar.Columns["DonusturulmusBelgeID"].Visible = false;
                    // ilk is cleared only after every step has succeeded. Later refreshes skip
                    // this block and keep whatever layout the user has changed since.
                    ilk = false;
                    // Any column filters and find text that came with the loaded layout are
                    // cleared, so the first list is limited only by the form's own filter boxes.
                    gvFaturalar.ClearColumnsFilter();
                    gvFaturalar.FindFilterText = "";
                }
                // In bulk dispatch-note mode, this grid filter is reapplied on every refresh and
                // replaces any grid filter the user had set. Only rows whose BelgeDurumu is
                // 'Beklemede' stay visible.
                if (topluirsaliyefaturalastirma)
                    gvFaturalar.ActiveFilterString = "[BelgeDurumu] = 'Beklemede'";
            }
            catch (Exception ex)
            {
                // The error is logged with the query context, form name, method name and full
                // exception text. Nothing is rethrown, so the user gets no message from here.
                YKHata.Kaydet(Sorgu, DateTime.Now.ToString(), this.ToString(), System.Reflection.MethodInfo.GetCurrentMethod().Name, Application.ProductVersion, ex.Message, ex.ToString());
            }
            finally
            {
                // Runs after both success and failure, which pairs with the disable and show steps
                // at the top of the method.
                btnListele.Enabled = true;
                SplashScreenManager.CloseForm();
            }
        }
    }
}
