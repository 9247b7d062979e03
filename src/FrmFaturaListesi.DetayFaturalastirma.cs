/*
 * Lets a user view the stock lines of the focused invoice and turn several selected waybills into
 * invoices in one run. FaturaDetay reads the focused row of gvFaturalar, loads that document's
 * stock movements into grFaturaDetay and sets up totals and editors on the detail view.
 * btnTopluFaturalastir_Click copies the selected waiting rows into a DataTable and reduces them to
 * one row per invoice, or one row per customer group. It adds discount totals and delivery-party
 * data to each row and passes the rows to FaturaOlustur. It then closes this form and opens the
 * newest invoice saved by the current user. Both methods share the Sorgu command and its
 * connection, and each clears Sorgu's parameters before reusing it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraSplashScreen;
using IDDAL;
using IDDAL.FuncClass;
using IDUtils;
using IDUtils.ExtensionMethods;
using IDUtils.Fatura;
using IDUtils.Genel;
using IDUtils.Hata;
using static IDUtils.Genel.GridAyari;

namespace DrameRex
{
    public partial class FrmFaturaListesi : Form
    {
        /// <summary>
        /// Fills the detail grid with the stock lines of the document focused in gvFaturalar,
        /// matched by its number and type rather than its ID. Any failure goes to the catch block
        /// below.
        /// </summary>
        void FaturaDetay()
        {
            // Does nothing unless btnListele is enabled.
            if (btnListele.Enabled)
            {
                try
                {
                    // With no focused row, GetRowCellValue yields null and Convert.ToString turns
                    // it into an empty string, so the query simply returns no lines.
                    string FaturaNo = Convert.ToString(gvFaturalar.GetRowCellValue(gvFaturalar.FocusedRowHandle, "FaturaNo"));
                    string FaturaTuru = Convert.ToString(gvFaturalar.GetRowCellValue(gvFaturalar.FocusedRowHandle, "FaturaTuru"));

                    Sorgu.Parameters.Clear();
                    Sorgu.CommandType = CommandType.Text;
                    // The purchase-waybill variant also returns the GC column and the depot name;
                    // the other variant omits both. Both exclude deleted lines, lines of type 'SR'
                    // and lines of deleted invoices.
                    if (fatTru == FatIslem.SatinalmaIrsaliyesi)
                    {
                        Sorgu.CommandText = @"select SH.UstID,SH.Tip,SH.GC,
                  (select DepoIsim from Depolar D where D.DepoID=SH.DepoID) DepoIsim,
                  SH.StokIsim,
                  SH.TemelMiktar Miktar,
                  SH.Fiyat,
                  SH.Kdv,
                  SH.KdvDahil,
                  (Select StokKod from Stoklar S(NOLOCK) where S.StokID = SH.StokID) StokKod,
                  ISNULL(SH.IndirimliTutar,0) IndirimliTutar,
                  ISNULL(SH.IndirimTutari,0) IndirimTutari,
                  SH.KdvTutari,
                  SH.KdvsizIndirimliBirimFiyat
                  From StokHareketleri SH(NOLOCK)
                  Where SH.Silindi = 0 and Tip != 'SR'
                  and UstID IN 
                 (select 
                    F.FaturaID
                    from Fatura F(NOLOCK)
                    Where F.Silindi = 0
                    and F.FaturaNo = @FaturaNo
                    and F.FaturaTuru =@Tur)
                --and Tip IN ('SI','SF','AI','AF','MF')";
                    }
                    else
                    {
                        Sorgu.CommandText = @"select SH.UstID,SH.Tip,
                  SH.StokIsim,
                  SH.TemelMiktar Miktar,
                  SH.Fiyat,
                  SH.Kdv,
                  SH.KdvDahil,
                  (Select StokKod from Stoklar S(NOLOCK) where S.StokID = SH.StokID) StokKod,
                  ISNULL(SH.IndirimliTutar,0) IndirimliTutar,
                  ISNULL(SH.IndirimTutari,0) IndirimTutari,
                  SH.KdvTutari,
                  SH.KdvsizIndirimliBirimFiyat
                  From StokHareketleri SH(NOLOCK)
                  Where SH.Silindi = 0 and Tip != 'SR'
                  and UstID IN 
                 (select 
                    F.FaturaID
                    from Fatura F(NOLOCK)
                    Where F.Silindi = 0
                    and F.FaturaNo = @FaturaNo
                    and F.FaturaTuru = @Tur)
                --and Tip IN ('SI','SF','AI','AF','MF')";
                    }


                    Sorgu.Parameters.AddWithValue("@FaturaNo", FaturaNo);
                    Sorgu.Parameters.AddWithValue("@Tur", FaturaTuru);
                    SqlDataAdapter da = new SqlDataAdapter(Sorgu);
                    DataTable dt = new DataTable();
                    da.Fill(dt);
                    grFaturaDetay.DataSource = dt;
                    // Runs before the summary and editor settings below, so those settings are
                    // applied after whatever this call loads for the view.
                    GridAyarYukle(gvFaturaDetay, this.ToString(), "FaturaRehberDetay", Sorgu, _Sirket.KullaniciID);
                    // Keeps group footers shown even when groups are collapsed, so the sums set
                    // below stay visible.
                    gvFaturaDetay.GroupFooterShowMode = GroupFooterShowMode.VisibleAlways;
                    // Miktar, IndirimTutari, IndirimliTutar and KdvTutari each get a summed total
                    // shown with three decimals, for example 1234.5 shown as 1,234.500 under the
                    // current culture.
                    gvFaturaDetay.Columns["Miktar"].SummaryItem.FieldName = "Miktar";
                    gvFaturaDetay.Columns["Miktar"].SummaryItem.DisplayFormat = "{0:N3}";
                    gvFaturaDetay.Columns["Miktar"].SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
                    gvFaturaDetay.Columns["Miktar"].ColumnEdit = rpsFormat;

                    gvFaturaDetay.Columns["IndirimTutari"].SummaryItem.FieldName = "IndirimTutari";
                    gvFaturaDetay.Columns["IndirimTutari"].SummaryItem.DisplayFormat = "{0:N3}";
                    gvFaturaDetay.Columns["IndirimTutari"].SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
                    gvFaturaDetay.Columns["IndirimTutari"].ColumnEdit = rpsFormat;

                    gvFaturaDetay.Columns["IndirimliTutar"].SummaryItem.FieldName = "IndirimliTutar";
                    gvFaturaDetay.Columns["IndirimliTutar"].SummaryItem.DisplayFormat = "{0:N3}";
                    gvFaturaDetay.Columns["IndirimliTutar"].SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
                    gvFaturaDetay.Columns["IndirimliTutar"].ColumnEdit = rpsFormat;

                    gvFaturaDetay.Columns["KdvTutari"].SummaryItem.FieldName = "KdvTutari";
                    gvFaturaDetay.Columns["KdvTutari"].SummaryItem.DisplayFormat = "{0:N3}";
                    gvFaturaDetay.Columns["KdvTutari"].SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
                    gvFaturaDetay.Columns["KdvTutari"].ColumnEdit = rpsFormat;

                    // The other numeric columns get only the rpsFormat editor, without a total.
                    gvFaturaDetay.Columns["Fiyat"].ColumnEdit = rpsFormat;
                    gvFaturaDetay.Columns["Kdv"].ColumnEdit = rpsFormat;
                    gvFaturaDetay.Columns["IndirimTutari"].ColumnEdit = rpsFormat;
                    gvFaturaDetay.Columns["KdvTutari"].ColumnEdit = rpsFormat;
                    gvFaturaDetay.Columns["KdvsizIndirimliBirimFiyat"].ColumnEdit = rpsFormat;



                }
                catch (Exception Ex)
                {
                    // Errors are logged rather than shown; the detail grid is emptied, so the
                    // previous invoice's lines are not left under the new one.
                    grFaturaDetay.DataSource = null;
                    // The log entry records the command, the time, the form, this method's name,
                    // the product version and the exception.
                    YKHata.Kaydet(Sorgu, DateTime.Now.ToString(), this.ToString(), MethodBase.GetCurrentMethod().Name, Application.ProductVersion, Ex.Message, Ex.ToString());
                }
            }
            
        }
        /// <summary>
        /// Turns the selected waiting waybills into invoices. It exits before doing any work unless
        /// exactly one type is checked in txtTur and the grid has rows.
        /// </summary>
        private void btnTopluFaturalastir_Click(object sender, EventArgs e)
        {
            // İrslialyeyi Yapacak İşlemi Belirledim
            FatIslem islemTur = FatIslem.SatisIrsaliyesi;
            // Collects the values of all checked items. Only "SI" and "AI" change the operation
            // type below; any other single value keeps the sales-waybill default.
            var selectedTurler = txtTur.Properties.Items.Cast<CheckedListBoxItem>()
                             .Where(item => item.CheckState == CheckState.Checked)
                             .Select(item => (string)item.Value)
                             .ToList();

            // With a single OK button, the check on the result returns in practice, so the code
            // below never sees an empty or multi-item list.
            if (selectedTurler.Count == 0)
            {
                var r = XtraMessageBox.Show("Faturalaştırma için işlem türü seçiniz!!", "Aktarım İşlemi Uyarısı", System.Windows.Forms.MessageBoxButtons.OK, MessageBoxIcon.Warning);
                if (r == DialogResult.OK) return;
            }
            if (selectedTurler.Count > 1)
            {
                var r = XtraMessageBox.Show("Tek işlemde maksimum tek irsaliye türü faturalaştırabilirsiniz!", "Aktarım İşlemi Uyarısı", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                if (r == DialogResult.OK) return;
            }
            if (gvFaturalar.RowCount == 0 ) return;
            if (selectedTurler[0] == "SI") islemTur = FatIslem.SatisIrsaliyesi;
            else if (selectedTurler[0] == "AI") islemTur = FatIslem.AlisIrsaliyesi;
           
           
            
            // Builds a table with one column per grid column, keyed by FieldName.
            DataTable dt_gv = new DataTable();
            foreach (GridColumn column in gvFaturalar.Columns)
            {
                // DataColumn does not accept Nullable<T> as its type, so a nullable column such as
                // int? is created as int. Null values are stored as DBNull instead.
                dt_gv.Columns.Add(column.FieldName,
                    column.ColumnType.IsGenericType && column.ColumnType.GetGenericTypeDefinition() == typeof(Nullable<>)
                    ? column.ColumnType.GenericTypeArguments[0] : column.ColumnType);
            }
            // Only rows selected in gvFaturalar are considered.
            foreach (int rowHandle in gvFaturalar.GetSelectedRows())
            {
                DataRow dr = dt_gv.NewRow();
                // The grid's rows must be Fatura objects, otherwise this cast throws.
                IDDAL.FuncClass.Fatura fatura = (IDDAL.FuncClass.Fatura)gvFaturalar.GetRow(rowHandle);
                // Only rows whose BelgeDurumu is "Beklemede" are copied, so n below may be smaller
                // than the selection.
                if (fatura.BelgeDurumu == "Beklemede")
                {
                    // Copies each non-null property into the column of the same name. Every such
                    // property therefore needs a grid column with that FieldName. Null properties
                    // leave the cell as DBNull.
                    foreach (var p in typeof(IDDAL.FuncClass.Fatura).GetProperties())
                    {
                        object v = p.GetValue(fatura);
                        if (v != null)
                            dr[p.Name] = v;
                    }
                    dt_gv.Rows.Add(dr); 
                }
            }

            int n = dt_gv.Rows.Count;
            if (n == 0)
            {
                MessageBox.Show("İrsaliyeleştirilecek fatura bulunamadı!..");
            }
            else
            {
                // Counts distinct FaturaTuru values among the copied rows. Mixing two document
                // types stops the run with a message.
                int belgeTuruAdet = (from row in dt_gv.AsEnumerable()
                                     select new { FaturaTuru = row.Field<string>("FaturaTuru") }).Distinct().Count();
                if (belgeTuruAdet > 1)
                {
                    MessageBox.Show("Listede birden fazla belge tipi bulunmaktadır.");
                }
                else
                {
                    DialogResult cevap = MessageBox.Show("Seçilen " + n + " irsaliye faturalaştırılacaktır onaylıyor musunuz?" +
                                       "\nNOT: Sadece Beklemede olan irsaliyeler faturalaştırılacaktır!..", "Toplu İrsaliye Faturalaştırma", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (cevap == DialogResult.Yes)
                    {
                        // The wait form is skipped under a debugger; the matching CloseForm below
                        // uses the same check.
                        if (!Debugger.IsAttached) SplashScreenManager.ShowForm(this, typeof(WaitProcess), true, true, false);
                        DataView v = new DataView(dt_gv);
                        // ToTable with distinct set to true keeps one row per unique combination
                        // of these columns. FaturaID is among them, so in practice this gives one
                        // row per waybill, with column types taken from dt_gv.
                        DataTable dt_distinct = v.ToTable(true, new string[]{"CariDovizHareketineIsle",
                                                                            "CariHareketineIslensin",
                                                                            "StokHareketineIslensin",
                                                                            "CariID",
                                                                            "FaturaID",
                                                                            "DovizVarsayilanID",
                                                                            "DovizKod",
                                                                            "Dovizli",
                                                                            "DovizVarsayilanKur",
                                                                            "EBelge",
                                                                            "TeslimCariKod",
                                                                            "TeslimCariID",
                                                                            "TeslimCariIsim",
                                                                            "TeslimCariAdres",
                                                                            "TeslimCariIlce",
                                                                            "TeslimCariIl",
                                                                            "TeslimCariUlke",
                                                                            "TeslimCariTelefon",
                                                                            "TeslimCariCepTelefonu"
                                                                            });
                        // Schema for the grouped result. FaturaID is text here because a group
                        // stores a comma-separated list of IDs.
                        DataTable dt_data = new DataTable();
                        dt_data.Columns.Add("CariID", typeof(string));
                        dt_data.Columns.Add("FaturaID", typeof(string));
                        dt_data.Columns.Add("CariHareketineIslensin", typeof(string));
                        dt_data.Columns.Add("StokHareketineIslensin", typeof(string));
                        dt_data.Columns.Add("CariDovizHareketineIsle", typeof(string));
                        dt_data.Columns.Add("DovizVarsayilanID", typeof(int));
                        dt_data.Columns.Add("DovizKod", typeof(string));
                        dt_data.Columns.Add("Dovizli", typeof(string));
                        dt_data.Columns.Add("DovizVarsayilanKur", typeof(string));
                        dt_data.Columns.Add("EBelge", typeof(bool));
                        dt_data.Columns.Add("TeslimCariKod", typeof(string));
                        dt_data.Columns.Add("TeslimCariID", typeof(int));
                        dt_data.Columns.Add("TeslimCariIsim", typeof(string));
                        dt_data.Columns.Add("TeslimCariAdres", typeof(string));
                        dt_data.Columns.Add("TeslimCariIlce", typeof(string));
                        dt_data.Columns.Add("TeslimCariIl", typeof(string));
                        dt_data.Columns.Add("TeslimCariUlke", typeof(string));
                        dt_data.Columns.Add("TeslimCariTelefon", typeof(string));
                        dt_data.Columns.Add("TeslimCariCepTelefonu", typeof(string));
                        dt_data.Columns.Add("AltIskontoToplam", typeof(string));
                        switch(txtCariBazliGrupla.Checked)
                        {
                            case true:
                                // NewRow inside the lambda uses the table created above, because
                                // CopyToDataTable finishes before dt_data is reassigned. The
                                // result has that table's schema.
                                dt_data = (from row in dt_distinct.AsEnumerable()
                                                           group row by new
                                                           {
                                                               // Waybills are merged only when customer, the three
                                                               // posting flags and delivery customer code all
                                                               // match. Field<int> and Field<bool> throw on DBNull,
                                                               // so these columns must be filled in every selected
                                                               // row.
                                                               CariID = row.Field<int>("CariID"),
                                                               CariDovizHareketineIsle = row.Field<bool>("CariDovizHareketineIsle"),
                                                               CariHareketineIslensin = row.Field<bool>("CariHareketineIslensin"),
                                                               StokHareketineIslensin = row.Field<bool>("StokHareketineIslensin"),
                                                               TeslimCariKod = row.Field<string>("TeslimCariKod")
                                                           } into g
                                                           select g).Select(grup =>
                                                           {
                                                               DataRow yeniSatir = dt_data.NewRow();
                                                               // Fills the first eleven columns in order. For
                                                               // example, waybills 101 and 105 of customer 7 with
                                                               // equal flags give CariID "7" and FaturaID
                                                               // "101,105". Currency and EBelge values come from
                                                               // the group's first row, a null DovizVarsayilanID
                                                               // becomes 0 and a null EBelge becomes false. The
                                                               // delivery columns after TeslimCariKod and
                                                               // AltIskontoToplam stay empty until the loop below.
                                                               yeniSatir.ItemArray = new object[]
                                                               {
                                                                    grup.Select(r => Convert.ToString(r.Field<int>("CariID"))).First(),
                                                                    string.Join(",", grup.Select(r => Convert.ToString(r.Field<int>("FaturaID"))).ToArray()),
                                                                    grup.Select(r => Convert.ToString(r.Field<bool>("CariHareketineIslensin"))).First(),
                                                                    grup.Select(r => Convert.ToString(r.Field<bool>("StokHareketineIslensin"))).First(),
                                                                    grup.Select(r => Convert.ToString(r.Field<bool>("CariDovizHareketineIsle"))).First(),
                                                                    grup.Select(r => Convert.ToString(r.Field<int?>("DovizVarsayilanID") ?? 0)).First(),
                                                                    grup.Select(r => Convert.ToString(r.Field<string>("DovizKod"))).First(),
                                                                    grup.Select(r => Convert.ToString(r.Field<bool>("Dovizli"))).First(),
                                                                    grup.Select(r => Convert.ToString(r.Field<decimal>("DovizVarsayilanKur"))).First(),
                                                                    grup.Select(r => Convert.ToString(r.Field<bool?>("EBelge").GetValueOrDefault())).First(),
                                                                    grup.Select(r => Convert.ToString(r.Field<string>("TeslimCariKod"))).First(),
                                                               };
                                                               return yeniSatir;
                                                           }).CopyToDataTable();
                                break;
                            case false:
                                // Without grouping, each distinct row stays one waybill, with its
                                // grid column types. Only the discount-total column is added.
                                dt_distinct.Columns.Add("AltIskontoToplam", typeof(decimal));
                                dt_data = dt_distinct;
                                break;
                        }
                        // Runs for both paths. FaturaID holds either a single ID or a comma-joined
                        // list, and both are passed to dbo.fnInOperationStringString as text.
                        foreach (DataRow a in dt_data.Rows)
                        {
                            Sorgu.Parameters.Clear();
                            Sorgu.CommandType = CommandType.Text;
                            Sorgu.CommandText = @"Select ISNULL(SUM(AltIskonto),0) AltIskonto from Fatura F(NOLOCK) where F.FaturaID IN (SELECT * from dbo.fnInOperationStringString(@FaturaID))";
                            Sorgu.Parameters.AddWithValue("@FaturaID", a["FaturaID"]);
                            // ISNULL(SUM(...),0) returns 0 when no invoice matches, so
                            // Convert.ToDecimal never receives DBNull.
                            a["AltIskontoToplam"] = Convert.ToDecimal(Sorgu.ExecuteScalar());

                            // Fetches delivery-party fields from a single invoice of the row's ID
                            // set. Single quotes in the ID text are doubled because the value is
                            // placed inside a SQL string literal.
                            var teslimCariBilgiList = Sorgu.Connection.Find(@"select top (1) TeslimCariKod = (select top(1) CariKod from Cariler where CariID = f.TeslimCariID), TeslimCariID, TeslimCariIsim, TeslimCariAdres, TeslimCariIlce, TeslimCariIl, TeslimCariUlke, TeslimCariTelefon, TeslimCariCepTelefonu from Fatura f " +
                                                                 $"where f.FaturaID IN (SELECT * from dbo.fnInOperationStringString('{Convert.ToString(a["FaturaID"]).Replace("'", "''")}'))");
                            // The fetched values replace the row's delivery fields only when a row
                            // came back and its TeslimCariID is not null. Otherwise the row keeps
                            // what it had, which may be empty for grouped rows.
                            if (teslimCariBilgiList.Count > 0 && teslimCariBilgiList["TeslimCariID"] != null && !(teslimCariBilgiList["TeslimCariID"] is DBNull))
                            {
                                a["TeslimCariKod"] = teslimCariBilgiList["TeslimCariKod"];
                                a["TeslimCariID"] = teslimCariBilgiList["TeslimCariID"];
                                a["TeslimCariIsim"] = teslimCariBilgiList["TeslimCariIsim"];
                                a["TeslimCariAdres"] = teslimCariBilgiList["TeslimCariAdres"];
                                a["TeslimCariIlce"] = teslimCariBilgiList["TeslimCariIlce"];
                                a["TeslimCariIl"] = teslimCariBilgiList["TeslimCariIl"];
                                a["TeslimCariUlke"] = teslimCariBilgiList["TeslimCariUlke"];
                                a["TeslimCariTelefon"] = teslimCariBilgiList["TeslimCariTelefon"];
                                a["TeslimCariCepTelefonu"] = teslimCariBilgiList["TeslimCariCepTelefonu"];
                            }
                        }

                        // Hands the prepared rows and the chosen waybill type to FaturaOlustur,
                        // which does the actual invoice creation.
                        FaturaOlustur(dt_data, islemTur);
                        if (!Debugger.IsAttached) SplashScreenManager.CloseForm(false);
                        FrmTamam TamamlandiUyari = new FrmTamam("İşlem Tamamlanmıştır!..");
                        TamamlandiUyari.ShowDialog();
                        // Close does not end this method. The lookup and form opening below still
                        // run, so Sorgu and its connection must remain usable after this form
                        // closes.
                        Close();

                        
                        // fatTur stays empty when the user has no saved invoice, and then neither
                        // case below matches.
                        int fatID = 0;
                        string fatTur = "";
                        Sorgu.Parameters.Clear();
                        Sorgu.CommandType = CommandType.Text;
                        // Takes the invoice with the highest FaturaID saved by this user as the
                        // one just created, so another user's invoice saved meanwhile is not
                        // opened instead.
                        Sorgu.CommandText = @"select top 1 FaturaID,FaturaTuru from Fatura where KayitYapanKullanici = @KayitYapanKullanici order by FaturaID Desc";
                        Sorgu.Parameters.AddWithValue("@KayitYapanKullanici", _Sirket.KullaniciAdi);
                        // TOP 1 means the loop reads at most one row.
                        SqlDataReader dr = Sorgu.ExecuteReader();
                        while (dr.Read())
                        {
                            fatID = Convert.ToInt32(dr["FaturaID"]);
                            fatTur = Convert.ToString(dr["FaturaTuru"]);
                        }
                        // The reader is closed before Sorgu's connection is used again, since a
                        // SqlConnection without MARS allows only one open reader.
                        dr.Close();
                        // Only "SF" and "AF" open a form; any other type is left without one.
                        switch (fatTur)
                        {
                            case "SF":
                                FrmFatura sFatura;
                                // An open form with this Name is reused. Otherwise a new
                                // sales-invoice form is created with the shared command,
                                // connection, company and permission objects.
                                if (Application.OpenForms["SatisFaturasi"]!=null)
                                {
                                    sFatura = (FrmFatura)Application.OpenForms["SatisFaturasi"];
                                }
                                else
                                {
                                    sFatura = new FrmFatura(FatIslem.SatisFaturasi, Sorgu, Baglanti, _Sirket, yetki);
                                }
                                WindowManager.Context.Show(sFatura);
                                // Loads the newly found invoice into the shown form.
                                sFatura.FaturaGetir(fatID);
                                break;
                            case "AF":
                                FrmFatura aFatura;
                                // Same reuse-or-create rule as the sales case, for the open form
                                // named "AlisFaturasi".
                                if (Application.OpenForms["AlisFaturasi"] != null)
                                {
                                    aFatura = (FrmFatura)Application.OpenForms["AlisFaturasi"];
                                }
                                else
                                {
                                    aFatura = new FrmFatura(FatIslem.AlisFaturasi, Sorgu, Baglanti, _Sirket, yetki);
                                }
                                WindowManager.Context.Show(aFatura);
                                aFatura.FaturaGetir(fatID);
                                break;

                        }
                    }
                }
            }
        }
    }
}
