/*
 * Runs an expense slip form. It shows, stores and deletes slips that have a header, a grid of
 * service lines and a grid of payment rows. The constructor builds two in-memory tables for the
 * grids and fills the cash lookup. MasrafFisiGetir loads a stored slip into the boxes and grids
 * and records its ID in Tag. Kaydet chooses one of three actions by its KayitIslemi argument:
 * delete the slip, clear the form, or write the header, lines, supplier entry, queued deletions,
 * payment rows and optional dated copies inside one transaction. Every query goes through one
 * shared command, whose parameters are cleared before each use, and Tag holds -1 while the slip
 * has no stored row.
 */
using DevExpress.XtraEditors;
using IDUtils;
using IDUtils.Fatura;
using IDUtils.Hata;
using IDRehber;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Reflection;
using System.Windows.Forms;

namespace DrameRex.Masraf
{
    public partial class FrmMasrafFisi : Form
    {
        /// <summary>
        /// Shared command used for every query in this form. Each step clears its parameters and
        /// resets CommandType and CommandText before use, because values left over from the
        /// previous step would otherwise be sent along. Kaydet also attaches its transaction here
        /// while a save or delete runs.
        /// </summary>
        SqlCommand Sorgu;
        /// <summary>
        /// Connection the shared command runs on. Kaydet opens its transaction on it, so every
        /// command on this connection has to go through Sorgu until that transaction ends.
        /// </summary>
        SqlConnection Baglanti;
        /// <summary>
        /// Company context: SubeID filters the cash boxes and is passed to every write, and
        /// KullaniciAdi is recorded as the user on every stored row and deletion.
        /// </summary>
        IDUtils.Genel.SirketBilgileri _Sirket;
        /// <summary>
        /// User rights checked by Kaydet: IslemDuzenleme for the date rule, MasrafFisiSil for
        /// deletion, MasrafFisiKaydet for any save and MasrafFisiDuzenle for saving a slip that
        /// already has an ID.
        /// </summary>
        IDUtils.Yetki yetki;

        /// <summary>
        /// In-memory lines of the slip, read through the gvKalemler grid. The ID column holds the
        /// stored row ID, or -1 for a line not yet written. Kaydet writes the returned ID back
        /// after each line is saved.
        /// </summary>
        DataTable dtKalemler;
        /// <summary>
        /// In-memory payment rows. It is bound to grKapaliFatura in the constructor. Each row's ID
        /// is sent to p_MasrafFisi_KapaliKismi and replaced with the ID the call returns, so the
        /// next save updates the same row.
        /// </summary>
        DataTable dtKasaHareketleri;
        /// <summary>
        /// IDs of stored lines queued for deletion. Each save passes every entry to
        /// p_MasrafFisi_KalemSil after the lines are written. MasrafFisiGetir empties the list so
        /// queued deletions never carry over to another slip.
        /// </summary>
        List<int> silinenKayitlar = new List<int>();
        /// <summary>
        /// IDs of stored payment rows queued for deletion. Each save passes them to
        /// p_MasrafFisi_KapaliKalemSil after the remaining payment rows are written.
        /// MasrafFisiGetir empties it when another slip is loaded.
        /// </summary>
        List<int> silinenKasaKayitlari = new List<int>();
        /// <summary>
        /// Running line counter. MasrafFisiGetir resets it to 0 and raises it once per loaded line,
        /// so after a slip with n lines it holds n.
        /// </summary>
        int GercekSirasi;
        /// <summary>
        /// Set to false while MasrafFisiGetir fills the form and set back to true in that method's
        /// finally block, so it is restored even when loading fails.
        /// </summary>
        bool CVCCalis;
        /// <summary>
        /// Set to true by the constructor and again on every exit from Kaydet: after a save, in its
        /// catch block and in its finally block.
        /// </summary>
        bool kayitIslemi;
        /// <summary>VAT mode of new lines: "Hariç" adds the rate on top, anything else takes it out of the price.</summary>
        string Kdv;
        /// <summary>Report design printed for the slip.</summary>
        string DizaynKodu;

        /// <summary>
        /// Opens an empty expense slip on the shared command and connection, for the company and the
        /// rights of the logged-in user.
        /// </summary>
        public FrmMasrafFisi(SqlCommand sorgu, SqlConnection baglanti, IDUtils.Genel.SirketBilgileri sirket, IDUtils.Yetki yetki)
        {
            // The designer controls must exist before the tables are bound and the lookups are
            // filled below.
            InitializeComponent();
            Sorgu = sorgu;
            Baglanti = baglanti;
            _Sirket = sirket;
            this.yetki = yetki;

            // The line table's columns follow the fields MasrafFisiGetir selects from
            // StokHareketleri, plus Sira, GercekSira and TemelMiktar. TemelMiktar starts equal to
            // Miktar.
            dtKalemler = new DataTable("Kalemler");
            dtKalemler.Columns.Add("ID", typeof(int));
            dtKalemler.Columns.Add("Sira", typeof(int));
            dtKalemler.Columns.Add("GercekSira", typeof(int));
            dtKalemler.Columns.Add("StokKod", typeof(string));
            dtKalemler.Columns.Add("StokIsim", typeof(string));
            dtKalemler.Columns.Add("Miktar", typeof(decimal));
            dtKalemler.Columns.Add("TemelMiktar", typeof(decimal));
            dtKalemler.Columns.Add("Birim", typeof(string));
            dtKalemler.Columns.Add("Fiyat", typeof(decimal));
            dtKalemler.Columns.Add("Kdv", typeof(decimal));
            dtKalemler.Columns.Add("KdvDahil", typeof(string));
            dtKalemler.Columns.Add("KdvTutari", typeof(decimal));
            dtKalemler.Columns.Add("Tutar", typeof(decimal));

            // The payment table keeps both KodID and the code and name text. Kaydet sends all
            // three for each row to p_MasrafFisi_KapaliKismi.
            dtKasaHareketleri = new DataTable("KasaHareketleri");
            dtKasaHareketleri.Columns.Add("ID", typeof(int));
            dtKasaHareketleri.Columns.Add("KodID", typeof(int));
            dtKasaHareketleri.Columns.Add("Kod", typeof(string));
            dtKasaHareketleri.Columns.Add("Isim", typeof(string));
            dtKasaHareketleri.Columns.Add("Tutar", typeof(decimal));
            dtKasaHareketleri.Columns.Add("Tur", typeof(string));
            // Text column. MasrafFisiGetir fills it with "Sil" for every loaded payment row.
            dtKasaHareketleri.Columns.Add("Sil", typeof(string));
            dtKasaHareketleri.Columns.Add("IslemTarihi", typeof(DateTime));
            // Bound once here, so later changes to dtKasaHareketleri show in the payment grid
            // without binding it again. The line table is bound only when a slip is loaded.
            grKapaliFatura.DataSource = dtKasaHareketleri;

            // Both flags start set, and the default VAT mode and report design are fixed before
            // the form is first cleared.
            CVCCalis = true;
            kayitIslemi = true;
            Kdv = "Dahil";
            DizaynKodu = "MasrafFisi";

            // The cash lookup is filled before Temizle runs, so its data source is present when
            // the form is first cleared.
            KasalariGetir();
            Temizle();
        }

        /// <summary>
        /// Fills the cash lookup with the active cash boxes of the branch, keyed by KasaID.
        /// </summary>
        void KasalariGetir()
        {
            try
            {
                Sorgu.Parameters.Clear();
                Sorgu.CommandType = CommandType.Text;
                // ISNULL(Aktif, 1) counts a box with no Aktif value as active. A box with no
                // SubeID is listed for every branch. Rows come back ordered by code.
                Sorgu.CommandText = "SELECT KasaID, KasaKod, KasaIsim FROM Kasalar WHERE ISNULL(Aktif, 1) = 1 AND (SubeID IS NULL OR SubeID = @SubeID) ORDER BY KasaKod";
                Sorgu.Parameters.AddWithValue("@SubeID", _Sirket.SubeID);
                DataTable dt = new DataTable();
                new SqlDataAdapter(Sorgu).Fill(dt);
                // The lookup takes the whole table as its data source. The key and display columns
                // are those of KasaID, KasaKod and KasaIsim.
                txtKapaliKasa.Properties.DataSource = dt;
            }
            catch (Exception ex)
            {
                // A query failure is logged through YKHata and not rethrown, so the form still
                // opens, with an empty cash lookup.
                Hata.YKHata.Kaydet(Sorgu, DateTime.Now.ToString(), this.ToString(), System.Reflection.MethodInfo.GetCurrentMethod().Name, Application.ProductVersion, ex.Message, ex.ToString());
            }
        }

