/*
 * Manages the line-item grid and the counterparty (cari) header of an expense slip form. Items
 * arrive from the service lookup dialog or from a stock code typed into the grid. Each path runs
 * stored procedures through the shared Sorgu command and fills the focused grid row. SatirHesapla
 * then recomputes that row's amount and VAT, and AltToplamlariHesapla refreshes the subtotal, VAT
 * and grand total boxes. The CVCCalis flag is switched off while code writes cells, so the grid's
 * CellValueChanged handler does not re-enter the calculation. A typed or chosen cari code loads
 * the header details or blanks them, and edits enable the save button.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlClient;
using IDUtils;
using DevExpress.XtraGrid.Columns;
using IDRehber;
using FLPSubeAktarim;
using DevExpress.XtraEditors;

namespace DrameRex.Masraf
{
    public partial class FrmMasrafFisi : Form
    {
        /// <summary>
        /// Resets the form to an empty slip. Tag -1 and GercekSirasi 0 restart the record and row
        /// counters, and the deleted-row list is emptied so removals from the previous slip are not
        /// carried over. The method ends by adding one default row.
        /// </summary>
        private void Temizle()
        {
            Tag = -1;
            GercekSirasi = 0;

            silinenKayitlar.Clear();

            txtFisNo.Text = "";
            txtFisNo.Properties.ReadOnly = false;
            txtTarih.DateTime = DateTime.Now;
            txtIslemTarihi.DateTime = DateTime.Now;
            // Hour and minute are joined without padding, so 9:05 becomes "9:5".
            txtSaat.Text = DateTime.Now.Hour.ToString() + ":" + DateTime.Now.Minute.ToString();

            txtGrupKodu1.Tag = "-1";
            txtGrupKodu1.Text = "";

            txtCariKodu.Tag = null;
            txtCariKodu.Text = "";
            txtCariIsmi.Text = txtAdres.Text = txtVergiDairesi.Text = txtVergiNumarasi.Text = txtTelefon1.Text = txtCepTelefonu.Text = "";
            txtIlce.Text = txtIl.Text = txtUlke.Text = "";
            txtPlasiyer.Text = "";
            txtPlasiyer.Tag = null;
            txtAciklama.Text = "";

            // The table is emptied and the grid detached; YeniSatirEkle below binds the grid to
            // the table again.
            dtKalemler.Rows.Clear();
            grKalemler.DataSource = null;

            dtKasaHareketleri.Rows.Clear();

            txtAraToplam.Text = txtKdvTutari.Text = txtGenelToplam.Text = txtOdenenTutar.Text = txtKalanTutar.Text = "0";
            txtKapaliTutar.Text = "";

            // The reset slip starts with a single editable row, which gets GercekSira 1 and Sira
            // 1.
            YeniSatirEkle();
        }

        /// <summary>
        /// Appends a blank row with quantity 1, price and amount 0, and the form's current VAT mode
        /// in KdvDahil. GercekSirasi is incremented per added row, giving a running insertion
        /// number that stays fixed, while the visible Sira is rewritten by GridSira after every
        /// change.
        /// </summary>
        private void YeniSatirEkle()
        {
            DataRow drYeni = dtKalemler.NewRow();

            drYeni["Miktar"] = "1";
            drYeni["TemelMiktar"] = "1";            
            drYeni["Fiyat"] = "0";
            drYeni["Tutar"] = "0";
            drYeni["KdvDahil"] = Kdv;

            GercekSirasi++;
            drYeni["GercekSira"] = GercekSirasi;

            dtKalemler.Rows.Add(drYeni);

            // Rebinding is needed after Temizle has set DataSource to null; otherwise the new row
            // would not be shown.
            grKalemler.DataSource = dtKalemler;
            GridSira();
        }

        /// <summary>
        /// Removes the focused row. If its ID cell holds a non-negative integer, that ID is added
        /// to silinenKayitlar first. Rows with an empty ID, or with -1 as set when a stock is
        /// placed into a row without an ID, are dropped without being recorded. Sira is then
        /// renumbered.
        /// </summary>
        private void btnSatirSil_Click(object sender, EventArgs e)
        {
            if (gvKalemler.FocusedRowHandle >= 0)
            {
                // Checking for an empty string first keeps Convert.ToInt32 from being called on a
                // blank cell.
                if (Convert.ToString(gvKalemler.GetRowCellValue(gvKalemler.FocusedRowHandle, colID)).Length > 0)
                    if (Convert.ToInt32(gvKalemler.GetRowCellValue(gvKalemler.FocusedRowHandle, colID)) >= 0)
                        silinenKayitlar.Add(Convert.ToInt32(gvKalemler.GetRowCellValue(gvKalemler.FocusedRowHandle, colID)));

                gvKalemler.DeleteRow(gvKalemler.FocusedRowHandle);
                GridSira();
            }
        }

        /// <summary>
        /// Opens the service lookup modally. The chosen service is added by
        /// btnHizmetRehber_FormClosing while the dialog closes, before ShowDialog returns. If the
        /// dialog sets YeniHizmetKarti, a service card editor is started by reflection from
        /// IDGecis.dll: HizmetKartiAc is called with -1 and the form's command, connection, company
        /// and permission objects.
        /// </summary>
        private void btnHizmetEkle_Click(object sender, EventArgs e)
        {
            FrmRehHizmetRehber frm = new FrmRehHizmetRehber(Sorgu, _Sirket.KullaniciID);
            frm.FormClosing += new FormClosingEventHandler(btnHizmetRehber_FormClosing);
            frm.KullaniciID = _Sirket.KullaniciID;
            frm.ShowDialog();

            if (frm.YeniHizmetKarti)
            {
                frm.Dispose();
                System.Runtime.Remoting.ObjectHandle oInst = Activator.CreateInstanceFrom(@"IDGecis.dll", "IDGecis.Stok");
                object o = oInst.Unwrap();
                Type t = o.GetType();
                t.InvokeMember("HizmetKartiAc", System.Reflection.BindingFlags.InvokeMethod, null, o, new object[] { -1, Sorgu, Baglanti, _Sirket, yetki });
            }
            else
                frm.Dispose();
        }

        /// <summary>
        /// Runs as the lookup dialog closes. When its ID is above zero, that stock is added as a
        /// new line with quantity 1; an ID of zero or below adds nothing.
        /// </summary>
        public void btnHizmetRehber_FormClosing(object sender, FormClosingEventArgs e)
        {
            FrmRehHizmetRehber frm = (FrmRehHizmetRehber)sender;
            if (Convert.ToInt32(frm.ID) > 0)
            {
                YeniSatirEkle(Convert.ToInt32(frm.ID), 1);
            }
        }


        /// <summary>
        /// Writes each visible row's 1-based position into Sira. For example, after the middle row
        /// of three is deleted, the remaining rows show 1 and 2.
        /// </summary>
        private void GridSira()
        {
            for (int i = 0; i < gvKalemler.RowCount; i++)
                gvKalemler.SetRowCellValue(i, "Sira", i + 1);
        }

        /// <summary>
        /// Deletes rows whose stock name and stock code are both empty. It returns false when at
        /// least one such row was removed.
        /// </summary>
        private bool BosSatirKontrol()
        {
            bool eklenebilir = true;
            for (int i = 0; i < gvKalemler.RowCount; i++)
                if (Convert.ToString(gvKalemler.GetRowCellValue(i, colStokIsim)).Length == 0 &&
                    Convert.ToString(gvKalemler.GetRowCellValue(i, colStokKodu)).Length == 0)
                {
                    gvKalemler.DeleteRow(i);
                    eklenebilir = false;
                }

            return eklenebilir;
        }

        /// <summary>
        /// Adds a stock by ID. p_StokGetir supplies the code; blank rows are removed first so the
        /// placeholder row from Temizle does not stay above the new item. The new row is focused,
        /// and the string overload fills its details. CVCCalis stays false for the whole call so
        /// these cell writes do not start CellValueChanged recalculation, and finally restores it
        /// even when a query throws.
        /// </summary>
        public void YeniSatirEkle(int ID, decimal miktar)
        {
            try
            {
                CVCCalis = false;
                Sorgu.Parameters.Clear();
                Sorgu.CommandType = CommandType.StoredProcedure;
                Sorgu.CommandText = "p_StokGetir";
                Sorgu.Parameters.AddWithValue("@ID", ID);
                using (SqlDataReader dr = Sorgu.ExecuteReader())
                {
                    // If no stock matches the ID, no row is added.
                    if (dr.Read())
                    {
                        BosSatirKontrol();
                        DataRow drYeni = dtKalemler.NewRow();                                               
                        drYeni["StokKod"] = Convert.ToString(dr["StokKod"]);
                        drYeni["Miktar"] = miktar;

                        GercekSirasi++;
                        drYeni["GercekSira"] = GercekSirasi;

                        // KdvDahil is set only when the form's Kdv mode is non-empty; otherwise
                        // the column keeps its default.
                        if (Kdv != "")
                        {
                            drYeni["KdvDahil"] = Kdv;
                        }

                        // The reader is closed here because the nested p_MasrafFisi_StokGetir call
                        // below reuses the same command while this using block is still open.
                        dr.Close();
                        dtKalemler.Rows.Add(drYeni);
                        // The string overload writes into the focused row, so focus must be on the
                        // row just added.
                        gvKalemler.FocusedRowHandle = gvKalemler.RowCount - 1;
                        gvKalemler.SelectRow(gvKalemler.FocusedRowHandle);
                        GridSira();
                        YeniSatirEkle(Convert.ToString(drYeni["StokKod"]), miktar);

                        // Focus is set to the last row again and input moved to the grid, so the
                        // user can keep typing on the new line.
                        gvKalemler.FocusedRowHandle = gvKalemler.RowCount - 1;
                        grKalemler.Focus();
                        gvKalemler.Focus();
                    }
                }
            }
            finally
            {
                CVCCalis = true;
            }
        }

        /// <summary>
        /// Loads a stock's details by code through p_MasrafFisi_StokGetir and writes them into the
        /// focused row. The local Kdv holds the purchase VAT rate from KdvAlis, and this.Kdv holds
        /// the form's VAT mode, which goes into colKdvDurumu. If the code is not found, the row is
        /// left unchanged. Example: HizmetFiyat 50 and quantity 3 give Tutar 150 before
        /// SatirHesapla applies the VAT mode.
        /// </summary>
        private void YeniSatirEkle(string StokKod, decimal miktar)
        {

            Sorgu.Parameters.Clear();
            Sorgu.CommandType = CommandType.StoredProcedure;
            Sorgu.CommandText = "p_MasrafFisi_StokGetir";
            Sorgu.Parameters.AddWithValue("@StokKod", StokKod);
            using (SqlDataReader dr = Sorgu.ExecuteReader())
            {
                if (dr.Read())
                {
                    string StokKodu = Convert.ToString(dr["StokKod"]);
                    string StokIsim = Convert.ToString(dr["StokIsim"]);
                    string Birim = Convert.ToString(dr["OlcuBirimi"]);
                    decimal Kdv = Convert.ToDecimal(dr["KdvAlis"]);
                    decimal Fiyat = Convert.ToDecimal(dr["HizmetFiyat"]);

                    // Closed before the grid writes, because later steps reached from SatirHesapla
                    // may run further queries on Sorgu.
                    dr.Close();
                    // A row without an ID is marked -1 here, which btnSatirSil_Click then treats
                    // as nothing to record.
                    if (Convert.ToString(gvKalemler.GetRowCellValue(gvKalemler.FocusedRowHandle, colID)).Length == 0)
                        gvKalemler.SetRowCellValue(gvKalemler.FocusedRowHandle, colID, -1);
                    gvKalemler.SetRowCellValue(gvKalemler.FocusedRowHandle, colStokKodu, StokKodu);
                    gvKalemler.SetRowCellValue(gvKalemler.FocusedRowHandle, colStokIsim, StokIsim);
                    gvKalemler.SetRowCellValue(gvKalemler.FocusedRowHandle, colTutar, 0);
                    gvKalemler.SetRowCellValue(gvKalemler.FocusedRowHandle, colMiktar, miktar);
                    gvKalemler.SetRowCellValue(gvKalemler.FocusedRowHandle, colBirim, Birim);
                    gvKalemler.SetRowCellValue(gvKalemler.FocusedRowHandle, colFiyat, Fiyat);
                    gvKalemler.SetRowCellValue(gvKalemler.FocusedRowHandle, colKdv, Kdv);
                    gvKalemler.SetRowCellValue(gvKalemler.FocusedRowHandle, colTutar, Fiyat * miktar);
                    gvKalemler.SetRowCellValue(gvKalemler.FocusedRowHandle, colKdvDurumu, this.Kdv);

                    // Recalculates the row for its VAT mode and refreshes the slip totals.
                    SatirHesapla();
                }
            }
        }

        /// <summary>
        /// Treats the price as VAT-inclusive: Tutar is price times quantity, and the VAT share is
        /// taken out of it. Example: price 118, quantity 1 and rate 18 give Tutar 118 and KdvTutari
        /// 118 - 118/1.18 = 18. Empty cells are first set to "0" because Convert.ToDecimal fails on
        /// an empty string or DBNull.
        /// </summary>
        private void SatirKdvHesapla_KdvDahil()
        {
            if (Convert.ToString(gvKalemler.GetRowCellValue(gvKalemler.FocusedRowHandle, colFiyat)).Length == 0)
                gvKalemler.SetRowCellValue(gvKalemler.FocusedRowHandle, colFiyat, "0");
            if (Convert.ToString(gvKalemler.GetRowCellValue(gvKalemler.FocusedRowHandle, colMiktar)).Length == 0)
                gvKalemler.SetRowCellValue(gvKalemler.FocusedRowHandle, colMiktar, "0");
            if (Convert.ToString(gvKalemler.GetRowCellValue(gvKalemler.FocusedRowHandle, colTutar)).Length == 0)
                gvKalemler.SetRowCellValue(gvKalemler.FocusedRowHandle, colTutar, "0");
            if (Convert.ToString(gvKalemler.GetRowCellValue(gvKalemler.FocusedRowHandle, colKdv)).Length == 0)
                gvKalemler.SetRowCellValue(gvKalemler.FocusedRowHandle, colKdv, "0");

            decimal Fiyat = Convert.ToDecimal(gvKalemler.GetRowCellValue(gvKalemler.FocusedRowHandle, colFiyat));
            decimal Miktar = Convert.ToDecimal(gvKalemler.GetRowCellValue(gvKalemler.FocusedRowHandle, colMiktar));
            decimal KdvOrani = Convert.ToDecimal(gvKalemler.GetRowCellValue(gvKalemler.FocusedRowHandle, colKdv));

            gvKalemler.SetRowCellValue(gvKalemler.FocusedRowHandle, colTutar, Fiyat * Miktar);
            gvKalemler.SetRowCellValue(gvKalemler.FocusedRowHandle, colKdvTutari, (Fiyat * Miktar) - ((Fiyat * Miktar) / (1 + (KdvOrani / 100))));
        }

        /// <summary>
        /// Treats the price as VAT-exclusive and adds VAT on top. Example: price 100, quantity 2
        /// and rate 18 give KdvTutari 36 and Tutar 236. Empty cells are zero-filled for the same
        /// reason as in the inclusive variant.
        /// </summary>
        private void SatirKdvHesapla_KdvHaric()
        {
            if (Convert.ToString(gvKalemler.GetRowCellValue(gvKalemler.FocusedRowHandle, colFiyat)).Length == 0)
                gvKalemler.SetRowCellValue(gvKalemler.FocusedRowHandle, colFiyat, "0");
            if (Convert.ToString(gvKalemler.GetRowCellValue(gvKalemler.FocusedRowHandle, colMiktar)).Length == 0)
                gvKalemler.SetRowCellValue(gvKalemler.FocusedRowHandle, colMiktar, "0");
            if (Convert.ToString(gvKalemler.GetRowCellValue(gvKalemler.FocusedRowHandle, colTutar)).Length == 0)
                gvKalemler.SetRowCellValue(gvKalemler.FocusedRowHandle, colTutar, "0");
            if (Convert.ToString(gvKalemler.GetRowCellValue(gvKalemler.FocusedRowHandle, colKdv)).Length == 0)
                gvKalemler.SetRowCellValue(gvKalemler.FocusedRowHandle, colKdv, "0");

            decimal Fiyat = Convert.ToDecimal(gvKalemler.GetRowCellValue(gvKalemler.FocusedRowHandle, colFiyat));
            decimal Miktar = Convert.ToDecimal(gvKalemler.GetRowCellValue(gvKalemler.FocusedRowHandle, colMiktar));
            decimal KdvOrani = Convert.ToDecimal(gvKalemler.GetRowCellValue(gvKalemler.FocusedRowHandle, colKdv));

            gvKalemler.SetRowCellValue(gvKalemler.FocusedRowHandle, colTutar, (Fiyat * Miktar) * (1 + (KdvOrani / 100)));
            gvKalemler.SetRowCellValue(gvKalemler.FocusedRowHandle, colKdvTutari, (Fiyat * Miktar) * (KdvOrani / 100));
        }

        /// <summary>
        /// Only the exact text "Hariç" in the focused row's VAT mode selects the exclusive
        /// calculation. Any other value, including an empty one, uses the inclusive one. Rows are
        /// renumbered and the slip totals are refreshed afterwards.
        /// </summary>
        private void SatirHesapla()
        {
            string KdvDurum = Convert.ToString(gvKalemler.GetRowCellValue(gvKalemler.FocusedRowHandle, colKdvDurumu));
            GridSira();
            if (KdvDurum == "Hariç")
            {
                SatirKdvHesapla_KdvHaric();
            }
            else
            {
                SatirKdvHesapla_KdvDahil();
            }

            AltToplamlariHesapla();
        }

        /// <summary>
        /// Reacts to user edits only while CVCCalis is true. It clears the flag during its own
        /// writes so the SetRowCellValue calls inside do not trigger it again. Any edit marks the
        /// slip as changed. A stock-code edit loads that stock, and a price or quantity edit fills
        /// an empty price with 0. The row is then recalculated.
        /// </summary>
        private void gvKalemler_CellValueChanged(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
        {
            try
            {
                if (CVCCalis)
                {
                    DegisiklikYapildi(null, null);
                    CVCCalis = false;

                    if (e.Column == colStokKodu)
                    {
                        // A code typed straight into the grid always loads with quantity 1.
                        YeniSatirEkle(Convert.ToString(gvKalemler.GetRowCellValue(gvKalemler.FocusedRowHandle, colStokKodu)), 1);
                    }

                    if (e.Column == colMiktar || e.Column == colFiyat)
                    {
                        if (Convert.ToString(gvKalemler.GetRowCellValue(gvKalemler.FocusedRowHandle, colFiyat)).Length == 0)
                            gvKalemler.SetRowCellValue(gvKalemler.FocusedRowHandle, colFiyat, "0");
                    }

                    if (e.Column == colTutar)
                    {
                    }

                    SatirHesapla();
                    CVCCalis = true;
                }
            }
            catch (Exception ex)
            {
                // The flag is restored on error, or the grid would stop reacting to later edits.
                // The exception is logged through Hata.YKHata.Kaydet with the method name and full
                // exception text.
                CVCCalis = true;
                Hata.YKHata.Kaydet(Sorgu, DateTime.Now.ToString(), this.ToString(), System.Reflection.MethodInfo.GetCurrentMethod().Name, Application.ProductVersion, ex.Message, ex.ToString());
            }
            finally
            {
            }
        }

        /// <summary>
        /// The Down arrow may append a new row when pressed on the last row.
        /// </summary>
        private void gvKalemler_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Down)
                YeniSatirKontrol();
        }

        /// <summary>
        /// Adds a row only when focus is on the last row and every existing row has a non-blank
        /// trimmed stock code and name. A single incomplete row blocks the addition, which keeps
        /// blank rows from piling up.
        /// </summary>
        private void YeniSatirKontrol()
        {
            if (gvKalemler.FocusedRowHandle >= gvKalemler.RowCount - 1)
            {
                bool YeniSatirEklenebilir = true;
                for (int i = 0; i < gvKalemler.RowCount; i++)
                {
                    if (Convert.ToString(gvKalemler.GetRowCellValue(i, colStokKodu)).Trim().Length == 0 || Convert.ToString(gvKalemler.GetRowCellValue(i, colStokIsim)).Trim().Length == 0)
                        YeniSatirEklenebilir = false;
                }

                if (YeniSatirEklenebilir)
                    YeniSatirEkle();
            }
        }

        /// <summary>
        /// Sums Tutar, and KdvTutari rounded to 2 decimals, over rows that have a stock name, so
        /// the blank placeholder row is skipped. The subtotal is the total minus VAT. Example: rows
        /// of 236/36 and 118/18 give GenelToplam 354, KdvTutari 54 and AraToplam 300. Errors are
        /// logged rather than thrown.
        /// </summary>
        private void AltToplamlariHesapla()
        {
            try
            {
                decimal GenelToplam = 0;
                decimal KdvToplam = 0;

                for (int i = 0; i < gvKalemler.RowCount; i++)
                {
                    if (Convert.ToString(gvKalemler.GetRowCellValue(i, colStokIsim)).Length > 0)
                    {
                        if (Convert.ToString(gvKalemler.GetRowCellValue(i, colTutar)).Length > 0)
                            GenelToplam += Convert.ToDecimal(gvKalemler.GetRowCellValue(i, colTutar));
                        KdvToplam += Math.Round(Convert.ToDecimal(gvKalemler.GetRowCellValue(i, colKdvTutari)), 2);
                    }
                }
                txtAraToplam.Text = Convert.ToString(GenelToplam - KdvToplam);
                txtKdvTutari.Text = Convert.ToString(KdvToplam);
                txtGenelToplam.Text = Convert.ToString(GenelToplam);

                // Called directly with null arguments once the new totals are in the text boxes.
                gvKapaliFatura_RowCountChanged(null, null);
            }
            catch (Exception ex)
            {
                Hata.YKHata.Kaydet(Sorgu, DateTime.Now.ToString(), this.ToString(), System.Reflection.MethodInfo.GetCurrentMethod().Name, Application.ProductVersion, ex.Message, ex.ToString());
            }
        }


        private void txtCariKodu_Leave(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Looks up a non-blank cari code with p_CariGetir and loads its details, or blanks them
        /// when it is not found. The warning message appears only when the found ID differs from
        /// the one in Tag. CariBilgileriniGetir sets Tag before Text, so its own write to the code
        /// raises this event again without repeating the warning. A null Tag converts to 0, so any
        /// real ID counts as new.
        /// </summary>
        private void txtCariKodu_EditValueChanged(object sender, EventArgs e)
        {

            if (txtCariKodu.Text.Trim().Length > 0)
            {
                try
                {
                    Sorgu.Parameters.Clear();
                    Sorgu.CommandType = CommandType.StoredProcedure;
                    Sorgu.CommandText = "p_CariGetir";
                    Sorgu.Parameters.AddWithValue("@CariKodu", txtCariKodu.Text);
                    using (SqlDataReader dr = Sorgu.ExecuteReader())
                    {
                        if (dr.Read())
                        {
                            int ID = Convert.ToInt32(dr["CariID"]);
                            string uyari = dr["UyariMesaji"].ToString().Trim();
                            if (uyari.Length > 0 && ID != Convert.ToInt32(txtCariKodu.Tag))
                                MessageBox.Show(uyari, "Cari Uyarı Mesajı", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                            // Closed before CariBilgileriniGetir reuses Sorgu for its own query.
                            dr.Close();
                            CariBilgileriniGetir(ID);
                        }
                        else
                        {
                            CariBulunamadi();
                        }
                    }
                }
                catch (Exception ex)
                {
                    Hata.YKHata.Kaydet(Sorgu, DateTime.Now.ToString(), this.ToString(), System.Reflection.MethodInfo.GetCurrentMethod().Name, Application.ProductVersion, ex.Message, ex.ToString());
                }
            }
            else
            {
                // A blank code clears the detail fields but leaves Tag as it was.
                CariBulunamadi();
            }

            // Every code change, found or not, enables saving.
            DegisiklikYapildi(null, null);
        }


        /// <summary>
        /// Opens the cari lookup modally. frm_FormClosed runs when the dialog closes and shows the
        /// chosen cari's warning. The dialog is disposed only after ShowDialog returns and its
        /// close handlers have run.
        /// </summary>
        private void txtCariKodu_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            FrmRehCariRehber frm = new FrmRehCariRehber(Sorgu, _Sirket, yetki);
            frm.FormClosing += new FormClosingEventHandler(frm_FormClosing);
            frm.FormClosed += new FormClosedEventHandler(frm_FormClosed);
            frm.KullaniciID = _Sirket.KullaniciID;
            frm.ShowDialog();
            frm.Dispose();
        }

        /// <summary>
        /// Reads the warning for the dialog's ID with a parameterized text query. ExecuteScalar
        /// gives null when no row matches, Convert.ToString turns null or DBNull into an empty
        /// string, and then no message box is shown.
        /// </summary>
        private void frm_FormClosed(object sender, FormClosedEventArgs e)
        {
            FrmRehCariRehber frm = (FrmRehCariRehber)sender;

            Sorgu.Parameters.Clear();
            Sorgu.CommandType = CommandType.Text;
            Sorgu.CommandText = "select UyariMesaji from Cariler where CariID = @CariID";
            Sorgu.Parameters.AddWithValue("@CariID", frm.ID);

            string uyari = Convert.ToString(Sorgu.ExecuteScalar()).Trim();
            if (uyari.Length > 0)
                MessageBox.Show(uyari, "Cari Uyarı Mesajı", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }



        /// <summary>
        /// Any recorded change enables the save button. The signature lets it also serve as an
        /// event handler.
        /// </summary>
        private void DegisiklikYapildi(object sender, EventArgs e)
        {
            btnKaydet.Enabled = true;
        }

        /// <summary>
        /// Loads a cari's header details with p_CariGenelBilgileriGetir. Every value is read into
        /// locals and the reader closed before the controls are set. This order matters because
        /// setting txtCariKodu.Text raises EditValueChanged, which runs another query on Sorgu. If
        /// no row is found, the detail fields are cleared.
        /// </summary>
        private void CariBilgileriniGetir(int ID)
        {
            try
            {
                Sorgu.Parameters.Clear();
                Sorgu.CommandType = CommandType.StoredProcedure;
                Sorgu.CommandText = "p_CariGenelBilgileriGetir";
                Sorgu.Parameters.AddWithValue("@ID", ID);
                using (SqlDataReader dr = Sorgu.ExecuteReader())
                {
                    if (dr.Read())
                    {
                        int CariID = Convert.ToInt32(dr["CariID"]);
                        string CariKod = Convert.ToString(dr["CariKod"]);
                        string CariIsim = Convert.ToString(dr["CariIsim"]);
                        string Adres = Convert.ToString(dr["Adres"]);
                        string Telefon1 = Convert.ToString(dr["Telefon1"]);
                        string CepTelefonu = Convert.ToString(dr["CepTelefonu"]);
                        string VergiDairesi = Convert.ToString(dr["VergiDairesi"]);
                        string VergiNumarasi = Convert.ToString(dr["VergiNumarasi"]);
                        string Il = Convert.ToString(dr["Il"]);
                        string Ilce = Convert.ToString(dr["Ilce"]);
                        string Ulke = Convert.ToString(dr["Ulke"]);
                        int VadeGunu = Convert.ToInt32(dr["VadeGunu"]);
                        int iskontoOran = Convert.ToInt32(dr["Iskonto1"]);
                        dr.Close();

                        // Tag must be set before Text so the EditValueChanged pass raised by the
                        // next line sees a matching ID and shows no warning a second time.
                        txtCariKodu.Tag = CariID;
                        txtCariKodu.Text = CariKod;
                        txtCariIsmi.Text = CariIsim;                        
                        txtAdres.Text = Adres;
                        txtTelefon1.Text = Telefon1;
                        txtCepTelefonu.Text = CepTelefonu;
                        txtVergiDairesi.Text = VergiDairesi;
                        txtVergiNumarasi.Text = VergiNumarasi;
                        txtIl.Text = Il;
                        txtIlce.Text = Ilce;
                        txtUlke.Text = Ulke;
                    }
                    else
                    {
                        CariBulunamadi();
                    }
                }
            }
            catch (Exception ex)
            {
                Hata.YKHata.Kaydet(Sorgu, DateTime.Now.ToString(), this.ToString(), System.Reflection.MethodInfo.GetCurrentMethod().Name, Application.ProductVersion, ex.Message, ex.ToString());
            }
        }

        /// <summary>
        /// Clears only the displayed detail fields; the code text, its Tag and the salesperson
        /// fields are left as they are.
        /// </summary>
        private void CariBulunamadi()
        {
            txtCariIsmi.Text = string.Empty;
            txtAdres.Text = string.Empty;
            txtTelefon1.Text = string.Empty;
            txtCepTelefonu.Text = string.Empty;
            txtVergiDairesi.Text = string.Empty;
            txtVergiNumarasi.Text = string.Empty;
            txtIl.Text = string.Empty;
            txtIlce.Text = string.Empty;
            txtUlke.Text = string.Empty;
        }

        /// <summary>
        /// Toggles the cari panel, and the button caption's arrows show whether the next click
        /// opens or closes it.
        /// </summary>
        private void btnCariAc_Click(object sender, EventArgs e)
        {
            if (panelCari.Visible == false)
            {
                panelCari.Visible = true;
                btnCariAc.Text = "Cari <<";
            }
            else
            {
                panelCari.Visible = false;
                btnCariAc.Text = "Cari >>";
            }
        }


    }
}
