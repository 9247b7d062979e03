/*
 * Handles the payment and command events of the expense voucher form: picking a group code or
 * current account from lookup dialogs, choosing a closed-payment type (Kasa, Banka, Pos, Kredi
 * Kartı), adding payment rows to dtKasaHareketleri, and keeping the paid and remaining totals in
 * step with those rows. Every database call reuses the single shared Sorgu command, so each
 * handler clears its Parameters and sets CommandText and CommandType before executing it. Payment
 * rows created here carry ID -1, and removed rows with a non-negative ID are collected in
 * silinenKasaKayitlari. Save, delete, print and keyboard shortcuts all funnel into Kaydet with a
 * KayitIslemi value and btnKaydet as the first argument. Many handlers wrap their work in
 * try/catch and log failures through IDUtils.Hata.YKHata.Kaydet with the form and method name
 * instead of rethrowing.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraSplashScreen;
using DevExpress.XtraGrid.Views.Base;
using IDUtils;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraBars;
using System.Xml.Serialization;
using DrameRex;
using DevExpress.XtraEditors;
using IDRehber;
using IDDepo;

namespace DrameRex.Masraf
{
    public partial class FrmMasrafFisi : Form
    {
        /// <summary>
        /// Selecting all text on click lets the user replace the whole time value by typing,
        /// instead of editing inside the existing text.
        /// </summary>
        private void txtSaat_Click(object sender, EventArgs e)
        {
            txtSaat.SelectAll();
        }

        private void btnCariRehber_Click(object sender, EventArgs e)
        {
            // The lookup shares this form's command, company object and permissions, and the
            // form's own frm_FormClosing and frm_FormClosed handlers are attached before the modal
            // ShowDialog call so that they run when the dialog closes.
            IDRehber.FrmRehCariRehber rhcariRehber = new IDRehber.FrmRehCariRehber(Sorgu, _Sirket, yetki);
            rhcariRehber.FormClosing += new FormClosingEventHandler(frm_FormClosing);
            rhcariRehber.FormClosed += new FormClosedEventHandler(frm_FormClosed);
            rhcariRehber.KullaniciID = _Sirket.KullaniciID;
            rhcariRehber.ShowDialog();
        }

        private void txtGrupKodu1_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            // Button index 1 opens the dialog for adding a new Masraf group code, and any other
            // button index opens the group code lookup instead.
            if (e.Button.Index == 1)
            {
                IDTanimlamalar.FrmGrupKoduEkle rhGrupKoduEkle = new IDTanimlamalar.FrmGrupKoduEkle(Sorgu, _Sirket.KullaniciAdi);
                rhGrupKoduEkle.tur = IDUtils.Genel.GrupKoduTur.Masraf;
                rhGrupKoduEkle.ShowDialog();
            }
            else
            {
                IDRehber.FrmRehGrupKodu rhGrupKodu = new IDRehber.FrmRehGrupKodu(Sorgu);
                rhGrupKodu.tur = IDUtils.Genel.GrupKoduTur.Masraf;
                rhGrupKodu.KullaniciID = _Sirket.KullaniciID;
                // The closing handler must be attached before ShowDialog, because ShowDialog
                // blocks until the lookup has closed.
                rhGrupKodu.FormClosing += new FormClosingEventHandler(GrupKodu1Closing);
                rhGrupKodu.ShowDialog();
            }
        }

        /// <summary>
        /// Copies the lookup's chosen ID into txtGrupKodu1.Tag and its code into the text, but only
        /// when Kod is non-blank, so closing the lookup without a choice keeps the previous value.
        /// </summary>
        void GrupKodu1Closing(object sender, FormClosingEventArgs e)
        {
            IDRehber.FrmRehGrupKodu _rhGrupKodu = (IDRehber.FrmRehGrupKodu)sender;
            if (_rhGrupKodu.Kod.Trim().Length > 0)
            {
                txtGrupKodu1.Tag = _rhGrupKodu.ID;
                txtGrupKodu1.Text = _rhGrupKodu.Kod;
            }
        }

        /// <summary>
        /// Checks a typed group code when the editor loses focus: a blank text skips the lookup
        /// entirely and leaves Tag as it was, a found code stores its GrupKodID in
        /// txtGrupKodu1.Tag, and an unknown code shows a warning, moves focus back to the editor
        /// and sets Tag to null.
        /// </summary>
        private void txtGrupKodu1_Leave(object sender, EventArgs e)
        {
            DevExpress.XtraEditors.ButtonEdit gKod = (DevExpress.XtraEditors.ButtonEdit)sender;
            if (gKod.Text.Trim().Length > 0)
            {
                try
                {
                    // Sorgu is shared by every handler, so parameters left over from an earlier
                    // call would otherwise be sent along with this procedure's arguments.
                    Sorgu.Parameters.Clear();
                    Sorgu.CommandText = "p_GrupKoduGetir";
                    // Convert.ToString on the enum value yields its member name, so the procedure
                    // receives the text "Masraf" rather than a number.
                    Sorgu.Parameters.AddWithValue("@Tur", Convert.ToString(IDUtils.Genel.GrupKoduTur.Masraf));
                    Sorgu.Parameters.AddWithValue("@GrupKod", gKod.Text);
                    Sorgu.CommandType = CommandType.StoredProcedure;
                    // Only the first returned row is read; the using block closes the reader so
                    // that Sorgu's connection is free for the next command.
                    using (SqlDataReader sqlDataReader = Sorgu.ExecuteReader())
                    {
                        if (!sqlDataReader.Read())
                        {
                            MessageBox.Show("Grup kodu bulunamadı.", "Uyarı", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            gKod.Focus();
                            txtGrupKodu1.Tag = null;
                        }
                        else
                            txtGrupKodu1.Tag = Convert.ToInt32(sqlDataReader["GrupKodID"]);
                    }
                }
                catch (Exception ex)
                {
                    IDUtils.Hata.YKHata.Kaydet(Sorgu, DateTime.Now.ToString(), this.ToString(), MethodInfo.GetCurrentMethod().Name, Application.ProductVersion, ex.Message, ex.ToString());
                }
            }
        }

        /// <summary>
        /// Switches on the displayed text of the payment type, shows the matching tab page and
        /// reloads that type's account list; any text outside the four known types shows tabBos.
        /// </summary>
        private void txtKapaliIslemTuru_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                switch (txtKapaliIslemTuru.Text)
                {
                    case "Kredi Kartı":
                        tabControl.SelectedTabPage = tabKrediKarti;
                        Sorgu.Parameters.Clear();
                        Sorgu.CommandType = CommandType.StoredProcedure;
                        Sorgu.CommandText = "p_BankaKrediKartlariGetir";
                        Sorgu.Parameters.AddWithValue("@ID", -1);
                        // The filled table becomes the lookup's DataSource, which is what the
                        // popup grid lists for this payment type.
                        using (DataTable dt = new DataTable())
                        {
                            SqlDataAdapter adp = new SqlDataAdapter(Sorgu);
                            adp.Fill(dt);
                            txtKrediKartiHesabi.Properties.DataSource = dt;
                        }
                        // Clearing EditValue keeps an account chosen under an earlier payment type
                        // from being carried over, and the focused popup row is then moved to
                        // match the cleared value.
                        txtKrediKartiHesabi.EditValue = null;
                        txtKrediKartiHesabi.Properties.View.FocusedRowHandle = txtKrediKartiHesabi.Properties.GetIndexByKeyValue(txtKrediKartiHesabi.EditValue);
                        break;
                    case "Pos":
                        tabControl.SelectedTabPage = tabPos;
                        Sorgu.Parameters.Clear();
                        Sorgu.CommandType = CommandType.StoredProcedure;
                        Sorgu.CommandText = "p_BankaPoslariGetir";
                        Sorgu.Parameters.AddWithValue("@ID", -1);
                        using (DataTable dt = new DataTable())
                        {
                            SqlDataAdapter adp = new SqlDataAdapter(Sorgu);
                            adp.Fill(dt);
                            txtPosHesabi.Properties.DataSource = dt;
                        }
                        txtPosHesabi.EditValue = null;
                        txtPosHesabi.Properties.View.FocusedRowHandle = txtPosHesabi.Properties.GetIndexByKeyValue(txtPosHesabi.EditValue);
                        break;
                    case "Banka":
                        tabControl.SelectedTabPage = tabBanka;
                        Sorgu.Parameters.Clear();
                        Sorgu.CommandType = CommandType.StoredProcedure;
                        // This procedure is called with no parameters, which the Clear call above
                        // guarantees.
                        Sorgu.CommandText = "p_BankaHesaplariGetir_Full";
                        using (DataTable dt = new DataTable())
                        {
                            SqlDataAdapter adp = new SqlDataAdapter(Sorgu);
                            adp.Fill(dt);
                            txtBanka.Properties.DataSource = dt;
                        }
                        txtBanka.EditValue = null;
                        txtBanka.Properties.View.FocusedRowHandle = txtBanka.Properties.GetIndexByKeyValue(txtBanka.EditValue);
                        break;
                    // Unlike the other types, the Kasa list is not reloaded here; the handler
                    // reads the Kasa module parameters and takes Deger from the row whose
                    // ParametreAdi is VarsayilanKasa, with the last matching row winning if
                    // several match.
                    case "Kasa":
                        tabControl.SelectedTabPage = tabKasa;
                        Sorgu.Parameters.Clear();
                        Sorgu.CommandText = "p_StokParametreleri";
                        Sorgu.Parameters.AddWithValue("@Modul", "Kasa");
                        Sorgu.CommandType = CommandType.StoredProcedure;
                        string varsayilanKasa = "";
                        using (SqlDataReader sqlDataReader = Sorgu.ExecuteReader())
                        {
                            while (sqlDataReader.Read())
                            {
                                if (Convert.ToString(sqlDataReader["ParametreAdi"]) == "VarsayilanKasa")
                                {
                                    varsayilanKasa = Convert.ToString(sqlDataReader["Deger"]);
                                }
                            }
                        }
                        // The text is cleared first so that when no default cash register is
                        // configured the field ends up empty rather than keeping an older
                        // selection.
                        txtKapaliKasa.Text = string.Empty;
                        if (varsayilanKasa.Length > 0)
                        {
                            txtKapaliKasa.EditValue = varsayilanKasa;
                            // Keeping the popup's focused row on the selected key matters because
                            // btnKapaliKayitIsle_Click reads the code and name columns from the
                            // focused row of the grid views rather than from EditValue.
                            txtKapaliKasa.Properties.View.FocusedRowHandle = txtKapaliKasa.Properties.GetIndexByKeyValue(txtKapaliKasa.EditValue);
                        }
                        break;
                    default:
                        tabControl.SelectedTabPage = tabBos;
                        break;
                }
            }
            catch (Exception ex)
            {
                IDUtils.Hata.YKHata.Kaydet(Sorgu, DateTime.Now.ToString(), this.ToString(), MethodInfo.GetCurrentMethod().Name, Application.ProductVersion, ex.Message, ex.ToString());
            }
        }

        /// <summary>
        /// Appends one payment row of the selected type to dtKasaHareketleri; an empty account
        /// selection shows a warning, and the break inside each braced case leaves the switch
        /// before any row is built.
        /// </summary>
        private void btnKapaliKayitIsle_Click(object sender, EventArgs e)
        {
            try
            {
                switch (txtKapaliIslemTuru.Text)
                {
                    case "Kasa":
                        {
                            if (Convert.ToString(txtKapaliKasa.EditValue).Length == 0)
                            {
                                MessageBox.Show("Lütfen listeden bir kasa seçiniz.", "Uyarı", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                break;
                            }
                            // New rows carry ID -1, which the delete handler relies on to tell
                            // them apart from stored rows, and the Sil column holds the text shown
                            // in the clickable delete cell.
                            DataRow rw = dtKasaHareketleri.NewRow();
                            rw["ID"] = "-1";
                            rw["KodID"] = Convert.ToInt32(txtKapaliKasa.EditValue);
                            rw["Kod"] = Convert.ToString(gvKapaliKasa.GetRowCellValue(gvKapaliKasa.FocusedRowHandle, "KasaKod"));
                            rw["Isim"] = Convert.ToString(gvKapaliKasa.GetRowCellValue(gvKapaliKasa.FocusedRowHandle, "KasaIsim"));
                            // Convert.ToDecimal parses the amount with the current culture; text
                            // that is not a number throws, the catch block logs it, and no row is
                            // added.
                            rw["Tutar"] = Convert.ToDecimal(txtKapaliTutar.Text);
                            rw["Tur"] = "Kasa";
                            rw["Sil"] = "Sil";
                            // Formatting the date as yyyy-MM-dd and parsing it back drops the time
                            // of day, so a value carrying 14:30 is stored at midnight of the same
                            // day.
                            rw["IslemTarihi"] = Convert.ToDateTime(txtIslemTarihi.DateTime.ToString("yyyy-MM-dd"));
                            // Adding the row changes the payment grid's row count, which
                            // gvKapaliFatura_RowCountChanged uses to recompute the paid and
                            // remaining totals.
                            dtKasaHareketleri.Rows.Add(rw);
                        }
                        break;
                    case "Banka":
                        {
                            if (Convert.ToString(txtBanka.EditValue).Length == 0)
                            {
                                MessageBox.Show("Lütfen listeden bir banka hesabı seçiniz seçiniz.", "Uyarı", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                break;
                            }
                            DataRow rw = dtKasaHareketleri.NewRow();
                            rw["ID"] = "-1";
                            rw["KodID"] = Convert.ToInt32(txtBanka.EditValue);
                            // For bank accounts, HesapKodu fills the Kod column and HesapNo fills
                            // the Isim column.
                            rw["Kod"] = Convert.ToString(gvBanka.GetRowCellValue(gvBanka.FocusedRowHandle, "HesapKodu"));
                            rw["Isim"] = Convert.ToString(gvBanka.GetRowCellValue(gvBanka.FocusedRowHandle, "HesapNo"));
                            rw["Tutar"] = Convert.ToDecimal(txtKapaliTutar.Text);
                            rw["Tur"] = "Banka";
                            rw["Sil"] = "Sil";
                            rw["IslemTarihi"] = Convert.ToDateTime(txtIslemTarihi.DateTime.ToString("yyyy-MM-dd"));
                            dtKasaHareketleri.Rows.Add(rw);
                        }
                        break;
                    case "Pos":
                        {
                            if (Convert.ToString(txtPosHesabi.EditValue).Length == 0)
                            {
                                MessageBox.Show("Lütfen listeden bir pos hesbaı seçiniz.", "Uyarı", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                break;
                            }
                            DataRow rw = dtKasaHareketleri.NewRow();
                            rw["ID"] = "-1";
                            rw["KodID"] = Convert.ToInt32(txtPosHesabi.EditValue);
                            // A POS entry has no separate code and name here, so PosTanimi fills
                            // both the Kod and the Isim columns.
                            rw["Kod"] = Convert.ToString(gvPosHesabi.GetRowCellValue(gvPosHesabi.FocusedRowHandle, "PosTanimi"));
                            rw["Isim"] = Convert.ToString(gvPosHesabi.GetRowCellValue(gvPosHesabi.FocusedRowHandle, "PosTanimi"));
                            rw["Tutar"] = Convert.ToDecimal(txtKapaliTutar.Text);
                            rw["Tur"] = "Pos";
                            rw["Sil"] = "Sil";
                            rw["IslemTarihi"] = Convert.ToDateTime(txtIslemTarihi.DateTime.ToString("yyyy-MM-dd"));
                            dtKasaHareketleri.Rows.Add(rw);
                        }
                        break;
                    case "Kredi Kartı":
                        {
                            if (Convert.ToString(txtKrediKartiHesabi.EditValue).Length == 0)
                            {
                                MessageBox.Show("Lütfen listeden bir kredi kartı seçiniz.", "Uyarı", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                break;
                            }

                            DataRow rw = dtKasaHareketleri.NewRow();
                            rw["ID"] = "-1";
                            rw["KodID"] = Convert.ToInt32(txtKrediKartiHesabi.EditValue);
                            // Likewise, KartNo fills both the Kod and the Isim columns for a
                            // credit card row.
                            rw["Kod"] = Convert.ToString(gvKrediKartiHesabi.GetRowCellValue(gvKrediKartiHesabi.FocusedRowHandle, "KartNo"));
                            rw["Isim"] = Convert.ToString(gvKrediKartiHesabi.GetRowCellValue(gvKrediKartiHesabi.FocusedRowHandle, "KartNo"));
                            rw["Tutar"] = Convert.ToDecimal(txtKapaliTutar.Text);
                            rw["Tur"] = "Kredi Kartı";
                            rw["Sil"] = "Sil";
                            rw["IslemTarihi"] = Convert.ToDateTime(txtIslemTarihi.DateTime.ToString("yyyy-MM-dd"));
                            dtKasaHareketleri.Rows.Add(rw);
                        }
                        break;
                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
                IDUtils.Hata.YKHata.Kaydet(Sorgu, DateTime.Now.ToString(), this.ToString(), MethodInfo.GetCurrentMethod().Name, Application.ProductVersion, ex.Message, ex.ToString());
            }
        }

        private void gvKapaliFatura_DoubleClick(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Marks the form as changed and then recomputes the totals from the payment grid: the paid
        /// amount is the sum of Tutar over every row, and the remaining amount is the grand total
        /// minus that sum.
        /// </summary>
        private void gvKapaliFatura_RowCountChanged(object sender, EventArgs e)
        {
            DegisiklikYapildi(null, null);
            try
            {
                // A blank grand total counts as 0, so with no invoice lines the remaining amount
                // comes out as the negative of the paid amount.
                decimal toplam = Convert.ToDecimal(txtGenelToplam.Text == "" ? "0" : txtGenelToplam.Text);
                decimal odenenToplam = 0;
                for (int i = 0; i < gvKapaliFatura.RowCount; i++)
                    odenenToplam += Convert.ToDecimal(gvKapaliFatura.GetRowCellValue(i, "Tutar"));

                // With a grand total of 1000 and payment rows of 300 and 200, the paid amount is
                // 500; a single row of 1200 would give a paid amount of 1200 and a remaining
                // amount of -200.
                txtOdenenTutar.Text = Convert.ToString(odenenToplam);

                decimal kalanTutar = toplam - odenenToplam;

                txtKalanTutar.Text = Convert.ToString(kalanTutar);
                // The remaining balance is also pre-filled as the next payment amount, so adding a
                // payment straight away settles exactly what is still open.
                txtKapaliTutar.Text = Convert.ToString(kalanTutar);
                
            }
            catch (Exception ex)
            {
                IDUtils.Hata.YKHata.Kaydet(Sorgu, DateTime.Now.ToString(), this.ToString(), MethodInfo.GetCurrentMethod().Name, Application.ProductVersion, ex.Message, ex.ToString());
            }

        }

        /// <summary>
        /// Refuses to save a voucher with no line items in gvKalemler or with payments above the
        /// grand total; a payment equal to or below the total is accepted. Empty or non-numeric
        /// amount text throws and is logged, so nothing is saved in that case.
        /// </summary>
        private void btnKaydet_Click(object sender, EventArgs e)
        {
            try
            {
                if (gvKalemler.RowCount == 0)
                {
                    MessageBox.Show("Masraf Faturasına Hizmet Eklemelisiniz !!!", "UYARI", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                if (Convert.ToDecimal(txtOdenenTutar.Text) > Convert.ToDecimal(txtGenelToplam.Text))
                {
                    MessageBox.Show("Ödeme tutarı fatura tutarından daha fazla ödeme bilgilerini kontrol ediniz...", "UYARİ", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // kayitIslemi is cleared before Kaydet runs, so once it is false this handler does
                // not call Kaydet again until the flag is set back to true.
                if (kayitIslemi)
                {
                    kayitIslemi = false;
                    Kaydet(btnKaydet, IDUtils.Fatura.KayitIslemi.YeniFatura);
                }
            }
            catch (Exception ex)
            {
                IDUtils.Hata.YKHata.Kaydet(Sorgu, DateTime.Now.ToString(), this.ToString(), MethodInfo.GetCurrentMethod().Name, Application.ProductVersion, ex.Message, ex.ToString());
            }
        }

        /// <summary>
        /// Toggling whether the voucher posts to the current-account movements only marks the form
        /// as changed.
        /// </summary>
        private void txtCariHareketineIslensin_CheckedChanged(object sender, EventArgs e)
        {
            DegisiklikYapildi(null, null);
        }

        private void btnYeniFatura_Click(object sender, EventArgs e)
        {
            // btnYeniFatura passes Guncelle to Kaydet directly, without the line-count and
            // overpayment checks in btnKaydet_Click.
            Kaydet(btnKaydet, IDUtils.Fatura.KayitIslemi.Guncelle);
        }

        private void btnFaturaSil_Click(object sender, EventArgs e)
        {
            // Passes Sil to Kaydet directly, without the checks in btnKaydet_Click.
            Kaydet(btnKaydet, IDUtils.Fatura.KayitIslemi.Sil);
        }

        private void btnVazgec_Click(object sender, EventArgs e)
        {
            // Passes Yazdir to Kaydet directly, without the checks in btnKaydet_Click.
            Kaydet(btnKaydet, IDUtils.Fatura.KayitIslemi.Yazdir);
        }

        private void btnFisListesi_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Opens the voucher list modally in lookup mode; its FormClosed handler loads the
            // chosen voucher before ShowDialog returns, and the form-state call runs only
            // afterwards.
            FrmMasrafFisiListesi frm = new FrmMasrafFisiListesi(Sorgu, Baglanti, _Sirket, yetki);
            frm.FormClosed += new FormClosedEventHandler(frmFisListesi_FormClosed);
            frm.Rehber = true;
            frm.ShowDialog();
            IDUtils.YKUtilss.FormDurumOku(frm, IDUtils.Genel.MenuIslem.FormAcmaKaliciligi, _Sirket.KullaniciID);
        }

        void frmFisListesi_FormClosed(object sender, FormClosedEventArgs e)
        {
            FrmMasrafFisiListesi frm = (FrmMasrafFisiListesi)sender;
            // Only a non-negative ID loads a voucher into this form; any other value leaves the
            // current contents as they are.
            if (frm.ID >= 0)
                MasrafFisiGetir(frm.ID);
        }
        void FrmMasrafFisi_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Stores the gvKalemler layout for the current user when the form closes, keyed by
            // this.ToString(), which for a Form includes both the type name and the caption text.
            IDUtils.Genel.GridAyari.GridAyarKaydet(gvKalemler, this.ToString(), this.ToString(), Sorgu, _Sirket.KullaniciID);
        }

        /// <summary>
        /// Turns the loaded voucher into an unsaved copy: Tag and every line's ID become -1, the
        /// same value that newly added payment rows carry, the voucher number is cleared and made
        /// editable again, and the payment rows are cleared so payments are not copied along.
        /// </summary>
        private void btnYeniOlarakKopyala_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                Tag = -1;
                txtFisNo.Properties.ReadOnly = false;
                txtFisNo.Text = "";
                for (int i = 0; i < gvKalemler.RowCount; i++)
                    gvKalemler.SetRowCellValue(i, colID, -1);

                btnKaydet.Enabled = true;
                btnSatirSil.Enabled = false;
                btnYeniFatura.Enabled = false;
                dtKasaHareketleri.Rows.Clear();
                grKapaliFatura.DataSource = dtKasaHareketleri;
            }
            catch (Exception ex)
            {
                IDUtils.Hata.YKHata.Kaydet(Sorgu, DateTime.Now.ToString(), this.ToString(), MethodInfo.GetCurrentMethod().Name, Application.ProductVersion, ex.Message, ex.ToString());
            }
        }

        private void groupControl1_Paint(object sender, PaintEventArgs e)
        {

        }

        /// <summary>
        /// Ctrl+F2 is tested before plain F2 because the plain F2 test would also match it; none of
        /// these shortcuts pass through the checks or the kayitIslemi flag used in btnKaydet_Click.
        /// </summary>
        private void FrmMasrafFisi_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.Control && e.KeyCode == Keys.F2)
                Kaydet(btnKaydet, IDUtils.Fatura.KayitIslemi.Guncelle);
            else if (e.KeyCode == Keys.F2)
                Kaydet(btnKaydet, IDUtils.Fatura.KayitIslemi.YeniFatura);
            else if (e.KeyCode == Keys.F4)
                Kaydet(btnKaydet, IDUtils.Fatura.KayitIslemi.Sil);
            else if (e.KeyCode == Keys.F5)
            {
                // F5 runs btnCariAc_Click first and then opens the current-account lookup, both
                // with null arguments.
                btnCariAc_Click(null, null);
                btnCariRehber_Click(null, null);
            }
            else if (e.KeyCode == Keys.F6)
                btnHizmetEkle_Click(null, null);
        }

        /// <summary>
        /// Acts only on clicks that land inside a cell of the Sil column; the mouse position is
        /// converted to the grid's client coordinates before the hit test.
        /// </summary>
        private void gvKapaliFatura_Click(object sender, EventArgs e)
        {
            Point p = grKapaliFatura.PointToClient(Control.MousePosition);
            GridHitInfo hitInfo = gvKapaliFatura.CalcHitInfo(p);

            if (hitInfo.InRowCell)
            {
                int focusedrowHandle = hitInfo.RowHandle;
                GridColumn focusedcolumn = hitInfo.Column;

                if (focusedcolumn.FieldName == "Sil")
                {
                    try
                    {
                        DialogResult dr = MessageBox.Show("Kayıt silinsin mi?", "Uyarı", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        if (dr == DialogResult.Yes)
                        {
                            // The deletion targets FocusedRowHandle rather than hitInfo.RowHandle,
                            // so it depends on the click having focused the clicked row.
                            if (gvKapaliFatura.FocusedRowHandle >= 0)
                            {
                                // A null or DBNull ID converts to an empty string and is skipped,
                                // which avoids the exception Convert.ToInt32 would raise; only IDs
                                // of 0 or more, such as 57, are recorded in silinenKasaKayitlari,
                                // while rows with -1 are simply dropped from the grid.
                                if (Convert.ToString(gvKapaliFatura.GetRowCellValue(gvKapaliFatura.FocusedRowHandle, "ID")).Length > 0)
                                    if (Convert.ToInt32(gvKapaliFatura.GetRowCellValue(gvKapaliFatura.FocusedRowHandle, "ID")) >= 0)
                                        silinenKasaKayitlari.Add(Convert.ToInt32(gvKapaliFatura.GetRowCellValue(gvKapaliFatura.FocusedRowHandle, "ID")));
                                // Removing the row changes the row count, which triggers
                                // gvKapaliFatura_RowCountChanged and recomputes the totals.
                                gvKapaliFatura.DeleteRow(gvKapaliFatura.FocusedRowHandle);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        IDUtils.Hata.YKHata.Kaydet(Sorgu, DateTime.Now.ToString(), this.ToString(), MethodInfo.GetCurrentMethod().Name, Application.ProductVersion, ex.Message, ex.ToString());
                    }
                }
            }
        }

        /// <summary>
        /// While btnKaydet is enabled, the user is offered a save through btnKaydet_Click with all
        /// its checks; answering No, or a save that fails those checks, still opens the print
        /// design dialog.
        /// </summary>
        private void btnAyarlar_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                if (btnKaydet.Enabled)
                {
                    DialogResult res = MessageBox.Show("Değişiklikler kaydedilsin mi?", "Uyarı", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
                    if (res == DialogResult.Yes)
                        btnKaydet_Click(null, null);
                }

                IDUtils.FrmYazdir frm = new IDUtils.FrmYazdir(Sorgu, _Sirket.KullaniciAdi, _Sirket.SirketKodu, _Sirket.SubeID);
                frm.DizaynKodu = DizaynKodu;
                // The form's Tag, the value that copy-as-new resets to -1, is handed to the dialog
                // as text in kisit.
                frm.kisit = Convert.ToString(this.Tag);
                frm.ShowDialog();
            }
            catch (Exception ex)
            {
                IDUtils.Hata.YKHata.Kaydet(Sorgu, DateTime.Now.ToString(), this.ToString(), MethodInfo.GetCurrentMethod().Name, Application.ProductVersion, ex.Message, ex.ToString());
            }
        }

        private void btnOnizleme_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                // Uses the same save prompt as the print design handler before starting the
                // preview.
                if (btnKaydet.Enabled)
                {
                    DialogResult res = MessageBox.Show("Değişiklikler kaydedilsin mi?", "Uyarı", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
                    if (res == DialogResult.Yes)
                        btnKaydet_Click(null, null);
                }
                // The preview receives the form's Tag as text together with DizaynKodu and the
                // company and user details.
                IDUtils.YKUtilss.HizliMenuOnizleme(Convert.ToString(Tag), DizaynKodu, false, Sorgu, _Sirket.KullaniciAdi, _Sirket.SirketKodu, _Sirket.SubeID, "", (DataTable)null, 0);
            }
            catch (Exception ex)
            {
                IDUtils.Hata.YKHata.Kaydet(Sorgu, DateTime.Now.ToString(), this.ToString(), MethodInfo.GetCurrentMethod().Name, Application.ProductVersion, ex.Message, ex.ToString());
            }
        }
    }
}