        /// <summary>
        /// Loads a stored slip: the header into the boxes, its lines and its payments into the grids.
        /// The slip's ID goes to Tag and its number can then only be changed through the number dialog.
        /// </summary>
        public void MasrafFisiGetir(int faturaID)
        {
            try
            {
                // The flag is cleared before the form is emptied and filled and is restored in the
                // finally block, even on the early return below.
                CVCCalis = false;
                Temizle();

                Sorgu.Parameters.Clear();
                Sorgu.CommandType = CommandType.Text;
                // Subqueries add the group code and supplier code text next to their IDs. The
                // FaturaTuru = 'MF' filter means an ID belonging to another document type returns
                // no rows.
                Sorgu.CommandText = "SELECT F.*, (SELECT GrupKod FROM GrupKodlari G WHERE G.GrupKodID = F.GrupKodu1ID) GrupKod, (SELECT CariKod FROM Cariler C WHERE C.CariID = F.CariID) CariKod FROM Fatura F WHERE F.FaturaID = @FaturaID AND F.FaturaTuru = 'MF'";
                Sorgu.Parameters.AddWithValue("@FaturaID", faturaID);
                DataTable dtFis = new DataTable();
                new SqlDataAdapter(Sorgu).Fill(dtFis);
                // When no expense slip has this ID, the method stops here and the form stays as
                // Temizle left it.
                if (dtFis.Rows.Count == 0)
                    return;
                DataRow fis = dtFis.Rows[0];

                // Tag now holds the stored ID. Kaydet checks it against "-1" to choose between
                // inserting and updating the header.
                Tag = faturaID;
                txtFisNo.Text = Convert.ToString(fis["FaturaNo"]);
                // A stored slip keeps its number. Kaydet draws a new number only when this box is
                // empty.
                txtFisNo.Properties.ReadOnly = true;
                txtTarih.DateTime = Convert.ToDateTime(fis["FaturaTarihi"]);
                txtSaat.Text = Convert.ToString(fis["FaturaSaati"]);
                txtAciklama.Text = Convert.ToString(fis["Aciklama1"]);
                // The group code box is filled only when the slip has a group. Otherwise it keeps
                // whatever Temizle left.
                if (fis["GrupKodu1ID"] != DBNull.Value)
                {
                    txtGrupKodu1.Tag = Convert.ToInt32(fis["GrupKodu1ID"]);
                    txtGrupKodu1.Text = Convert.ToString(fis["GrupKod"]);
                }

                // The supplier panel is shown only for a positive CariID. Kaydet writes or removes
                // the supplier entry only while this panel is visible, so a slip without a
                // supplier never touches CariHareketleri.
                if (fis["CariID"] != DBNull.Value && Convert.ToInt32(fis["CariID"]) > 0)
                {
                    panelCari.Visible = true;
                    btnCariAc.Text = "Cari <<";
                    txtCariKodu.Tag = Convert.ToInt32(fis["CariID"]);
                    txtCariKodu.Text = Convert.ToString(fis["CariKod"]);
                    txtCariIsmi.Text = Convert.ToString(fis["CariIsim"]);
                    txtAdres.Text = Convert.ToString(fis["CariAdres"]);
                    txtVergiDairesi.Text = Convert.ToString(fis["CariVergiDairesi"]);
                    txtVergiNumarasi.Text = Convert.ToString(fis["CariVergiNumarasi"]);
                    txtTelefon1.Text = Convert.ToString(fis["CariTelefon"]);
                    txtCepTelefonu.Text = Convert.ToString(fis["CariCepTelefonu"]);
                    txtIl.Text = Convert.ToString(fis["CariIl"]);
                    txtIlce.Text = Convert.ToString(fis["CariIlce"]);
                    txtUlke.Text = Convert.ToString(fis["CariUlke"]);
                }
                // A NULL flag reads as unchecked. Saving the slip again would then remove its
                // supplier entry, as long as the supplier panel is shown.
                txtCariHareketineIslensin.Checked = fis["CariHareketineIslensin"] != DBNull.Value && Convert.ToBoolean(fis["CariHareketineIslensin"]);

                Sorgu.Parameters.Clear();
                Sorgu.CommandType = CommandType.Text;
                // Soft-deleted lines (Silindi = 1) are left out. The stock code comes through a
                // subquery on Stoklar. Lines come back ordered by their stored Sira.
                Sorgu.CommandText = "SELECT SH.StokHareketleriID, SH.Sira, (SELECT StokKod FROM Stoklar S WHERE S.StokID = SH.StokID) StokKod, SH.StokIsim, SH.Miktar, SH.Birim, SH.Fiyat, SH.Kdv, SH.KdvDahil, SH.KdvTutari, SH.Tutar FROM StokHareketleri SH WHERE SH.UstID = @UstID AND SH.Tip = 'MF' AND SH.Silindi = 0 ORDER BY SH.Sira";
                Sorgu.Parameters.AddWithValue("@UstID", faturaID);
                DataTable dtSatirlar = new DataTable();
                new SqlDataAdapter(Sorgu).Fill(dtSatirlar);

                dtKalemler.Rows.Clear();
                // Lines are renumbered from 1 as they are read. Stored Sira values 1, 3 and 7
                // become 1, 2 and 3, and that new Sira is what the next save writes back.
                GercekSirasi = 0;
                foreach (DataRow satir in dtSatirlar.Rows)
                {
                    DataRow dr = dtKalemler.NewRow();
                    GercekSirasi++;
                    dr["ID"] = satir["StokHareketleriID"];
                    // Sira and GercekSira get the same running number on load.
                    dr["Sira"] = GercekSirasi;
                    dr["GercekSira"] = GercekSirasi;
                    dr["StokKod"] = satir["StokKod"];
                    dr["StokIsim"] = satir["StokIsim"];
                    dr["Miktar"] = satir["Miktar"];
                    // TemelMiktar is copied from Miktar, matching the save path, which sends the
                    // quantity as both Miktar and TemelMiktar.
                    dr["TemelMiktar"] = satir["Miktar"];
                    dr["Birim"] = satir["Birim"];
                    dr["Fiyat"] = satir["Fiyat"];
                    dr["Kdv"] = satir["Kdv"];
                    dr["KdvDahil"] = satir["KdvDahil"];
                    dr["KdvTutari"] = satir["KdvTutari"];
                    dr["Tutar"] = satir["Tutar"];
                    dtKalemler.Rows.Add(dr);
                }
                // Marks the loaded lines as unchanged, so they are the baseline of any later
                // edits.
                dtKalemler.AcceptChanges();
                // The line grid is bound here and not in the constructor, so gvKalemler shows the
                // lines once a stored slip is loaded.
                grKalemler.DataSource = dtKalemler;

                Sorgu.Parameters.Clear();
                Sorgu.CommandType = CommandType.Text;
                // Only payment rows not marked Silindi are loaded, in ID order, each with the date
                // it was entered.
                Sorgu.CommandText = "SELECT ID, KodID, Kod, Isim, Tutar, Tur, IslemTarihi FROM FaturaKapali WHERE UstID = @UstID AND Silindi = 0 ORDER BY ID";
                Sorgu.Parameters.AddWithValue("@UstID", faturaID);
                DataTable dtOdemeler = new DataTable();
                new SqlDataAdapter(Sorgu).Fill(dtOdemeler);
                foreach (DataRow odeme in dtOdemeler.Rows)
                {
                    DataRow rw = dtKasaHareketleri.NewRow();
                    rw["ID"] = odeme["ID"];
                    rw["KodID"] = odeme["KodID"];
                    rw["Kod"] = odeme["Kod"];
                    rw["Isim"] = odeme["Isim"];
                    rw["Tutar"] = odeme["Tutar"];
                    rw["Tur"] = odeme["Tur"];
                    // Each loaded row gets the text "Sil" in its Sil column.
                    rw["Sil"] = "Sil";
                    rw["IslemTarihi"] = odeme["IslemTarihi"];
                    dtKasaHareketleri.Rows.Add(rw);
                }
                // Marks the loaded payment rows as unchanged. Kaydet still sends every row on each
                // save.
                dtKasaHareketleri.AcceptChanges();

                // Deletions queued for a previous slip must not run against this one, so both
                // lists are emptied.
                silinenKayitlar.Clear();
                silinenKasaKayitlari.Clear();
                // Totals are recomputed after both grids are filled.
                AltToplamlariHesapla();

                // Saving stays off until something changes. New, delete and line removal become
                // available for the loaded slip.
                btnKaydet.Enabled = false;
                btnYeniFatura.Enabled = true;
                btnFaturaSil.Enabled = true;
                btnSatirSil.Enabled = true;
            }
            catch (Exception ex)
            {
                Hata.YKHata.Kaydet(Sorgu, DateTime.Now.ToString(), this.ToString(), System.Reflection.MethodInfo.GetCurrentMethod().Name, Application.ProductVersion, ex.Message, ex.ToString());
            }
            finally
            {
                CVCCalis = true;
            }
        }

        /// <summary>
        /// The customer picker closes: the picked account is loaded into the supplier boxes.
        /// </summary>
        void frm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The handler expects to be wired to a FrmRehCariRehber, so sender is cast to that
            // type.
            FrmRehCariRehber frm = (FrmRehCariRehber)sender;
            // An ID of 0 or less means the picker closed without a choice, and the form is left as
            // it was.
            if (frm.ID > 0)
            {
                CariBilgileriniGetir(frm.ID);
                // Marks the form as changed after the supplier boxes are refilled.
                DegisiklikYapildi(null, null);
            }
        }

