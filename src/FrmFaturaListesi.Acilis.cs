/*
 * Prepares the report form at load time and fills two kinds of filter lists on demand. Load first
 * reads a date-filter flag from Parametreler. It then shapes the form by fatTru: the title, the
 * type (txtTur) and kind (txtTipi) lists, toolbar buttons, grid selection mode and, for some
 * kinds, the row font size read from the ListeYaziFontu parameter. After that it applies the font,
 * caption, DizaynKodu, an optional document number and an optional immediate listing. Every query
 * reuses the form's Sorgu command object, clearing its parameters before each reuse. The two
 * QueryPopUp handlers fill checked combos the first time they open.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.Data;
using DevExpress.XtraBars;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.Utils;
using DevExpress.Utils.Menu;
using IDDAL.Genel;
using IDUtils.Fatura;
using IDUtils.Genel;

namespace DrameRex
{
    public partial class FrmFaturaListesi : Form
    {
        private void FrmFaturaListesi_Load(object sender, EventArgs e)
        {
            #region RaporlardaTarihKriteri
            // This query runs before the try block, so if it fails the error is not logged by the
            // catch handler at the end of the method. CommandTimeout is in seconds and is set on
            // the shared Sorgu object, so the same timeout applies to every later query in this
            // method.
            Sorgu.CommandTimeout = 3000000;
            Sorgu.Parameters.Clear();
            Sorgu.CommandType = CommandType.Text;
            Sorgu.CommandText = "Select Deger from Parametreler where ParametreAdi='RaporlardaTarihKriteri' and Modul = 'Genel'";
            // ExecuteScalar returns null when no row matches, and Convert.ToString turns null or
            // DBNull into an empty string, so a missing parameter reads as false. Only the exact
            // value "E" turns the flag on.
            RapordaTarihKriteri = Convert.ToString(Sorgu.ExecuteScalar()) == "E";
            if (RapordaTarihKriteri)
            {
                // Both date boxes start at midnight today.
                txtTarih1.DateTime = DateTime.Today;
                txtTarih2.DateTime = DateTime.Today;
            }
            #endregion

            try
            {
                #region FaturaTuru
                // Each case sets the window title and relabels the txtTur entries so that each
                // Value carries a document type code; for example, satis leaves one entry whose
                // Value is "SF". A fatTru value with no case keeps the designed title and lists,
                // and the code after the switch still runs.
                switch (fatTru)
                {
                    case FatIslem.satis:
                        {
                            this.Text = "Satış Faturası Raporu";

                            txtTur.Properties.Items[0].Description = "Satış Faturası";
                            txtTur.Properties.Items[0].Value = "SF";
                            // Removing index 1 shifts any later entries down, so after this line
                            // index 1 holds what was the third entry, if there was one. The same
                            // removal and hiding of txtTur and its label repeat in every
                            // single-type case except MF.
                            txtTur.Properties.Items.Remove(txtTur.Properties.Items[1]);
                            txtTur.Visible = false;
                            labelControl8.Visible = false;
                            barButtonItem1.Visibility = BarItemVisibility.Always;
                            // Check-box row selection lets the user tick several rows at once. The
                            // bulk print, preview and print-settings buttons are made visible only
                            // in the satis, alis and FAT cases.
                            gvFaturalar.OptionsSelection.MultiSelect = true;
                            gvFaturalar.OptionsSelection.MultiSelectMode = GridMultiSelectMode.CheckBoxRowSelect;

                            //Genel Islemler
                            btnTopluFaturaYazdir.Visibility = BarItemVisibility.Always;
                            btnTopluFaturaYazdirOnizleme.Visibility = BarItemVisibility.Always;
                            btnTopluFaturaYazdirAyarlar.Visibility = BarItemVisibility.Always;
                            break;
                        }
                    case FatIslem.alis:
                        {
                            this.Text = "Alış Faturası Raporu";

                            txtTur.Properties.Items[0].Description = "Alış Faturası";
                            txtTur.Properties.Items[0].Value = "AF";
                            txtTur.Properties.Items.Remove(txtTur.Properties.Items[1]);
                            txtTur.Visible = false;
                            labelControl8.Visible = false;
                            barButtonItem1.Visibility = BarItemVisibility.Always;
                            gvFaturalar.OptionsSelection.MultiSelect = true;
                            gvFaturalar.OptionsSelection.MultiSelectMode = GridMultiSelectMode.CheckBoxRowSelect;

                            //Genel Islemler
                            btnTopluFaturaYazdir.Visibility = BarItemVisibility.Always;
                            btnTopluFaturaYazdirOnizleme.Visibility = BarItemVisibility.Always;
                            btnTopluFaturaYazdirAyarlar.Visibility = BarItemVisibility.Always;
                            break;
                        }

                    case FatIslem.satisirsaliyesi:
                        {
                            this.Text = "Satış İrsaliyesi Raporu";

                            txtTur.Properties.Items[0].Description = "Satış İrsaliyesi";
                            txtTur.Properties.Items[0].Value = "SI";
                            txtTur.Properties.Items.Remove(txtTur.Properties.Items[1]);
                            // The first tipi entry is replaced by a single irsaliye entry, which
                            // Add appends already checked. Items[3] on the next line is that new
                            // entry only when exactly three entries remain after the removal.
                            // Talep and teklif check Items[0] instead.
                            txtTipi.Properties.Items.Remove(txtTipi.Properties.Items[0]);
                            txtTipi.Properties.Items.Add("I", "İrsaliye", CheckState.Checked, true);
                            txtTipi.Properties.Items[3].CheckState = CheckState.Checked;
                            txtTur.Visible = false;
                            labelControl8.Visible = false;
                            // The invoice transfer button is hidden for every case except satis,
                            // alis and FAT. FAT turns it on explicitly, while satis and alis leave
                            // it as designed.
                            btnFaturaAktar.Visibility = BarItemVisibility.Never;
                            break;
                        }
                    case FatIslem.alisirsaliyesi:
                        {
                            this.Text = "Alış İrsaliyesi Raporu";

                            txtTur.Properties.Items[0].Description = "Alış İrsaliyesi";
                            txtTur.Properties.Items[0].Value = "AI";
                            txtTur.Properties.Items.Remove(txtTur.Properties.Items[1]);
                            txtTipi.Properties.Items.Remove(txtTipi.Properties.Items[0]);
                            txtTipi.Properties.Items.Add("I", "İrsaliye", CheckState.Checked, true);
                            txtTipi.Properties.Items[3].CheckState = CheckState.Checked;
                            txtTur.Visible = false;
                            labelControl8.Visible = false;
                            btnFaturaAktar.Visibility = BarItemVisibility.Never;
                            break;
                        }
                    case FatIslem.alinansiparis:
                        {
                            this.Text = "Alınan Sipariş Raporu";

                            txtTur.Properties.Items[0].Description = "Alınan Sipariş";
                            txtTur.Properties.Items[0].Value = "MO";
                            txtTur.Properties.Items.Remove(txtTur.Properties.Items[1]);
                            txtTipi.Properties.Items.Remove(txtTipi.Properties.Items[0]);
                            txtTipi.Properties.Items.Add("S", "Sipariş", CheckState.Checked, true);
                            txtTipi.Properties.Items[3].CheckState = CheckState.Checked;
                            txtTur.Visible = false;
                            labelControl8.Visible = false;
                            btnFaturaAktar.Visibility = BarItemVisibility.Never;
                            break;
                        }
                    case FatIslem.verilensiparis:
                        {
                            this.Text = "Verilen Sipariş Raporu";

                            txtTur.Properties.Items[0].Description = "Verilen Sipariş";
                            txtTur.Properties.Items[0].Value = "SO";
                            txtTur.Properties.Items.Remove(txtTur.Properties.Items[1]);
                            txtTipi.Properties.Items.Remove(txtTipi.Properties.Items[0]);
                            txtTipi.Properties.Items.Add("S", "Sipariş", CheckState.Checked, true);
                            txtTipi.Properties.Items[3].CheckState = CheckState.Checked;
                            txtTur.Visible = false;
                            labelControl8.Visible = false;
                            btnFaturaAktar.Visibility = BarItemVisibility.Never;
                            break;
                        }
                    case FatIslem.talep:
                        {
                            this.Text = "Talep Raporu";

                            txtTur.Properties.Items[0].Description = "Talep";
                            txtTur.Properties.Items[0].Value = "TL";
                            txtTur.Properties.Items.Remove(txtTur.Properties.Items[1]);
                            txtTipi.Properties.Items.Remove(txtTipi.Properties.Items[0]);
                            txtTipi.Properties.Items.Add("T", "Talep/Teklif", CheckState.Checked, true);
                            // The new Talep/Teklif entry is appended at the end, so Items[0] is
                            // the entry that followed the removed one, not the entry just added.
                            // The added entry is already checked by Add itself.
                            txtTipi.Properties.Items[0].CheckState = CheckState.Checked;
                            txtTur.Visible = false;
                            labelControl8.Visible = false;
                            btnFaturaAktar.Visibility = BarItemVisibility.Never;
                            break;
                        }
                    case FatIslem.teklif:
                        {
                            this.Text = "Teklif Raporu";

                            txtTur.Properties.Items[0].Description = "Teklif";
                            txtTur.Properties.Items[0].Value = "TK";
                            txtTur.Properties.Items.Remove(txtTur.Properties.Items[1]);
                            txtTipi.Properties.Items.Remove(txtTipi.Properties.Items[0]);
                            txtTipi.Properties.Items.Add("T", "Talep/Teklif", CheckState.Checked, true);
                            txtTipi.Properties.Items[0].CheckState = CheckState.Checked;
                            txtTur.Visible = false;
                            labelControl8.Visible = false;
                            btnFaturaAktar.Visibility = BarItemVisibility.Never;
                            break;
                        }
                    case FatIslem.ambarcikis:
                        {
                            this.Text = "Ambar Çıkış Raporu";

                            txtTur.Properties.Items[0].Description = "Ambar Çıkış";
                            txtTur.Properties.Items[0].Value = "AC";
                            txtTur.Properties.Items.Remove(txtTur.Properties.Items[1]);
                            txtTipi.Properties.Items.Remove(txtTipi.Properties.Items[0]);
                            txtTipi.Properties.Items.Add("A", "Ambar Giriş/Çıkış", CheckState.Checked, true);
                            txtTipi.Properties.Items[3].CheckState = CheckState.Checked;
                            txtTur.Visible = false;
                            labelControl8.Visible = false;
                            btnFaturaAktar.Visibility = BarItemVisibility.Never;
                            break;
                        }
                    case FatIslem.ambargiris:
                        {
                            this.Text = "Ambar Giriş Raporu";

                            txtTur.Properties.Items[0].Description = "Ambar Giriş";
                            txtTur.Properties.Items[0].Value = "AG";
                            txtTur.Properties.Items.Remove(txtTur.Properties.Items[1]);
                            txtTipi.Properties.Items.Remove(txtTipi.Properties.Items[0]);
                            txtTipi.Properties.Items.Add("A", "Ambar Giriş/Çıkış", CheckState.Checked, true);
                            txtTipi.Properties.Items[3].CheckState = CheckState.Checked;
                            txtTur.Visible = false;
                            labelControl8.Visible = false;
                            btnFaturaAktar.Visibility = BarItemVisibility.Never;
                            break;
                        }
                    case FatIslem.FAT:
                        {
                            this.Text = "Fatura Raporu";

                            // All three type entries are relabelled and none is removed, so txtTur
                            // must hold at least three entries or Items[2] throws.
                            txtTur.Properties.Items[0].Description = "Satış Faturası";
                            txtTur.Properties.Items[0].Value = "SF";
                            txtTur.Properties.Items[1].Description = "Alış Faturası";
                            txtTur.Properties.Items[1].Value = "AF";
                            txtTur.Properties.Items[2].Description = "Masraf";
                            txtTur.Properties.Items[2].Value = "MF";
                            // Only the FAT, IRS, SIPS, TLT and AMBGC cases read the list font,
                            // each from its own module key. In the other cases ParametreYaziFontu
                            // keeps its current value, the field's default "9" unless something set
                            // it before Load.
                            Sorgu.Parameters.Clear();
                            Sorgu.CommandType = CommandType.Text;
                            Sorgu.CommandText = "Select Deger From Parametreler Where ParametreAdi = 'ListeYaziFontu' and Modul = @Modul ";
                            Sorgu.Parameters.AddWithValue("@Modul", "SatisFaturasi");
                            // An empty result becomes an empty string, which float.Parse after the
                            // switch rejects. The catch then logs the error, and the font,
                            // caption, DizaynKodu, document number and automatic listing steps are
                            // skipped.
                            ParametreYaziFontu = Convert.ToString(Sorgu.ExecuteScalar());
                            btnFaturaAktar.Visibility = BarItemVisibility.Always;
                            gvFaturalar.OptionsSelection.MultiSelect = true;
                            gvFaturalar.OptionsSelection.MultiSelectMode = GridMultiSelectMode.CheckBoxRowSelect;

                            //Genel Islemler
                            btnTopluFaturaYazdir.Visibility = BarItemVisibility.Always;
                            btnTopluFaturaYazdirOnizleme.Visibility = BarItemVisibility.Always;
                            btnTopluFaturaYazdirAyarlar.Visibility = BarItemVisibility.Always;
                            break;
                        }
                    case FatIslem.IRS:
                        {
                            this.Text = "İrsaliye Raporu";
                            txtTur.Properties.Items[0].Description = "Satış İrsaliyesi";
                            txtTur.Properties.Items[0].Value = "SI";
                            txtTur.Properties.Items[1].Description = "Alış İrsaliyesi";
                            txtTur.Properties.Items[1].Value = "AI";
                            txtTipi.Properties.Items.Remove(txtTipi.Properties.Items[0]);
                            txtTipi.Properties.Items.Add("I", "İrsaliye", CheckState.Checked, true);
                            txtTipi.Properties.Items[3].CheckState = CheckState.Checked;
                            btnFaturaAktar.Visibility = BarItemVisibility.Never;
                            Sorgu.Parameters.Clear();
                            Sorgu.CommandType = CommandType.Text;
                            Sorgu.CommandText = "Select Deger From Parametreler Where ParametreAdi = 'ListeYaziFontu' and Modul = @Modul ";
                            Sorgu.Parameters.AddWithValue("@Modul", "SatisIrsaliyesi");
                            ParametreYaziFontu = Convert.ToString(Sorgu.ExecuteScalar());

                            // This branch sets the form up for turning several irsaliye documents
                            // into invoices at once. It clears the date range, turns on multi-row
                            // check-box selection, and shows and selects the dedicated tab.
                            if (topluirsaliyefaturalastirma)
                            {
                                //tarih
                                txtTarih1.Text = null;
                                txtTarih2.Text = null;
                                gvFaturalar.OptionsSelection.MultiSelect = true;
                                gvFaturalar.OptionsSelection.MultiSelectMode = GridMultiSelectMode.CheckBoxRowSelect;

                                tabTopluIrsaliyelestirme.PageVisible = true;
                                xtraTabControl1.SelectedTabPage = tabTopluIrsaliyelestirme;
                                // Sales irsaliye is the default ticked type. Each check below runs
                                // only when toplu_ırs_fat_fattru names one side, and each also
                                // drops the third entry, which this case never relabels. Any other
                                // value keeps every entry, with sales ticked.
                                txtTur.Properties.Items[0].CheckState = CheckState.Checked;
                                txtTur.Properties.Items[1].CheckState = CheckState.Unchecked;

                                if (toplu_ırs_fat_fattru == FatIslem.alisirsaliyesi)
                                {
                                    txtTur.Properties.Items[0].CheckState = CheckState.Unchecked;
                                    txtTur.Properties.Items[1].CheckState = CheckState.Checked;
                                    txtTur.Properties.Items.Remove(txtTur.Properties.Items[2]);
                                }
                                if (toplu_ırs_fat_fattru == FatIslem.satisirsaliyesi)
                                {
                                    txtTur.Properties.Items[0].CheckState = CheckState.Checked;
                                    txtTur.Properties.Items[1].CheckState = CheckState.Unchecked;
                                    txtTur.Properties.Items.Remove(txtTur.Properties.Items[2]);
                                }
                            }
                            break;
                        }
                    case FatIslem.SIPS:
                        {
                            this.Text = "Sipariş Raporu";
                            txtTur.Properties.Items[0].Description = "Alınan Sipariş";
                            txtTur.Properties.Items[0].Value = "MO";
                            txtTur.Properties.Items[1].Description = "Verilen Sipariş";
                            txtTur.Properties.Items[1].Value = "SO";
                            // Clear followed by Add leaves the new entry as the only one, so
                            // Items[0] below is certainly the Sipariş entry. SIPS, TLT, AMBGC, MF
                            // and DepoAC all use this pattern.
                            txtTipi.Properties.Items.Clear();
                            txtTipi.Properties.Items.Add("S", "Sipariş", CheckState.Checked, true);
                            txtTipi.Properties.Items[0].CheckState = CheckState.Checked;
                            Sorgu.Parameters.Clear();
                            Sorgu.CommandType = CommandType.Text;
                            Sorgu.CommandText = "Select Deger From Parametreler Where ParametreAdi = 'ListeYaziFontu' and Modul = @Modul ";
                            // One module key serves both order kinds: the font is read under
                            // AlinanSiparis for received and given orders alike. TLT and AMBGC
                            // likewise use one key each, Talep and AmbarCikis.
                            Sorgu.Parameters.AddWithValue("@Modul", "AlinanSiparis");
                            ParametreYaziFontu = Convert.ToString(Sorgu.ExecuteScalar());
                            btnFaturaAktar.Visibility = BarItemVisibility.Never;
                            break;
                        }
                    case FatIslem.TLT:
                        {
                            this.Text = "Talep/Teklif Raporu";
                            txtTur.Properties.Items[0].Description = "Talep";
                            txtTur.Properties.Items[0].Value = "TL";
                            txtTur.Properties.Items[1].Description = "Teklif";
                            txtTur.Properties.Items[1].Value = "TK";
                            txtTipi.Properties.Items.Clear();
                            txtTipi.Properties.Items.Add("T", "Talep/Teklif", CheckState.Checked, true);
                            txtTipi.Properties.Items[0].CheckState = CheckState.Checked;
                            Sorgu.Parameters.Clear();
                            Sorgu.CommandType = CommandType.Text;
                            Sorgu.CommandText = "Select Deger From Parametreler Where ParametreAdi = 'ListeYaziFontu' and Modul = @Modul ";
                            Sorgu.Parameters.AddWithValue("@Modul", "Talep");
                            ParametreYaziFontu = Convert.ToString(Sorgu.ExecuteScalar());
                            btnFaturaAktar.Visibility = BarItemVisibility.Never;
                            break;
                        }
                    case FatIslem.AMBGC:
                        {
                            this.Text = "Ambar Giriş/Çıkış Raporu";
                            txtTur.Properties.Items[0].Description = "Ambar Giriş";
                            txtTur.Properties.Items[0].Value = "AG";
                            txtTur.Properties.Items[1].Description = "Ambar Çıkış";
                            txtTur.Properties.Items[1].Value = "AC";
                            txtTipi.Properties.Items.Clear();
                            txtTipi.Properties.Items.Add("A", "AmbarGirisCikis", CheckState.Checked, true);
                            txtTipi.Properties.Items[0].CheckState = CheckState.Checked;
                            Sorgu.Parameters.Clear();
                            Sorgu.CommandType = CommandType.Text;
                            Sorgu.CommandText = "Select Deger From Parametreler Where ParametreAdi = 'ListeYaziFontu' and Modul = @Modul ";
                            Sorgu.Parameters.AddWithValue("@Modul", "AmbarCikis");
                            ParametreYaziFontu = Convert.ToString(Sorgu.ExecuteScalar());
                            btnFaturaAktar.Visibility = BarItemVisibility.Never;
                            break;
                        }
                    case FatIslem.MF:
                        {
                            this.Text = "Masraf Raporu";
                            // Only the first txtTur entry is relabelled. Unlike the other
                            // single-type cases, nothing is removed, txtTur stays visible and no
                            // font parameter is read.
                            txtTur.Properties.Items[0].Description = "Masraf";
                            txtTur.Properties.Items[0].Value = "MF";
                            txtTipi.Properties.Items.Clear();
                            txtTipi.Properties.Items.Add("M", "Masraf", CheckState.Checked, true);
                            txtTipi.Properties.Items[0].CheckState = CheckState.Checked;
                            btnFaturaAktar.Visibility = BarItemVisibility.Never;
                            break;
                        }


                    case FatIslem.DepoAC:
                        {
                            this.Text = "Depo Transfer Listesi";

                            // Depo transfer behaves as a single-type list with its own Transfer
                            // tipi entry and reads no font parameter.
                            txtTur.Properties.Items[0].Description = "Depo Transferi";
                            txtTur.Properties.Items[0].Value = "DT";
                            txtTur.Properties.Items.Remove(txtTur.Properties.Items[1]);
                            txtTipi.Properties.Items.Clear();
                            txtTipi.Properties.Items.Add("T", "Transfer", CheckState.Checked, true);
                            txtTipi.Properties.Items[0].CheckState = CheckState.Checked;
                            txtTur.Visible = false;
                            labelControl8.Visible = false;
                            btnFaturaAktar.Visibility = BarItemVisibility.Never;
                            break;
                        }

                }
                #endregion

                // The new font keeps the grid's current font family and takes its size from
                // ParametreYaziFontu. float.Parse uses the current culture, so a value such as 9.5
                // parses only where the period is that culture's decimal separator. Rows and
                // header share the same Font object.
                Font f = gvFaturalar.Appearance.Row.Font;
                Font g = new Font(f.FontFamily, float.Parse(ParametreYaziFontu));
                gvFaturalar.Appearance.Row.Font = g;
                gvFaturalar.Appearance.HeaderPanel.Font = g;
                lbBaslik.Caption = this.Text;
                // Convert.ToString on an enum returns the member name, so for example FatIslem.IRS
                // appends "IRS" and the resulting value differs per report kind.
                DizaynKodu += Convert.ToString(fatTru);
                // This line is reached only when every step above succeeded; a caught exception
                // leaves kontrol unchanged.
                kontrol = true;
                // A non-blank defaultBelgeNo pre-fills the document number box before the optional
                // listing runs.
                if (!string.IsNullOrWhiteSpace(defaultBelgeNo))
                    txtBelgeNo.Text = defaultBelgeNo;
                // Calls the refresh handler directly with null sender and arguments. Because the
                // call is inside the try, its exceptions are logged by the catch below.
                if (KayitlariListele) btnYenile_Click(null, null);
            }
            catch (Exception ex)
            {
                // Logs the time, the form, the method name, the application version, the message
                // and the full exception text through Sorgu. The form stays open with whatever
                // setup finished before the failure.
                IDUtils.Hata.YKHata.Kaydet(Sorgu, DateTime.Now.ToString(), this.ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name, Application.ProductVersion, ex.Message, ex.ToString());
            }
        }

        /// <summary>
        /// Fills a checked combo's list when it first opens instead of at load. The sender must be
        /// a CheckedComboBoxEdit, and its Tag is passed to G_Genel.CariGruplari to choose the group
        /// list, so one handler can serve several editors. An editor that already has items is not
        /// queried again.
        /// </summary>
        void DynamicLoadGroupCode_QueryPopUp(object sender, CancelEventArgs e)
        {
            CheckedComboBoxEdit cmb = sender as CheckedComboBoxEdit;
            if (cmb.Properties.Items.Count == 0)
                cmb.Properties.DataSource = G_Genel.CariGruplari(Sorgu, Convert.ToString(cmb.Tag));

        }

        /// <summary>
        /// Uses the same lazy pattern for the user list, without any Tag. Like every query in Load,
        /// it runs on the form's shared Sorgu object.
        /// </summary>
        void DynamicLoadUser_QueryPopUp(object sender, CancelEventArgs e)
        {
            CheckedComboBoxEdit cmb = sender as CheckedComboBoxEdit;
            if (cmb.Properties.Items.Count == 0)
                cmb.Properties.DataSource = G_Genel.Kullanici(Sorgu);
        }
    }
}