        /// <summary>
        /// Clears the form for a new slip without writing anything.
        /// </summary>
        void btnYeni_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // StokHareketleri is the case in Kaydet that clears the form and returns. It still
            // goes through Kaydet's date and supplier-lock checks first.
            Kaydet(btnKaydet, IDUtils.Fatura.KayitIslemi.StokHareketleri);
        }

        /// <summary>
        /// Runs one of three actions, chosen by islem: Sil deletes the slip, StokHareketleri only
        /// clears the form, and any other value saves it. sender must be a SimpleButton on the save
        /// path, because it is disabled after a save. A failed cast throws inside the try, which
        /// rolls the whole save back.
        /// </summary>
        void Kaydet(object sender, KayitIslemi islem)
        {
            // Every write below runs inside this one transaction. Only the delete path, the
            // cash-movements case and the end of a save call Commit. Any return before that leaves the transaction uncommitted,
            // and disposing it at the end of the using block rolls back whatever was written. So
            // the early returns for the date, lock and line checks leave the database as it was.
            using (SqlTransaction tr = Baglanti.BeginTransaction())
            {
                // The transaction is set on the shared command. While a local transaction is open
                // on a SqlConnection, SqlClient runs a command on it only if the command carries
                // that transaction, which includes the lock check below.
                Sorgu.Transaction = tr;
                try
                {
                    // Both dates go through a "yyyy-MM-dd" string and back, which drops the time
                    // of day. A slip dated yesterday at 23:59 differs from today, and it is
                    // refused when the IslemDuzenleme right is set. The check runs for every
                    // action, including delete and clear.
                    if (yetki.IslemDuzenleme && Convert.ToDateTime(txtTarih.DateTime.ToString("yyyy-MM-dd")) != Convert.ToDateTime(DateTime.Now.ToString("yyyy-MM-dd")))
                    {
                        new FrmTamam("Çalışma Günü Dışındaki Kayıtları Düzenleme Yetkiniz Yok ...").ShowDialog();
                        return;
                    }
                    // The lock is checked only when the supplier panel is shown and a code is
                    // entered. A slip without a supplier skips it.
                    if (panelCari.Visible)
                        if (txtCariKodu.Text.Trim().Length > 0)
                        {
                            // Receives the shared command, which already carries the transaction,
                            // so the check can run on the same connection.
                            if (YKUtilss.CariKilitKontrol(Convert.ToInt32(txtCariKodu.Tag), Sorgu))
                            {
                                MessageBox.Show("Cari Kilitli! İşlem yapamazsınız.", "Uyarı", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                return;
                            }
                        }
                    switch (islem)
                    {
                        case KayitIslemi.Sil:
                            // Throwing here lands in the catch below, which rolls back the unused
                            // transaction and logs the message.
                            if (!yetki.MasrafFisiSil)
                                throw new Exception("Yetki kısıtı, işlem yapamazsınız.");
                            // Answering No returns before any write, and disposing the transaction
                            // ends it.
                            DialogResult sonuc = MessageBox.Show("Masraf Fişini silmek istediğinizden emin misiniz?", "Seçim", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                            if (sonuc == DialogResult.No)
                                return;
                            //SİLME KODLARI
                            Sorgu.Parameters.Clear();
                            // Deletion is done by p_MasrafFisi_Sil with the slip ID from Tag and
                            // the user name.
                            Sorgu.CommandType = CommandType.StoredProcedure;
                            Sorgu.CommandText = "p_MasrafFisi_Sil";
                            Sorgu.Parameters.AddWithValue("@ID", Convert.ToInt32(this.Tag));
                            Sorgu.Parameters.AddWithValue("@Kullanici", _Sirket.KullaniciAdi);
                            Sorgu.ExecuteNonQuery();
                            // Commit runs before the form is cleared, so the deletion is stored
                            // even if clearing the form fails afterwards.
                            tr.Commit();
                            // KAYIT EKRANI
                            Temizle();
                            btnYeniFatura.Enabled = false;
                            btnFaturaSil.Enabled = false;
                            btnKaydet.Enabled = true;
                            btnVazgec.Enabled = true;
                            DegisiklikYapildi(null, null);
                            // Called with null arguments to run the supplier code leave handler on
                            // the cleared box.
                            txtCariKodu_Leave(null, null);

                            return;
                        case KayitIslemi.StokHareketleri:
                            // The clear-only case writes nothing. Returning leaves the transaction
                            // uncommitted, and it is disposed with nothing in it.
                            Temizle();
                            btnYeniFatura.Enabled = false;
                            btnFaturaSil.Enabled = false;
                            DegisiklikYapildi(null, null);
                            txtCariKodu_Leave(null, null);
                            return;
                        default:
                            // A slip with no lines is refused and focus moves to the line grid.
                            if (gvKalemler.RowCount == 0)
                            {
                                MessageBox.Show("Ürün eklemeden kayıt işlemi yapamazsınız.", "Uyarı", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                grKalemler.Select();
                                grKalemler.Focus();
                                return;
                            }
                            // Saving needs MasrafFisiKaydet. Saving a slip that already has a
                            // positive ID also needs MasrafFisiDuzenle.
                            if (!yetki.MasrafFisiKaydet)
                                throw new Exception("Yetki kısıtı, işlem yapamazsınız.");
                            if (!yetki.MasrafFisiDuzenle && Convert.ToInt32(this.Tag) > 0)
                                throw new Exception("Düzenleme Yetkiniz Yok, işlem yapamazsınız.");
                            //---------------------------STOK KODU BOŞ OLANLARIN UYARISI------------------------------//
                            for (int i = 0; i < gvKalemler.RowCount; i++)
                            {
                                // The first line with a blank code or blank name, after trimming,
                                // stops the whole save. Its code and name are shown in the
                                // warning.
                                if (Convert.ToString(gvKalemler.GetRowCellValue(i, colStokKodu)).Trim().Length == 0 || Convert.ToString(gvKalemler.GetRowCellValue(i, colStokIsim)).Trim().Length == 0)
                                {
                                    MessageBox.Show("Hizmet Listesinde Bu Hizmet Kodu İle Eşleşen Hizmet  Bulunamadı !!! \n\nHizmet Kodu : " + Convert.ToString(gvKalemler.GetRowCellValue(i, colStokKodu)).Trim()+ "\nHimet Adi : " + Convert.ToString(gvKalemler.GetRowCellValue(i, colStokIsim)).Trim()  , "UYARI", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                    return;
                                }
                            }
                            // When the multiple option is checked, the count box says how many
                            // slips are written. Pass 0 is the slip on screen and every later pass
                            // is a dated copy of it.
                            if (chCokluMasrafUret.Checked)
                            {
                                #region ÇOKLU MASRAF ÜRET ÇOKLU
                                // Value is a decimal, so the loop runs for each whole number i
                                // below it. A count of 3 gives passes 0, 1 and 2: the screen slip
                                // and two copies.
                                for (int i = 0; i < nmUpDownMasrafFaturaAdet.Value; i++)
                                {
                                    // Only pass 0 updates the slip on screen and writes its
                                    // payment rows and queued deletions. The else branch writes
                                    // copies that use the same lines.
                                    if (i < 1)
                                    {
                                        // The first pass writes the receipt on screen. A number is
                                        // drawn only when the box is empty, so an edited receipt
                                        // keeps its number. p_fat_FaturaNoOlustur is called with
                                        // ID -1 and type MF, the same type the header is saved with.
                                        // The later passes are the dated copies of the else branch.
                                        if (txtFisNo.Text.Trim().Length == 0)
                                        {
                                            Sorgu.Parameters.Clear();
                                            Sorgu.CommandType = CommandType.StoredProcedure;
                                            Sorgu.CommandText = "p_fat_FaturaNoOlustur";
                                            Sorgu.Parameters.AddWithValue("@ID", "-1");
                                            Sorgu.Parameters.AddWithValue("@TIP", "MF");
                                            txtFisNo.Text = Convert.ToString(Sorgu.ExecuteScalar());
                                        }
                                        Sorgu.Parameters.Clear();
                                        Sorgu.CommandType = CommandType.StoredProcedure;
                                        Sorgu.CommandText = "p_fat_FaturaKaydet";
                                        // Tag "-1" sends -1, which asks the procedure to add a
                                        // header. Any other Tag sends the stored ID so the header
                                        // is updated.
                                        if (Convert.ToString(this.Tag) == "-1")
                                            Sorgu.Parameters.AddWithValue("@FaturaID", -1);
                                        else
                                            Sorgu.Parameters.AddWithValue("@FaturaID", Convert.ToInt32(this.Tag));
                                        Sorgu.Parameters.AddWithValue("@SubeID", _Sirket.SubeID);
                                        Sorgu.Parameters.AddWithValue("@FaturaTuru", "MF");
                                        Sorgu.Parameters.AddWithValue("@FaturaTipi", "M"); //Masraf Fişi Fatura Tipi
                                        Sorgu.Parameters.AddWithValue("@FaturaNo", txtFisNo.Text);
                                        // The date goes through a "yyyy-MM-dd" string so the
                                        // stored date has no time part. The time is sent
                                        // separately as FaturaSaati.
                                        Sorgu.Parameters.AddWithValue("@FaturaTarihi", Convert.ToDateTime(Convert.ToDateTime(txtTarih.EditValue).ToString("yyyy-MM-dd")));
                                        Sorgu.Parameters.AddWithValue("@FaturaSaati", txtSaat.EditValue);
                                        Sorgu.Parameters.AddWithValue("@VadeGunu", 0);
                                        Sorgu.Parameters.AddWithValue("@VadeTarihi", Convert.ToDateTime(Convert.ToDateTime(txtTarih.EditValue).ToString("yyyy-MM-dd")));
                                        // AK is "K" when nothing remains to pay and "A" otherwise.
                                        // A non-numeric remaining amount makes Convert.ToDecimal
                                        // throw, and the whole save is rolled back.
                                        if (Convert.ToDecimal(txtKalanTutar.Text) == 0)
                                            Sorgu.Parameters.AddWithValue("@AK", "K");
                                        else
                                            Sorgu.Parameters.AddWithValue("@AK", "A");//Masraf Fişi Tablosunda AK kolonu nvarchar olduğu için ve alanda boş bırakma durumu olmadığı için (Allow Null = FALSE) sorun çıktı

                                        // An empty group Tag is sent as null. Otherwise the group
                                        // ID stored in Tag by the loader or the group picker is
                                        // sent.
                                        Sorgu.Parameters.AddWithValue("@GrupKodu1ID", Convert.ToString(txtGrupKodu1.Tag).Length == 0 ? null : txtGrupKodu1.Tag);
                                        Sorgu.Parameters.AddWithValue("@GrupKodu2ID", null);
                                        Sorgu.Parameters.AddWithValue("@Muhasebelestirilmis", null);
                                        Sorgu.Parameters.AddWithValue("@FaturasiKesilmis", null);
                                        Sorgu.Parameters.AddWithValue("@FaturasiIptal", null);
                                        // The same checkbox decides below whether the supplier
                                        // entry is written or removed, so the stored flag and the
                                        // supplier entry agree.
                                        Sorgu.Parameters.AddWithValue("@CariHareketineIslensin", txtCariHareketineIslensin.Checked);
                                        Sorgu.Parameters.AddWithValue("@StokHareketineIslensin", null);
                                        Sorgu.Parameters.AddWithValue("@IskontoTutari", null);
                                        Sorgu.Parameters.AddWithValue("@IskontoOrani", null);
                                        Sorgu.Parameters.AddWithValue("@Dovizli", null);
                                        Sorgu.Parameters.AddWithValue("@DovizVarsayilanID", null);
                                        Sorgu.Parameters.AddWithValue("@DovizVarsayilanKur", null);
                                        Sorgu.Parameters.AddWithValue("@Toplam", null);
                                        // Totals come from the text of the total boxes, so those
                                        // boxes must hold numbers formatted for the current
                                        // culture, or the conversion throws and the save is rolled
                                        // back.
                                        Sorgu.Parameters.AddWithValue("@AraToplam", Convert.ToDecimal(txtAraToplam.Text));
                                        Sorgu.Parameters.AddWithValue("@SatirIskontosu", null);
                                        Sorgu.Parameters.AddWithValue("@HesaplananKdv", Convert.ToDecimal(txtKdvTutari.Text));
                                        Sorgu.Parameters.AddWithValue("@AltIskonto", null);
                                        Sorgu.Parameters.AddWithValue("@TevkifatTutari", null);
                                        Sorgu.Parameters.AddWithValue("@ToplamIskonto", null);
                                        // The same VAT total is sent as both the calculated VAT
                                        // and the VAT to pay.
                                        Sorgu.Parameters.AddWithValue("@OdenecekKdv", Convert.ToDecimal(txtKdvTutari.Text));
                                        Sorgu.Parameters.AddWithValue("@GenelToplam", Convert.ToDecimal(txtGenelToplam.Text));
                                        Sorgu.Parameters.AddWithValue("@PlasiyerID", null);
                                        // CariID is taken from the supplier box's Tag as it
                                        // stands, including when the supplier panel is hidden.
                                        Sorgu.Parameters.AddWithValue("@CariID", txtCariKodu.Tag);
                                        Sorgu.Parameters.AddWithValue("@CariIsim", txtCariIsmi.Text);
                                        Sorgu.Parameters.AddWithValue("@CariAdres", txtAdres.Text);
                                        Sorgu.Parameters.AddWithValue("@CariVergiDairesi", txtVergiDairesi.Text);
                                        Sorgu.Parameters.AddWithValue("@CariVergiNumarasi", txtVergiNumarasi.Text);
                                        Sorgu.Parameters.AddWithValue("@CariTelefon", txtTelefon1.Text);
                                        Sorgu.Parameters.AddWithValue("@CariCepTelefonu", txtCepTelefonu.Text);
                                        Sorgu.Parameters.AddWithValue("@CariIlce", txtIlce.Text);
                                        Sorgu.Parameters.AddWithValue("@CariIl", txtIl.Text);
                                        Sorgu.Parameters.AddWithValue("@CariUlke", txtUlke.Text);
                                        Sorgu.Parameters.AddWithValue("@TeslimCariID", null);
                                        Sorgu.Parameters.AddWithValue("@TeslimCariIsim", null);
                                        Sorgu.Parameters.AddWithValue("@TeslimCariAdres", null);
                                        Sorgu.Parameters.AddWithValue("@TeslimCariIlce", null);
                                        Sorgu.Parameters.AddWithValue("@TeslimCariIl", null);
                                        Sorgu.Parameters.AddWithValue("@TeslimCariUlke", null);
                                        Sorgu.Parameters.AddWithValue("@TeslimCariTelefon", null);
                                        Sorgu.Parameters.AddWithValue("@TeslimCariCepTelefonu", null);
                                        Sorgu.Parameters.AddWithValue("@Aciklama1", txtAciklama.Text);
                                        Sorgu.Parameters.AddWithValue("@Aciklama2", null);
                                        Sorgu.Parameters.AddWithValue("@Aciklama3", null);
                                        Sorgu.Parameters.AddWithValue("@Aciklama4", null);
                                        Sorgu.Parameters.AddWithValue("@Aciklama5", null);
                                        Sorgu.Parameters.AddWithValue("@Aciklama6", null);
                                        Sorgu.Parameters.AddWithValue("@KayitYapanKullanici", _Sirket.KullaniciAdi);
                                        Sorgu.Parameters.AddWithValue("@GelenIrsaliye", false);
                                        Sorgu.Parameters.AddWithValue("@Gecici", false);
                                        Sorgu.Parameters.AddWithValue("@GeciciID", -1);
                                        Sorgu.Parameters.AddWithValue("@dtKalemler", null);
                                        Sorgu.Parameters.AddWithValue("@dtFaturaKapali", null);
                                        // The procedure returns the header ID. Storing it in Tag
                                        // means the lines, supplier entry and payment rows below
                                        // all hang off the right header, and a later save updates
                                        // it instead of adding another.
                                        this.Tag = Convert.ToInt32(Sorgu.ExecuteScalar());
                                        // Marks the current lines as unchanged. The loop below
                                        // sends every named grid row whatever its row state.
                                        dtKalemler.AcceptChanges();
                                        #region STOK HAREKET KAYIT
                                        // Loops over the grid's rows, not the table, so the rows
                                        // are written in the order and filter the user currently
                                        // sees.
                                        for (int k = 0; k < gvKalemler.RowCount; k++)
                                            if (Convert.ToString(gvKalemler.GetRowCellValue(k, colStokIsim)).Length > 0)
                                            {
                                                Sorgu.Parameters.Clear();
                                                Sorgu.CommandType = CommandType.StoredProcedure;
                                                Sorgu.CommandText = "p_fat_StokHareketiKaydet";
                                                Sorgu.Parameters.AddWithValue("@UstID", Convert.ToInt32(this.Tag));
                                                // -1 is the ID this form gives rows that have no
                                                // database row yet (see the reset before the next
                                                // copy); any other value names the stored row. The
                                                // ID returned by the call is written back below, so
                                                // saving again updates these rows instead of adding
                                                // new ones.
                                                Sorgu.Parameters.AddWithValue("@StokHareketleriID", Convert.ToInt32(gvKalemler.GetRowCellValue(k, colID)));
                                                Sorgu.Parameters.AddWithValue("@SubeID", _Sirket.SubeID);
                                                // The stock code text is sent in the @StokID
                                                // parameter.
                                                Sorgu.Parameters.AddWithValue("@StokID", Convert.ToString(gvKalemler.GetRowCellValue(k, colStokKodu)));
                                                Sorgu.Parameters.AddWithValue("@StokIsim", Convert.ToString(gvKalemler.GetRowCellValue(k, colStokIsim)));
                                                Sorgu.Parameters.AddWithValue("@IslemTarihi", txtTarih.EditValue);
                                                Sorgu.Parameters.AddWithValue("@BelgeNo", txtFisNo.Text);
                                                Sorgu.Parameters.AddWithValue("@BelgeTipi", "MasrafFisi");
                                                Sorgu.Parameters.AddWithValue("@DepoID", null);
                                                Sorgu.Parameters.AddWithValue("@Plasiyer", null);
                                                // Every expense line is sent with GC "G".
                                                Sorgu.Parameters.AddWithValue("@GC", "G");
                                                Sorgu.Parameters.AddWithValue("@Miktar", Convert.ToDecimal(gvKalemler.GetRowCellValue(k, colMiktar)));
                                                Sorgu.Parameters.AddWithValue("@Birim", Convert.ToString(gvKalemler.GetRowCellValue(k, colBirim)));
                                                // The quantity and unit are sent again as the base
                                                // quantity and unit, so no unit conversion takes
                                                // place.
                                                Sorgu.Parameters.AddWithValue("@TemelMiktar", Convert.ToDecimal(gvKalemler.GetRowCellValue(k, colMiktar)));
                                                Sorgu.Parameters.AddWithValue("@TemelBirim", Convert.ToString(gvKalemler.GetRowCellValue(k, colBirim)));
                                                Sorgu.Parameters.AddWithValue("@Fiyat", Convert.ToDecimal(gvKalemler.GetRowCellValue(k, colFiyat)));
                                                Sorgu.Parameters.AddWithValue("@Tutar", Convert.ToDecimal(gvKalemler.GetRowCellValue(k, colTutar)));
                                                Sorgu.Parameters.AddWithValue("@DovizFiyat", null);
                                                Sorgu.Parameters.AddWithValue("@DovizID", null);
                                                Sorgu.Parameters.AddWithValue("@DovizTutar", null);
                                                Sorgu.Parameters.AddWithValue("@Aciklama", null);
                                                Sorgu.Parameters.AddWithValue("@KayitYapanKullanici", _Sirket.KullaniciAdi);
                                                Sorgu.Parameters.AddWithValue("@Kur", null);
                                                Sorgu.Parameters.AddWithValue("@Kdv", Convert.ToDecimal(gvKalemler.GetRowCellValue(k, colKdv)));
                                                Sorgu.Parameters.AddWithValue("@KdvDahil", Convert.ToString(gvKalemler.GetRowCellValue(k, colKdvDurumu)));
                                                Sorgu.Parameters.AddWithValue("@Iskonto1", null);
                                                Sorgu.Parameters.AddWithValue("@Iskonto2", null);
                                                Sorgu.Parameters.AddWithValue("@Iskonto3", null);
                                                Sorgu.Parameters.AddWithValue("@Iskonto4", null);
                                                Sorgu.Parameters.AddWithValue("@Iskonto5", null);
                                                Sorgu.Parameters.AddWithValue("@Iskonto6", null);
                                                Sorgu.Parameters.AddWithValue("@Vade", null);
                                                Sorgu.Parameters.AddWithValue("@TevkifatPay", null);
                                                Sorgu.Parameters.AddWithValue("@TevkifatPayda", null);
                                                Sorgu.Parameters.AddWithValue("@Aciklama1", null);
                                                Sorgu.Parameters.AddWithValue("@Aciklama2", null);
                                                Sorgu.Parameters.AddWithValue("@Aciklama3", null);
                                                Sorgu.Parameters.AddWithValue("@Aciklama4", null);
                                                Sorgu.Parameters.AddWithValue("@KdvliBirimFiyat", null);
                                                // The line amount is sent as both Tutar and
                                                // KdvliTutar, and the VAT amount separately.
                                                Sorgu.Parameters.AddWithValue("@KdvliTutar", Convert.ToDecimal(gvKalemler.GetRowCellValue(k, colTutar)));
                                                Sorgu.Parameters.AddWithValue("@IndirimliTutar", null);
                                                Sorgu.Parameters.AddWithValue("@IndirimTutari", null);
                                                Sorgu.Parameters.AddWithValue("@KdvTutari", Convert.ToDecimal(gvKalemler.GetRowCellValue(k, colKdvTutari)));
                                                Sorgu.Parameters.AddWithValue("@Islenmis", false);
                                                // Sira is the running number given on load or while
                                                // editing. It sets the stored order that
                                                // MasrafFisiGetir sorts by.
                                                Sorgu.Parameters.AddWithValue("@Sira", Convert.ToInt32(gvKalemler.GetRowCellValue(k, colSira)));
                                                // Seri is sent as the character 'H' and Tip as "MF",
                                                // the value the loader filters lines by.
                                                Sorgu.Parameters.AddWithValue("@Seri", 'H');
                                                Sorgu.Parameters.AddWithValue("@Tip", "MF");
                                                Sorgu.Parameters.AddWithValue("@Barkod", null);
                                                Sorgu.Parameters.AddWithValue("@KdvliIndirimliTutar", null);
                                                Sorgu.Parameters.AddWithValue("@GrupKodu1ID", txtGrupKodu1.Tag);
                                                Sorgu.Parameters.AddWithValue("@KdvsizBirimFiyat", 0);

                                                // The returned row ID replaces -1 in the grid.
                                                // Without this, every save would add the lines
                                                // again.
                                                gvKalemler.SetRowCellValue(k, colID, Convert.ToInt32(Sorgu.ExecuteScalar()));
                                            }
                                        #endregion
                                        #region CARİ HAREKET KAYIT
                                        // The supplier entry is handled only while the supplier
                                        // panel is shown. With the panel hidden, an entry written
                                        // earlier stays as it is.
                                        if (panelCari.Visible)
                                        {
                                            if (txtCariHareketineIslensin.Checked)
                                            {
                                                int cariID = Convert.ToInt32(txtCariKodu.Tag);
                                                Sorgu.Parameters.Clear();
                                                Sorgu.CommandType = CommandType.StoredProcedure;
                                                Sorgu.CommandText = "p_MasrafFisi_CariHareketiKaydet";
                                                Sorgu.Parameters.AddWithValue("@FaturaID", Convert.ToInt32(this.Tag));
                                                Sorgu.Parameters.AddWithValue("@SubeID", _Sirket.SubeID);
                                                Sorgu.Parameters.AddWithValue("@CariID", cariID);
                                                Sorgu.Parameters.AddWithValue("@Tarih", Convert.ToDateTime(txtTarih.EditValue));
                                                Sorgu.Parameters.AddWithValue("@VadeTarihi", Convert.ToDateTime(Convert.ToDateTime(txtTarih.EditValue).ToString("yyyy-MM-dd")));
                                                Sorgu.Parameters.AddWithValue("@FisNo", txtFisNo.Text);
                                                Sorgu.Parameters.AddWithValue("@HareketTipi", "MasrafFisi");
                                                // The whole grand total goes to the credit side (BA
                                                // "A", Alacak), with zero debit and zero
                                                // foreign-currency amounts.
                                                Sorgu.Parameters.AddWithValue("@BA", "A"); // islemTuru Artık Yeni Kaydediyoruz BA Kolonuna
                                                Sorgu.Parameters.AddWithValue("@Borc", 0);
                                                Sorgu.Parameters.AddWithValue("@Alacak", Convert.ToDecimal(txtGenelToplam.Text));
                                                Sorgu.Parameters.AddWithValue("@Aciklama", txtAciklama.Text);
                                                Sorgu.Parameters.AddWithValue("@DovizBorc", 0);
                                                Sorgu.Parameters.AddWithValue("@DovizAlacak", 0);
                                                Sorgu.Parameters.AddWithValue("@DovizID", null);
                                                Sorgu.Parameters.AddWithValue("@PlasiyerID", null);
                                                Sorgu.Parameters.AddWithValue("@KayitYapanKullanici", _Sirket.KullaniciAdi);
                                                Sorgu.ExecuteNonQuery();
                                            }
                                            else
                                            {
                                                Sorgu.Parameters.Clear();
                                                Sorgu.CommandType = CommandType.Text;
                                                // When the box is cleared, any supplier entry of
                                                // this slip is removed, so the flag stored on the
                                                // header and CariHareketleri agree.
                                                Sorgu.CommandText = "Delete From CariHareketleri Where UstID = @UstID and Baglanti = 'MasrafFisi'";
                                                Sorgu.Parameters.AddWithValue("@UstID", Convert.ToInt32(this.Tag));
                                                Sorgu.ExecuteNonQuery();
                                            }
                                        }
                                        #endregion

                                        #region Kalemleri Sil
                                        // Queued line deletions run after the current lines are
                                        // saved. Each ID goes to p_MasrafFisi_KalemSil with the
                                        // user name.
                                        foreach (object id in silinenKayitlar)
                                        {
                                            Sorgu.Parameters.Clear();
                                            Sorgu.CommandType = CommandType.StoredProcedure;
                                            Sorgu.CommandText = "p_MasrafFisi_KalemSil";
                                            Sorgu.Parameters.AddWithValue("@KalemID", id);
                                            Sorgu.Parameters.AddWithValue("@Kullanici", _Sirket.KullaniciAdi);
                                            Sorgu.ExecuteNonQuery();
                                        }
                                        #endregion

                                        // Marks the payment rows as unchanged. The loop below
                                        // still sends every row.
                                        dtKasaHareketleri.AcceptChanges();

                                        #region Kasa Hareketleri Kaydet
                                        // Each payment row is written, both new rows (ID -1) and
                                        // stored ones. The ID column tells the procedure which
                                        // case applies.
                                        foreach (DataRow dr in dtKasaHareketleri.Rows)
                                        {
                                            Sorgu.Parameters.Clear();
                                            Sorgu.CommandType = CommandType.StoredProcedure;
                                            Sorgu.CommandText = "p_MasrafFisi_KapaliKismi";
                                            Sorgu.Parameters.AddWithValue("@SubeID", _Sirket.SubeID);
                                            Sorgu.Parameters.AddWithValue("@HareketTipi", "C"); // Masraf Fişi kapalı kısım Hareketi
                                            // The row's current ID is sent, so a stored row is
                                            // updated and a new row is added.
                                            Sorgu.Parameters.AddWithValue("@ID", Convert.ToInt32(dr["ID"]));
                                            Sorgu.Parameters.AddWithValue("@UstID", Convert.ToInt32(this.Tag));
                                            Sorgu.Parameters.AddWithValue("@KodID", Convert.ToString(dr["KodID"]));
                                            Sorgu.Parameters.AddWithValue("@Kod", Convert.ToString(dr["Kod"]));
                                            Sorgu.Parameters.AddWithValue("@Isim", Convert.ToString(dr["Isim"]));
                                            Sorgu.Parameters.AddWithValue("@Tutar", Convert.ToDecimal(dr["Tutar"]));
                                            Sorgu.Parameters.AddWithValue("@Tur", Convert.ToString(dr["Tur"]));
                                            // The stored time joins the row's own date with the
                                            // slip's time box. A row dated day 5 with a time box
                                            // of "14:30" is stored as day 5 at 14:30:00. A time
                                            // box that cannot be parsed throws and rolls back the
                                            // save.
                                            Sorgu.Parameters.AddWithValue("@Tarih", Convert.ToDateTime(Convert.ToDateTime(dr["IslemTarihi"]).ToString("yyyy-MM-dd") + " " + Convert.ToDateTime(txtSaat.Text).TimeOfDay.ToString()));
                                            Sorgu.Parameters.AddWithValue("@Kullanici", _Sirket.KullaniciAdi);
                                            // A payment row is tied to the supplier only while
                                            // posting to the supplier account is checked.
                                            // Otherwise CariID is sent as null.
                                            if (txtCariHareketineIslensin.Checked)
                                                Sorgu.Parameters.AddWithValue("@CariID", Convert.ToInt32(txtCariKodu.Tag));
                                            else
                                                Sorgu.Parameters.AddWithValue("@CariID", null);
                                            // The returned ID is written into the row, so saving
                                            // again updates it instead of adding a duplicate.
                                            dr["ID"] = Convert.ToInt32(Sorgu.ExecuteScalar());
                                        }
                                        #endregion

                                        // Queued payment deletions run after the remaining payment
                                        // rows are written. Each ID goes to
                                        // p_MasrafFisi_KapaliKalemSil.
                                        foreach (object id in silinenKasaKayitlari)
                                        {
                                            Sorgu.Parameters.Clear();
                                            Sorgu.CommandType = CommandType.StoredProcedure;
                                            Sorgu.CommandText = "p_MasrafFisi_KapaliKalemSil";
                                            Sorgu.Parameters.AddWithValue("@KalemID", id);
                                            Sorgu.Parameters.AddWithValue("@Kullanici", _Sirket.KullaniciAdi);
                                            Sorgu.ExecuteNonQuery();
                                        }
                                        // The copies write their own headers and lines with ID -1,
                                        // so the receipt on screen is not reset and the form is
                                        // left showing it.
                                        if (i < 0)
                                        {
                                            txtFisNo.Text = "";
                                            this.Tag = -1;
                                            for (int k = 0; k < gvKalemler.RowCount; k++)
                                            {
                                                gvKalemler.SetRowCellValue(k, colID, -1);
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // Each copy draws a fresh number, with the same -1 and MF
                                        // arguments as the screen slip.
                                        string belgeSeriNo = "";
                                        Sorgu.Parameters.Clear();
                                        Sorgu.CommandType = CommandType.StoredProcedure;
                                        Sorgu.CommandText = "p_fat_FaturaNoOlustur";
                                        Sorgu.Parameters.AddWithValue("@ID", "-1");
                                        Sorgu.Parameters.AddWithValue("@TIP", "MF");
                                        belgeSeriNo = Convert.ToString(Sorgu.ExecuteScalar());
                                        // The copy's date is the slip date moved by i times the
                                        // step in nmUpDownRakam, in the unit chosen in cBoxAyGun.
                                        DateTime date = new DateTime();
                                        // The unit is matched on the box's display text: "Gün",
                                        // "Hafta", "Ay" or "Yıl".
                                        switch (cBoxAyGun.Text)
                                        {
                                            case "Gün":
                                                date = Convert.ToDateTime(txtTarih.EditValue);
                                                // For days with a step of 2, pass i = 3 gives 3 * 2
                                                // = 6 days after the slip date.
                                                date = date.AddDays(i * Convert.ToInt32(nmUpDownRakam.Value));
                                                break;
                                            case "Hafta":
                                                date = Convert.ToDateTime(txtTarih.EditValue);
                                                // For weeks with a step of 2, pass i = 3 gives 3 * 7
                                                // * 2 = 42 days after the slip date.
                                                date = date.AddDays(i * 7 * Convert.ToInt32(nmUpDownRakam.Value));
                                                break;
                                            case "Ay":
                                                date = Convert.ToDateTime(txtTarih.EditValue);
                                                // AddMonths keeps the day where it can and otherwise
                                                // uses the month's last day. With a step of 1, a
                                                // slip on day 31 gives day 30 in a 30-day month.
                                                date = date.AddMonths(i * Convert.ToInt32(nmUpDownRakam.Value));
                                                break;
                                            case "Yıl":
                                                date = Convert.ToDateTime(txtTarih.EditValue);
                                                date = date.AddYears(i * Convert.ToInt32(nmUpDownRakam.Value));
                                                break;
                                            // Any other text leaves date at its default value, 1
                                            // January of year 1, and that date is then used for
                                            // the copy.
                                            default:
                                                break;
                                        }
                                        Sorgu.Parameters.Clear();
                                        Sorgu.CommandType = CommandType.StoredProcedure;
                                        Sorgu.CommandText = "p_fat_FaturaKaydet";

                                        // A copy always gets a new header. Its ID goes to ftID,
                                        // and Tag keeps the screen slip's ID.
                                        Sorgu.Parameters.AddWithValue("@FaturaID", -1);
                                        Sorgu.Parameters.AddWithValue("@SubeID", _Sirket.SubeID);
                                        Sorgu.Parameters.AddWithValue("@FaturaTuru", "MF");
                                        Sorgu.Parameters.AddWithValue("@FaturaTipi", "M"); //Masraf Fişi Fatura Tipi
                                        Sorgu.Parameters.AddWithValue("@FaturaNo", belgeSeriNo);
                                        Sorgu.Parameters.AddWithValue("@FaturaTarihi", Convert.ToDateTime(date.ToString("yyyy-MM-dd")));
                                        Sorgu.Parameters.AddWithValue("@FaturaSaati", txtSaat.EditValue);
                                        Sorgu.Parameters.AddWithValue("@VadeGunu", 0);
                                        Sorgu.Parameters.AddWithValue("@VadeTarihi", Convert.ToDateTime(date.ToString("yyyy-MM-dd")));
                                        // A copy's AK is always "A", whatever the remaining
                                        // amount. It carries no payment rows.
                                        Sorgu.Parameters.AddWithValue("@AK", "A");

                                        Sorgu.Parameters.AddWithValue("@GrupKodu1ID", Convert.ToString(txtGrupKodu1.Tag).Length == 0 ? null : txtGrupKodu1.Tag);
                                        Sorgu.Parameters.AddWithValue("@GrupKodu2ID", null);
                                        Sorgu.Parameters.AddWithValue("@Muhasebelestirilmis", null);
                                        Sorgu.Parameters.AddWithValue("@FaturasiKesilmis", null);
                                        Sorgu.Parameters.AddWithValue("@FaturasiIptal", null);
                                        Sorgu.Parameters.AddWithValue("@CariHareketineIslensin", txtCariHareketineIslensin.Checked);
                                        Sorgu.Parameters.AddWithValue("@StokHareketineIslensin", null);
                                        Sorgu.Parameters.AddWithValue("@IskontoTutari", null);
                                        Sorgu.Parameters.AddWithValue("@IskontoOrani", null);
                                        Sorgu.Parameters.AddWithValue("@Dovizli", null);
                                        Sorgu.Parameters.AddWithValue("@DovizVarsayilanID", null);
                                        Sorgu.Parameters.AddWithValue("@DovizVarsayilanKur", null);
                                        Sorgu.Parameters.AddWithValue("@Toplam", null);
                                        Sorgu.Parameters.AddWithValue("@AraToplam", Convert.ToDecimal(txtAraToplam.Text));//masraf fişinde iskonto yok
                                        Sorgu.Parameters.AddWithValue("@SatirIskontosu", null);
                                        // A copy sends the calculated VAT as null and the VAT to
                                        // pay from the VAT box.
                                        Sorgu.Parameters.AddWithValue("@HesaplananKdv", null);
                                        Sorgu.Parameters.AddWithValue("@AltIskonto", null);
                                        Sorgu.Parameters.AddWithValue("@TevkifatTutari", null);
                                        Sorgu.Parameters.AddWithValue("@ToplamIskonto", null);
                                        Sorgu.Parameters.AddWithValue("@OdenecekKdv", Convert.ToDecimal(txtKdvTutari.Text));
                                        Sorgu.Parameters.AddWithValue("@GenelToplam", Convert.ToDecimal(txtGenelToplam.Text));
                                        Sorgu.Parameters.AddWithValue("@PlasiyerID", null);
                                        Sorgu.Parameters.AddWithValue("@CariID", txtCariKodu.Tag);
                                        Sorgu.Parameters.AddWithValue("@CariIsim", txtCariIsmi.Text);
                                        Sorgu.Parameters.AddWithValue("@CariAdres", txtAdres.Text);
                                        Sorgu.Parameters.AddWithValue("@CariVergiDairesi", txtVergiDairesi.Text);
                                        Sorgu.Parameters.AddWithValue("@CariVergiNumarasi", txtVergiNumarasi.Text);
                                        Sorgu.Parameters.AddWithValue("@CariTelefon", txtTelefon1.Text);
                                        Sorgu.Parameters.AddWithValue("@CariCepTelefonu", txtCepTelefonu.Text);
                                        Sorgu.Parameters.AddWithValue("@CariIlce", txtIlce.Text);
                                        Sorgu.Parameters.AddWithValue("@CariIl", txtIl.Text);
                                        Sorgu.Parameters.AddWithValue("@CariUlke", txtUlke.Text);
                                        Sorgu.Parameters.AddWithValue("@TeslimCariID", null);
                                        Sorgu.Parameters.AddWithValue("@TeslimCariIsim", null);
                                        Sorgu.Parameters.AddWithValue("@TeslimCariAdres", null);
                                        Sorgu.Parameters.AddWithValue("@TeslimCariIlce", null);
                                        Sorgu.Parameters.AddWithValue("@TeslimCariIl", null);
                                        Sorgu.Parameters.AddWithValue("@TeslimCariUlke", null);
                                        Sorgu.Parameters.AddWithValue("@TeslimCariTelefon", null);
                                        Sorgu.Parameters.AddWithValue("@TeslimCariCepTelefonu", null);
                                        Sorgu.Parameters.AddWithValue("@Aciklama1", txtAciklama.Text);
                                        Sorgu.Parameters.AddWithValue("@Aciklama2", null);
                                        Sorgu.Parameters.AddWithValue("@Aciklama3", null);
                                        Sorgu.Parameters.AddWithValue("@Aciklama4", null);
                                        Sorgu.Parameters.AddWithValue("@Aciklama5", null);
                                        Sorgu.Parameters.AddWithValue("@Aciklama6", null);
                                        Sorgu.Parameters.AddWithValue("@KayitYapanKullanici", _Sirket.KullaniciAdi);
                                        Sorgu.Parameters.AddWithValue("@GelenIrsaliye", false);
                                        Sorgu.Parameters.AddWithValue("@Gecici", false);
                                        Sorgu.Parameters.AddWithValue("@GeciciID", -1);
                                        Sorgu.Parameters.AddWithValue("@dtKalemler", null);
                                        Sorgu.Parameters.AddWithValue("@dtFaturaKapali", null);
                                        // ftID ties this copy's lines and supplier entry to its
                                        // own header.
                                        int ftID = Convert.ToInt32(Sorgu.ExecuteScalar());

                                        dtKalemler.AcceptChanges();
                                        #region STOK HAREKET VE KALEM KAYIT
                                        for (int k = 0; k < gvKalemler.RowCount; k++)
                                            if (Convert.ToString(gvKalemler.GetRowCellValue(k, colStokIsim)).Length > 0)
                                            {
                                                Sorgu.Parameters.Clear();
                                                Sorgu.CommandType = CommandType.StoredProcedure;
                                                Sorgu.CommandText = "p_fat_StokHareketiKaydet";
                                                Sorgu.Parameters.AddWithValue("@UstID", ftID);
                                                // Lines of a copy are always added as new rows (-1),
                                                // under the copy's header, date and number. The grid
                                                // IDs are not changed.
                                                Sorgu.Parameters.AddWithValue("@StokHareketleriID", -1);
                                                Sorgu.Parameters.AddWithValue("@SubeID", _Sirket.SubeID);
                                                Sorgu.Parameters.AddWithValue("@StokID", Convert.ToString(gvKalemler.GetRowCellValue(k, colStokKodu)));
                                                Sorgu.Parameters.AddWithValue("@StokIsim", Convert.ToString(gvKalemler.GetRowCellValue(k, colStokIsim)));
                                                // The copy's line date is taken without time, unlike
                                                // the screen slip, which sends the date box value as
                                                // it is.
                                                Sorgu.Parameters.AddWithValue("@IslemTarihi", Convert.ToDateTime(date.ToString("yyyy-MM-dd")));
                                                Sorgu.Parameters.AddWithValue("@BelgeNo", belgeSeriNo);
                                                Sorgu.Parameters.AddWithValue("@BelgeTipi", "MasrafFisi");
                                                Sorgu.Parameters.AddWithValue("@DepoID", null);
                                                Sorgu.Parameters.AddWithValue("@Plasiyer", null);
                                                Sorgu.Parameters.AddWithValue("@GC", "G");
                                                Sorgu.Parameters.AddWithValue("@Miktar", Convert.ToDecimal(gvKalemler.GetRowCellValue(k, colMiktar)));
                                                Sorgu.Parameters.AddWithValue("@Birim", Convert.ToString(gvKalemler.GetRowCellValue(k, colBirim)));
                                                Sorgu.Parameters.AddWithValue("@TemelMiktar", Convert.ToDecimal(gvKalemler.GetRowCellValue(k, colMiktar)));
                                                Sorgu.Parameters.AddWithValue("@TemelBirim", Convert.ToString(gvKalemler.GetRowCellValue(k, colBirim)));
                                                Sorgu.Parameters.AddWithValue("@Fiyat", Convert.ToDecimal(gvKalemler.GetRowCellValue(k, colFiyat)));
                                                Sorgu.Parameters.AddWithValue("@Tutar", Convert.ToDecimal(gvKalemler.GetRowCellValue(k, colTutar)));
                                                Sorgu.Parameters.AddWithValue("@DovizFiyat", null);
                                                Sorgu.Parameters.AddWithValue("@DovizID", null);
                                                Sorgu.Parameters.AddWithValue("@DovizTutar", null);
                                                Sorgu.Parameters.AddWithValue("@Aciklama", null);
                                                Sorgu.Parameters.AddWithValue("@KayitYapanKullanici", _Sirket.KullaniciAdi);
                                                Sorgu.Parameters.AddWithValue("@Kur", null);
                                                Sorgu.Parameters.AddWithValue("@Kdv", Convert.ToDecimal(gvKalemler.GetRowCellValue(k, colKdv)));
                                                Sorgu.Parameters.AddWithValue("@KdvDahil", Convert.ToString(gvKalemler.GetRowCellValue(k, colKdvDurumu)));
                                                Sorgu.Parameters.AddWithValue("@Iskonto1", null);
                                                Sorgu.Parameters.AddWithValue("@Iskonto2", null);
                                                Sorgu.Parameters.AddWithValue("@Iskonto3", null);
                                                Sorgu.Parameters.AddWithValue("@Iskonto4", null);
                                                Sorgu.Parameters.AddWithValue("@Iskonto5", null);
                                                Sorgu.Parameters.AddWithValue("@Iskonto6", null);
                                                Sorgu.Parameters.AddWithValue("@Vade", null);
                                                Sorgu.Parameters.AddWithValue("@TevkifatPay", null);
                                                Sorgu.Parameters.AddWithValue("@TevkifatPayda", null);
                                                Sorgu.Parameters.AddWithValue("@Aciklama1", null);
                                                Sorgu.Parameters.AddWithValue("@Aciklama2", null);
                                                Sorgu.Parameters.AddWithValue("@Aciklama3", null);
                                                Sorgu.Parameters.AddWithValue("@Aciklama4", null);
                                                Sorgu.Parameters.AddWithValue("@KdvliBirimFiyat", null);
                                                Sorgu.Parameters.AddWithValue("@KdvliTutar", Convert.ToDecimal(gvKalemler.GetRowCellValue(k, colTutar)));
                                                Sorgu.Parameters.AddWithValue("@IndirimliTutar", null);
                                                Sorgu.Parameters.AddWithValue("@IndirimTutari", null);
                                                Sorgu.Parameters.AddWithValue("@KdvTutari", Convert.ToDecimal(gvKalemler.GetRowCellValue(k, colKdvTutari)));
                                                Sorgu.Parameters.AddWithValue("@Islenmis", false);
                                                Sorgu.Parameters.AddWithValue("@Sira", Convert.ToInt32(gvKalemler.GetRowCellValue(k, colSira)));
                                                Sorgu.Parameters.AddWithValue("@Seri", 'H');
                                                Sorgu.Parameters.AddWithValue("@Tip", "MF");
                                                Sorgu.Parameters.AddWithValue("@Barkod", null);
                                                Sorgu.Parameters.AddWithValue("@KdvliIndirimliTutar", null);
                                                Sorgu.Parameters.AddWithValue("@GrupKodu1ID", txtGrupKodu1.Tag);
                                                Sorgu.Parameters.AddWithValue("@KdvsizBirimFiyat", 0);

                                                // The returned ID is not used, so the grid keeps the
                                                // IDs of the screen slip's lines.
                                                Sorgu.ExecuteNonQuery();
                                            }
                                        #endregion
                                        if (panelCari.Visible)
                                        {
                                            if (txtCariHareketineIslensin.Checked)
                                            {
                                                int cariID = Convert.ToInt32(txtCariKodu.Tag);
                                                Sorgu.Parameters.Clear();
                                                Sorgu.CommandType = CommandType.StoredProcedure;
                                                Sorgu.CommandText = "p_MasrafFisi_CariHareketiKaydet";
                                                Sorgu.Parameters.AddWithValue("@FaturaID", ftID);
                                                Sorgu.Parameters.AddWithValue("@SubeID", _Sirket.SubeID);
                                                Sorgu.Parameters.AddWithValue("@CariID", cariID);
                                                // The supplier entry of a copy uses the shifted
                                                // date, the copy's number and the same grand total
                                                // as the screen slip.
                                                Sorgu.Parameters.AddWithValue("@Tarih", date);
                                                Sorgu.Parameters.AddWithValue("@VadeTarihi", Convert.ToDateTime(date.ToString("yyyy-MM-dd")));
                                                Sorgu.Parameters.AddWithValue("@FisNo", belgeSeriNo);
                                                Sorgu.Parameters.AddWithValue("@HareketTipi", "MasrafFisi");
                                                Sorgu.Parameters.AddWithValue("@BA", "A"); // islemTuru
                                                Sorgu.Parameters.AddWithValue("@Borc", 0);
                                                Sorgu.Parameters.AddWithValue("@Alacak", Convert.ToDecimal(txtGenelToplam.Text));
                                                Sorgu.Parameters.AddWithValue("@Aciklama", txtAciklama.Text);
                                                Sorgu.Parameters.AddWithValue("@DovizBorc", 0);
                                                Sorgu.Parameters.AddWithValue("@DovizAlacak", 0);
                                                Sorgu.Parameters.AddWithValue("@DovizID", null);
                                                Sorgu.Parameters.AddWithValue("@PlasiyerID", null);
                                                Sorgu.Parameters.AddWithValue("@KayitYapanKullanici", _Sirket.KullaniciAdi);
                                                Sorgu.ExecuteNonQuery();
                                            }
                                            else
                                            {
                                                Sorgu.Parameters.Clear();
                                                Sorgu.CommandType = CommandType.Text;
                                                Sorgu.CommandText = "Delete From CariHareketleri Where UstID = @UstID and Baglanti = 'MasrafFisi'";
                                                Sorgu.Parameters.AddWithValue("@UstID", Convert.ToInt32(this.Tag));
                                                Sorgu.ExecuteNonQuery();
                                            }
                                        }
                                    }


                                }
                                #endregion
                            }
                            else
                            {
                                // Single-slip save: same steps as pass 0 above. A number is drawn
                                // only for an empty number box, so a loaded slip keeps its number.
                                if (txtFisNo.Text.Trim().Length == 0)
                                {
                                    Sorgu.Parameters.Clear();
                                    Sorgu.CommandType = CommandType.StoredProcedure;
                                    Sorgu.CommandText = "p_fat_FaturaNoOlustur";
                                    Sorgu.Parameters.AddWithValue("@ID", "-1");
                                    Sorgu.Parameters.AddWithValue("@TIP", "MF");
                                    txtFisNo.Text = Convert.ToString(Sorgu.ExecuteScalar());
                                }
                                Sorgu.Parameters.Clear();
                                Sorgu.CommandType = CommandType.StoredProcedure;
                                Sorgu.CommandText = "p_fat_FaturaKaydet";
                                // Tag "-1" adds a header and any other value updates the stored
                                // one. The returned ID is put back into Tag below.
                                if (Convert.ToString(this.Tag) == "-1")
                                    Sorgu.Parameters.AddWithValue("@FaturaID", -1);
                                else
                                    Sorgu.Parameters.AddWithValue("@FaturaID", Convert.ToInt32(this.Tag));
                                Sorgu.Parameters.AddWithValue("@SubeID", _Sirket.SubeID);
                                Sorgu.Parameters.AddWithValue("@FaturaTuru", "MF");
                                Sorgu.Parameters.AddWithValue("@FaturaTipi", "M"); //Masraf Fişi Fatura Tipi
                                Sorgu.Parameters.AddWithValue("@FaturaNo", txtFisNo.Text);
                                Sorgu.Parameters.AddWithValue("@FaturaTarihi", Convert.ToDateTime(Convert.ToDateTime(txtTarih.EditValue).ToString("yyyy-MM-dd")));
                                Sorgu.Parameters.AddWithValue("@FaturaSaati", txtSaat.EditValue);
                                Sorgu.Parameters.AddWithValue("@VadeGunu", 0);
                                Sorgu.Parameters.AddWithValue("@VadeTarihi", Convert.ToDateTime(Convert.ToDateTime(txtTarih.EditValue).ToString("yyyy-MM-dd")));
                                // AK is "K" when the remaining amount is zero and "A" otherwise,
                                // as for the first pass above.
                                if (Convert.ToDecimal(txtKalanTutar.Text) == 0)
                                    Sorgu.Parameters.AddWithValue("@AK", "K");
                                else
                                    Sorgu.Parameters.AddWithValue("@AK", "A");//Masraf Fişi Tablosunda AK kolonu nvarchar olduğu için ve alanda boş bırakma durumu olmadığı için (Allow Null = FALSE) sorun çıktı

                                Sorgu.Parameters.AddWithValue("@GrupKodu1ID", Convert.ToString(txtGrupKodu1.Tag).Length == 0 ? null : txtGrupKodu1.Tag);
                                Sorgu.Parameters.AddWithValue("@GrupKodu2ID", null);
                                Sorgu.Parameters.AddWithValue("@Muhasebelestirilmis", null);
                                Sorgu.Parameters.AddWithValue("@FaturasiKesilmis", null);
                                Sorgu.Parameters.AddWithValue("@FaturasiIptal", null);
                                Sorgu.Parameters.AddWithValue("@CariHareketineIslensin", txtCariHareketineIslensin.Checked);
                                Sorgu.Parameters.AddWithValue("@StokHareketineIslensin", null);
                                Sorgu.Parameters.AddWithValue("@IskontoTutari", null);
                                Sorgu.Parameters.AddWithValue("@IskontoOrani", null);
                                Sorgu.Parameters.AddWithValue("@Dovizli", null);
                                Sorgu.Parameters.AddWithValue("@DovizVarsayilanID", null);
                                Sorgu.Parameters.AddWithValue("@DovizVarsayilanKur", null);
                                Sorgu.Parameters.AddWithValue("@Toplam", null);
                                Sorgu.Parameters.AddWithValue("@AraToplam", Convert.ToDecimal(txtAraToplam.Text));
                                Sorgu.Parameters.AddWithValue("@SatirIskontosu", null);
                                Sorgu.Parameters.AddWithValue("@HesaplananKdv", Convert.ToDecimal(txtKdvTutari.Text));
                                Sorgu.Parameters.AddWithValue("@AltIskonto", null);
                                Sorgu.Parameters.AddWithValue("@TevkifatTutari", null);
                                Sorgu.Parameters.AddWithValue("@ToplamIskonto", null);
                                Sorgu.Parameters.AddWithValue("@OdenecekKdv", Convert.ToDecimal(txtKdvTutari.Text));
                                Sorgu.Parameters.AddWithValue("@GenelToplam", Convert.ToDecimal(txtGenelToplam.Text));
                                Sorgu.Parameters.AddWithValue("@PlasiyerID", null);
                                Sorgu.Parameters.AddWithValue("@CariID", txtCariKodu.Tag);
                                Sorgu.Parameters.AddWithValue("@CariIsim", txtCariIsmi.Text);
                                Sorgu.Parameters.AddWithValue("@CariAdres", txtAdres.Text);
                                Sorgu.Parameters.AddWithValue("@CariVergiDairesi", txtVergiDairesi.Text);
                                Sorgu.Parameters.AddWithValue("@CariVergiNumarasi", txtVergiNumarasi.Text);
                                Sorgu.Parameters.AddWithValue("@CariTelefon", txtTelefon1.Text);
                                Sorgu.Parameters.AddWithValue("@CariCepTelefonu", txtCepTelefonu.Text);
                                Sorgu.Parameters.AddWithValue("@CariIlce", txtIlce.Text);
                                Sorgu.Parameters.AddWithValue("@CariIl", txtIl.Text);
                                Sorgu.Parameters.AddWithValue("@CariUlke", txtUlke.Text);
                                Sorgu.Parameters.AddWithValue("@TeslimCariID", null);
                                Sorgu.Parameters.AddWithValue("@TeslimCariIsim", null);
                                Sorgu.Parameters.AddWithValue("@TeslimCariAdres", null);
                                Sorgu.Parameters.AddWithValue("@TeslimCariIlce", null);
                                Sorgu.Parameters.AddWithValue("@TeslimCariIl", null);
                                Sorgu.Parameters.AddWithValue("@TeslimCariUlke", null);
                                Sorgu.Parameters.AddWithValue("@TeslimCariTelefon", null);
                                Sorgu.Parameters.AddWithValue("@TeslimCariCepTelefonu", null);
                                Sorgu.Parameters.AddWithValue("@Aciklama1", txtAciklama.Text);
                                Sorgu.Parameters.AddWithValue("@Aciklama2", null);
                                Sorgu.Parameters.AddWithValue("@Aciklama3", null);
                                Sorgu.Parameters.AddWithValue("@Aciklama4", null);
                                Sorgu.Parameters.AddWithValue("@Aciklama5", null);
                                Sorgu.Parameters.AddWithValue("@Aciklama6", null);
                                Sorgu.Parameters.AddWithValue("@KayitYapanKullanici", _Sirket.KullaniciAdi);
                                Sorgu.Parameters.AddWithValue("@GelenIrsaliye", false);
                                Sorgu.Parameters.AddWithValue("@Gecici", false);
                                Sorgu.Parameters.AddWithValue("@GeciciID", -1);
                                Sorgu.Parameters.AddWithValue("@dtKalemler", null);
                                Sorgu.Parameters.AddWithValue("@dtFaturaKapali", null);
                                // The header ID comes back from the procedure and becomes Tag.
                                // Every following write uses it.
                                this.Tag = Convert.ToInt32(Sorgu.ExecuteScalar());
                                dtKalemler.AcceptChanges();
                                #region Kalemler
                                // Every named grid row is sent with its current ID: -1 adds a line
                                // and a stored ID updates it.
                                for (int i = 0; i < gvKalemler.RowCount; i++)
                                    if (Convert.ToString(gvKalemler.GetRowCellValue(i, colStokIsim)).Length > 0)
                                    {
                                        Sorgu.Parameters.Clear();
                                        Sorgu.CommandType = CommandType.StoredProcedure;
                                        Sorgu.CommandText = "p_fat_StokHareketiKaydet";
                                        Sorgu.Parameters.AddWithValue("@UstID", Convert.ToInt32(this.Tag));
                                        // -1 marks a line not yet stored, and any other value
                                        // names the stored row to update.
                                        Sorgu.Parameters.AddWithValue("@StokHareketleriID", Convert.ToInt32(gvKalemler.GetRowCellValue(i, colID)));
                                        Sorgu.Parameters.AddWithValue("@SubeID", _Sirket.SubeID);
                                        Sorgu.Parameters.AddWithValue("@StokID", Convert.ToString(gvKalemler.GetRowCellValue(i, colStokKodu)));
                                        Sorgu.Parameters.AddWithValue("@StokIsim", Convert.ToString(gvKalemler.GetRowCellValue(i, colStokIsim)));
                                        Sorgu.Parameters.AddWithValue("@IslemTarihi", txtTarih.EditValue);
                                        Sorgu.Parameters.AddWithValue("@BelgeNo", txtFisNo.Text);
                                        Sorgu.Parameters.AddWithValue("@BelgeTipi", "MasrafFisi");
                                        Sorgu.Parameters.AddWithValue("@DepoID", null);
                                        Sorgu.Parameters.AddWithValue("@Plasiyer", null);
                                        Sorgu.Parameters.AddWithValue("@GC", "G");
                                        Sorgu.Parameters.AddWithValue("@Miktar", Convert.ToDecimal(gvKalemler.GetRowCellValue(i, colMiktar)));
                                        Sorgu.Parameters.AddWithValue("@Birim", Convert.ToString(gvKalemler.GetRowCellValue(i, colBirim)));
                                        Sorgu.Parameters.AddWithValue("@TemelMiktar", Convert.ToDecimal(gvKalemler.GetRowCellValue(i, colMiktar)));
                                        Sorgu.Parameters.AddWithValue("@TemelBirim", Convert.ToString(gvKalemler.GetRowCellValue(i, colBirim)));
                                        Sorgu.Parameters.AddWithValue("@Fiyat", Convert.ToDecimal(gvKalemler.GetRowCellValue(i, colFiyat)));
                                        Sorgu.Parameters.AddWithValue("@Tutar", Convert.ToDecimal(gvKalemler.GetRowCellValue(i, colTutar)));
                                        Sorgu.Parameters.AddWithValue("@KdvliTutar", Convert.ToDecimal(gvKalemler.GetRowCellValue(i, colTutar)));
                                        Sorgu.Parameters.AddWithValue("@KdvTutari", Convert.ToDecimal(gvKalemler.GetRowCellValue(i, colKdvTutari)));
                                        Sorgu.Parameters.AddWithValue("@DovizFiyat", null);
                                        Sorgu.Parameters.AddWithValue("@DovizID", null);
                                        Sorgu.Parameters.AddWithValue("@DovizTutar", null);
                                        Sorgu.Parameters.AddWithValue("@Aciklama", null);
                                        Sorgu.Parameters.AddWithValue("@KayitYapanKullanici", _Sirket.KullaniciAdi);
                                        Sorgu.Parameters.AddWithValue("@Kur", null);
                                        Sorgu.Parameters.AddWithValue("@Kdv", Convert.ToDecimal(gvKalemler.GetRowCellValue(i, colKdv)));
                                        Sorgu.Parameters.AddWithValue("@KdvDahil", Convert.ToString(gvKalemler.GetRowCellValue(i, colKdvDurumu)));
                                        Sorgu.Parameters.AddWithValue("@Iskonto1", null);
                                        Sorgu.Parameters.AddWithValue("@Iskonto2", null);
                                        Sorgu.Parameters.AddWithValue("@Iskonto3", null);
                                        Sorgu.Parameters.AddWithValue("@Iskonto4", null);
                                        Sorgu.Parameters.AddWithValue("@Iskonto5", null);
                                        Sorgu.Parameters.AddWithValue("@Iskonto6", null);
                                        Sorgu.Parameters.AddWithValue("@Vade", null);
                                        Sorgu.Parameters.AddWithValue("@TevkifatPay", null);
                                        Sorgu.Parameters.AddWithValue("@TevkifatPayda", null);
                                        Sorgu.Parameters.AddWithValue("@Aciklama1", null);
                                        Sorgu.Parameters.AddWithValue("@Aciklama2", null);
                                        Sorgu.Parameters.AddWithValue("@Aciklama3", null);
                                        Sorgu.Parameters.AddWithValue("@Aciklama4", null);
                                        Sorgu.Parameters.AddWithValue("@KdvliBirimFiyat", null);


                                        Sorgu.Parameters.AddWithValue("@IndirimliTutar", null);
                                        Sorgu.Parameters.AddWithValue("@IndirimTutari", null);

                                        Sorgu.Parameters.AddWithValue("@Islenmis", false);
                                        Sorgu.Parameters.AddWithValue("@Sira", Convert.ToInt32(gvKalemler.GetRowCellValue(i, colSira)));
                                        Sorgu.Parameters.AddWithValue("@Seri", 'H');
                                        Sorgu.Parameters.AddWithValue("@Tip", "MF");
                                        Sorgu.Parameters.AddWithValue("@Barkod", null);
                                        Sorgu.Parameters.AddWithValue("@KdvliIndirimliTutar", null);
                                        Sorgu.Parameters.AddWithValue("@GrupKodu1ID", txtGrupKodu1.Tag);
                                        Sorgu.Parameters.AddWithValue("@KdvsizBirimFiyat", 0);

                                        // The returned ID replaces -1 in the grid, so saving again
                                        // updates these lines instead of adding them.
                                        gvKalemler.SetRowCellValue(i, colID, Convert.ToInt32(Sorgu.ExecuteScalar()));
                                    }

                                #endregion
                                // The supplier entry is written when the box is checked and
                                // removed when it is not. Either way, this happens only while the
                                // supplier panel is shown.
                                if (panelCari.Visible)
                                {
                                    #region CariHareket
                                    if (txtCariHareketineIslensin.Checked)
                                    {
                                        int cariID = Convert.ToInt32(txtCariKodu.Tag);
                                        Sorgu.Parameters.Clear();
                                        Sorgu.CommandType = CommandType.StoredProcedure;
                                        Sorgu.CommandText = "p_MasrafFisi_CariHareketiKaydet";
                                        Sorgu.Parameters.AddWithValue("@FaturaID", Convert.ToInt32(this.Tag));
                                        Sorgu.Parameters.AddWithValue("@SubeID", _Sirket.SubeID);
                                        Sorgu.Parameters.AddWithValue("@CariID", cariID);
                                        Sorgu.Parameters.AddWithValue("@Tarih", Convert.ToDateTime(txtTarih.EditValue));
                                        Sorgu.Parameters.AddWithValue("@VadeTarihi", Convert.ToDateTime(Convert.ToDateTime(txtTarih.EditValue).ToString("yyyy-MM-dd")));
                                        Sorgu.Parameters.AddWithValue("@FisNo", txtFisNo.Text);
                                        Sorgu.Parameters.AddWithValue("@HareketTipi", "MasrafFisi");
                                        Sorgu.Parameters.AddWithValue("@BA", "A"); // islemTuru
                                        Sorgu.Parameters.AddWithValue("@Borc", 0);
                                        Sorgu.Parameters.AddWithValue("@Alacak", Convert.ToDecimal(txtGenelToplam.Text));
                                        Sorgu.Parameters.AddWithValue("@Aciklama", txtAciklama.Text);
                                        Sorgu.Parameters.AddWithValue("@DovizBorc", 0);
                                        Sorgu.Parameters.AddWithValue("@DovizAlacak", 0);
                                        Sorgu.Parameters.AddWithValue("@DovizID", null);
                                        Sorgu.Parameters.AddWithValue("@PlasiyerID", null);
                                        Sorgu.Parameters.AddWithValue("@KayitYapanKullanici", _Sirket.KullaniciAdi);
                                        Sorgu.ExecuteNonQuery();
                                    }
                                    else
                                    {
                                        Sorgu.Parameters.Clear();
                                        Sorgu.CommandType = CommandType.Text;
                                        Sorgu.CommandText = "Delete From CariHareketleri Where UstID = @UstID and Baglanti = 'MasrafFisi'";
                                        Sorgu.Parameters.AddWithValue("@UstID", Convert.ToInt32(this.Tag));
                                        Sorgu.ExecuteNonQuery();
                                    }
                                    #endregion
                                }
                                #region Kalemleri Sil
                                // Stored lines the user removed are deleted after the current
                                // lines are saved, one call per queued ID.
                                foreach (object id in silinenKayitlar)
                                {
                                    Sorgu.Parameters.Clear();
                                    Sorgu.CommandType = CommandType.StoredProcedure;
                                    Sorgu.CommandText = "p_MasrafFisi_KalemSil";
                                    Sorgu.Parameters.AddWithValue("@KalemID", id);
                                    Sorgu.Parameters.AddWithValue("@Kullanici", _Sirket.KullaniciAdi);
                                    Sorgu.ExecuteNonQuery();
                                }
                                #endregion


                                dtKasaHareketleri.AcceptChanges();
                                #region Kasa Hareketi Kaydet
                                // Every payment row goes to p_MasrafFisi_KapaliKismi. The ID it
                                // returns is written back, so the next save updates the row
                                // instead of adding it.
                                foreach (DataRow dr in dtKasaHareketleri.Rows)
                                {
                                    Sorgu.Parameters.Clear();
                                    Sorgu.CommandType = CommandType.StoredProcedure;
                                    Sorgu.CommandText = "p_MasrafFisi_KapaliKismi";
                                    Sorgu.Parameters.AddWithValue("@SubeID", _Sirket.SubeID);
                                    Sorgu.Parameters.AddWithValue("@HareketTipi", "C"); // Masraf Fişi kapalı kısım Hareketi
                                    Sorgu.Parameters.AddWithValue("@ID", Convert.ToInt32(dr["ID"]));
                                    Sorgu.Parameters.AddWithValue("@UstID", Convert.ToInt32(this.Tag));
                                    Sorgu.Parameters.AddWithValue("@KodID", Convert.ToString(dr["KodID"]));
                                    Sorgu.Parameters.AddWithValue("@Kod", Convert.ToString(dr["Kod"]));
                                    Sorgu.Parameters.AddWithValue("@Isim", Convert.ToString(dr["Isim"]));
                                    Sorgu.Parameters.AddWithValue("@Tutar", Convert.ToDecimal(dr["Tutar"]));
                                    Sorgu.Parameters.AddWithValue("@Tur", Convert.ToString(dr["Tur"]));
                                    Sorgu.Parameters.AddWithValue("@Tarih", Convert.ToDateTime(Convert.ToDateTime(dr["IslemTarihi"]).ToString("yyyy-MM-dd") + " " + Convert.ToDateTime(txtSaat.Text).TimeOfDay.ToString()));
                                    Sorgu.Parameters.AddWithValue("@Kullanici", _Sirket.KullaniciAdi);
                                    if (txtCariHareketineIslensin.Checked)
                                        Sorgu.Parameters.AddWithValue("@CariID", Convert.ToInt32(txtCariKodu.Tag));
                                    else
                                        Sorgu.Parameters.AddWithValue("@CariID", null);
                                    // A new row's -1 is replaced by its stored ID, so saving again
                                    // updates it.
                                    dr["ID"] = Convert.ToInt32(Sorgu.ExecuteScalar());
                                }
                                #endregion

                                // Stored payment rows the user removed are deleted last, one call
                                // per queued ID.
                                foreach (object id in silinenKasaKayitlari)
                                {
                                    Sorgu.Parameters.Clear();
                                    Sorgu.CommandType = CommandType.StoredProcedure;
                                    Sorgu.CommandText = "p_MasrafFisi_KapaliKalemSil";
                                    Sorgu.Parameters.AddWithValue("@KalemID", id);
                                    Sorgu.Parameters.AddWithValue("@Kullanici", _Sirket.KullaniciAdi);
                                    Sorgu.ExecuteNonQuery();
                                }
                            }
                            // Button states after a save depend on the action that called Kaydet.
                            switch (islem)
                            {
                                // After a plain save, the slip can be started fresh or deleted.
                                case KayitIslemi.Yeni:
                                    btnYeniFatura.Enabled = true;
                                    btnFaturaSil.Enabled = true;
                                    break;
                                case KayitIslemi.Sil:
                                    btnYeniFatura.Enabled = true;
                                    btnFaturaSil.Enabled = false;
                                    break;
                                case KayitIslemi.StokHareketleri:
                                    btnYeniFatura.Enabled = true;
                                    btnFaturaSil.Enabled = false;
                                    break;
                                case KayitIslemi.KasaHareketleri:
                                    // The save is committed before the form is cleared for a
                                    // new receipt, as after a delete.
                                    tr.Commit();
                                    Temizle();
                                    btnYeniFatura.Enabled = false;
                                    btnFaturaSil.Enabled = false;
                                    btnKaydet.Enabled = true;
                                    btnVazgec.Enabled = true;
                                    DegisiklikYapildi(null, null);
                                    txtCariKodu_Leave(null, null);
                                    return;
                            }
                            // The button that started the save is disabled until the next change.
                            // A sender that is not a SimpleButton throws here, before the commit,
                            // and the save is rolled back.
                            SimpleButton btn = (SimpleButton)sender;
                            btn.Enabled = false;
                            kayitIslemi = true;
                            // The commit is the last step of the save path, so any failure above
                            // leaves nothing of this save stored.
                            tr.Commit();
                            break;
                        }
                }
                catch (Exception ex)
                {
                    // Any exception in the checks or writes rolls back everything written in this
                    // call and is logged through YKHata instead of being shown.
                    tr.Rollback();
                    kayitIslemi = true;
                    YKHata.Kaydet(Sorgu, DateTime.Now.ToString(), this.ToString(), MethodInfo.GetCurrentMethod().Name, Application.ProductVersion, ex.Message, ex.ToString());
                }
                finally
                {
                    // Runs on every exit, including the early returns.
                    kayitIslemi = true;
                    // Detaches the finished transaction from the shared command, so later queries
                    // on Sorgu do not carry it.
                    Sorgu.Transaction = null;
                }
            }
        }
    }
}
