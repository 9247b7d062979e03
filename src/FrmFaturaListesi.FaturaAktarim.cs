/*
 * Copies a fixed set of reference tables from the database reached by BuBaglanti to the one
 * reached by KarsiBaglanti, then saves each invoice listed in the gvFaturalar grid into the target
 * database. Each table is emptied in the target and refilled by a bulk copy from a reader over the
 * source table, one table after another in a fixed order. Each grid row is then checked with
 * p_fat_FaturaNoKayitKontrol and, when no match is found, saved with p_fat_FaturaKaydet. The saved
 * row's new ID is read back and passed, with the row's own ID and number, to stokHareketiAktar,
 * CariHareketleriAktar and, for AK "K", KapaliFaturaAktar and FaturaKdvAktar, each on its own
 * thread. The dialog frmFaturaAktarDialog decides whether numbers and dates are kept or replaced,
 * and the fields faturaTuru_oku, frtKplAktr and frtKdvAktr carry state across iterations.
 */
using DevExpress.XtraEditors;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.Xml.XPath;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraBars;
using System.Data.Common;

namespace DrameRex
{
    public partial class FrmFaturaListesi : Form
    {

        /// <summary>
        /// Runs on the calling thread and returns only after every saved invoice's helper threads
        /// have finished. The reference tables are replaced before the grid is checked, so they are
        /// copied even when the grid has no rows and only the message about an empty list appears.
        /// </summary>
        private void FaturaAktarim()
        {
            #region Stok Ekleme
            // Each region below uses two connections: one on KarsiBaglanti that empties the table,
            // then one on BuBaglanti that reads the same table. Each connection is opened and
            // closed inside its region.
            SqlConnection stokBoyutHedefBaglanti = new SqlConnection(KarsiBaglanti);
            SqlCommand stokBoyutTemizleKomut = new SqlCommand();


            stokBoyutHedefBaglanti.Open();
            stokBoyutTemizleKomut.Connection = stokBoyutHedefBaglanti;
            stokBoyutTemizleKomut.Parameters.Clear();
            stokBoyutTemizleKomut.CommandType = CommandType.Text;
            // TRUNCATE fails on a table referenced by a foreign key. It also resets any identity
            // seed, so the bulk copies below use KeepIdentity.
            stokBoyutTemizleKomut.CommandText = "TRUNCATE TABLE StokBoyutlar";
            stokBoyutTemizleKomut.ExecuteNonQuery();
            stokBoyutHedefBaglanti.Close();



            // The source side is read over a separate connection, so the truncate above has
            // already finished before any row is read.
            SqlConnection stokBoyutKaynakBaglanti = new SqlConnection(BuBaglanti);
            SqlCommand stokBoyutOkuKomut = new SqlCommand();



            stokBoyutKaynakBaglanti.Open();
            stokBoyutOkuKomut.Connection = stokBoyutKaynakBaglanti;
            stokBoyutOkuKomut.Parameters.Clear();
            stokBoyutOkuKomut.CommandType = CommandType.Text;
            stokBoyutOkuKomut.CommandText = "select * from StokBoyutlar";
            // The reader holds the source connection until it is closed, so the connection is
            // closed only after the copy and the reader.
            SqlDataReader stokBoyutOkuyucu = stokBoyutOkuKomut.ExecuteReader();
            // SqlBulkCopy maps columns by position, so source and target tables must have the
            // same column order. KeepIdentity copies the source IDs, so the invoices' references
            // to these rows stay right in the target.
            SqlBulkCopy stokBoyutKopya = new SqlBulkCopy(KarsiBaglanti, SqlBulkCopyOptions.KeepIdentity);
            stokBoyutKopya.DestinationTableName = "StokBoyutlar"; //Verinin akcağı tablo   
            // WriteToServer reads every row the reader yields and sends it to the target table. If
            // the source table is empty, the target stays empty, because the truncate has already
            // run.
            stokBoyutKopya.WriteToServer(stokBoyutOkuyucu);
            stokBoyutKopya.Close();
            stokBoyutOkuyucu.Close();
            stokBoyutKaynakBaglanti.Close();

            #endregion
            #region Stok Boyutlar Grup
            // Same truncate-then-copy pattern for StokBoyutlarGrup.
            SqlConnection boyutGrupHedefBaglanti = new SqlConnection(KarsiBaglanti);
            SqlCommand boyutGrupTemizleKomut = new SqlCommand();
            boyutGrupHedefBaglanti.Open();
            boyutGrupTemizleKomut.Connection = boyutGrupHedefBaglanti;
            boyutGrupTemizleKomut.Parameters.Clear();
            boyutGrupTemizleKomut.CommandType = CommandType.Text;
            boyutGrupTemizleKomut.CommandText = "TRUNCATE TABLE StokBoyutlarGrup";
            boyutGrupTemizleKomut.ExecuteNonQuery();
            boyutGrupHedefBaglanti.Close();

            SqlConnection boyutGrupKaynakBaglanti = new SqlConnection(BuBaglanti);
            SqlCommand boyutGrupOkuKomut = new SqlCommand();


            boyutGrupKaynakBaglanti.Open();
            boyutGrupOkuKomut.Connection = boyutGrupKaynakBaglanti;
            boyutGrupOkuKomut.Parameters.Clear();
            boyutGrupOkuKomut.CommandType = CommandType.Text;
            boyutGrupOkuKomut.CommandText = "select * from StokBoyutlarGrup";
            SqlDataReader boyutGrupOkuyucu = boyutGrupOkuKomut.ExecuteReader();
            SqlBulkCopy boyutGrupKopya = new SqlBulkCopy(KarsiBaglanti, SqlBulkCopyOptions.KeepIdentity);
            boyutGrupKopya.DestinationTableName = "StokBoyutlarGrup"; //Verinin akcağı tablo   
            boyutGrupKopya.WriteToServer(boyutGrupOkuyucu);
            // Here the source connection is closed before the reader; closing the connection also
            // ends the reader, so the reader Close that follows has nothing left to release.
            boyutGrupKaynakBaglanti.Close();
            boyutGrupOkuyucu.Close();
            boyutGrupKopya.Close();

            #endregion
            #region Stok Boyutlar Detay
            // Same truncate-then-copy pattern for StokBoyutlarDetay.
            SqlConnection boyutDetayHedefBaglanti = new SqlConnection(KarsiBaglanti);
            SqlCommand boyutDetayTemizleKomut = new SqlCommand();



            boyutDetayHedefBaglanti.Open();
            boyutDetayTemizleKomut.Connection = boyutDetayHedefBaglanti;
            boyutDetayTemizleKomut.Parameters.Clear();
            boyutDetayTemizleKomut.CommandType = CommandType.Text;
            boyutDetayTemizleKomut.CommandText = "TRUNCATE TABLE StokBoyutlarDetay";
            boyutDetayTemizleKomut.ExecuteNonQuery();
            boyutDetayHedefBaglanti.Close();



            SqlConnection boyutDetayKaynakBaglanti = new SqlConnection(BuBaglanti);
            SqlCommand boyutDetayOkuKomut = new SqlCommand();

            boyutDetayKaynakBaglanti.Open();
            boyutDetayOkuKomut.Connection = boyutDetayKaynakBaglanti;
            boyutDetayOkuKomut.Parameters.Clear();
            boyutDetayOkuKomut.CommandType = CommandType.Text;
            boyutDetayOkuKomut.CommandText = "select * from StokBoyutlarDetay";
            SqlDataReader boyutDetayOkuyucu = boyutDetayOkuKomut.ExecuteReader();
            SqlBulkCopy boyutDetayKopya = new SqlBulkCopy(KarsiBaglanti, SqlBulkCopyOptions.KeepIdentity);
            boyutDetayKopya.DestinationTableName = "StokBoyutlarDetay"; //Verinin akcağı tablo   
            boyutDetayKopya.WriteToServer(boyutDetayOkuyucu);
            boyutDetayOkuyucu.Close();
            boyutDetayKopya.Close();
            boyutDetayKaynakBaglanti.Close();

            #endregion

            #region Grup Kodları
            // Same truncate-then-copy pattern for GrupKodlari.
            SqlConnection grupKodHedefBaglanti = new SqlConnection(KarsiBaglanti);
            SqlCommand grupKodTemizleKomut = new SqlCommand();

            grupKodHedefBaglanti.Open();
            grupKodTemizleKomut.Connection = grupKodHedefBaglanti;
            grupKodTemizleKomut.Parameters.Clear();
            grupKodTemizleKomut.CommandType = CommandType.Text;
            grupKodTemizleKomut.CommandText = "TRUNCATE TABLE GrupKodlari";
            grupKodTemizleKomut.ExecuteNonQuery();
            grupKodHedefBaglanti.Close();




            SqlConnection grupKodKaynakBaglanti = new SqlConnection(BuBaglanti);
            SqlCommand grupKodOkuKomut = new SqlCommand();

            grupKodKaynakBaglanti.Open();

            grupKodOkuKomut.Connection = grupKodKaynakBaglanti;
            grupKodOkuKomut.Parameters.Clear();
            grupKodOkuKomut.CommandType = CommandType.Text;
            grupKodOkuKomut.CommandText = "select * from GrupKodlari";
            SqlDataReader grupKodOkuyucu = grupKodOkuKomut.ExecuteReader();
            SqlBulkCopy grupKodKopya = new SqlBulkCopy(KarsiBaglanti, SqlBulkCopyOptions.KeepIdentity);
            grupKodKopya.DestinationTableName = "GrupKodlari"; //Verinin akcağı tablo   
            grupKodKopya.WriteToServer(grupKodOkuyucu);
            grupKodKopya.Close();
            grupKodOkuyucu.Close();
            grupKodKaynakBaglanti.Close();

            #endregion
            #region Birimler
            // Same truncate-then-copy pattern for Birimler.
            SqlConnection birimHedefBaglanti = new SqlConnection(KarsiBaglanti);
            SqlCommand birimTemizleKomut = new SqlCommand();

            birimHedefBaglanti.Open();
            birimTemizleKomut.Connection = birimHedefBaglanti;
            birimTemizleKomut.Parameters.Clear();
            birimTemizleKomut.CommandType = CommandType.Text;
            birimTemizleKomut.CommandText = "TRUNCATE TABLE Birimler";
            birimTemizleKomut.ExecuteNonQuery();
            birimHedefBaglanti.Close();



            SqlConnection birimKaynakBaglanti = new SqlConnection(BuBaglanti);
            SqlCommand birimOkuKomut = new SqlCommand();


            birimKaynakBaglanti.Open();
            birimOkuKomut.Connection = birimKaynakBaglanti;
            birimOkuKomut.Parameters.Clear();
            birimOkuKomut.CommandType = CommandType.Text;
            birimOkuKomut.CommandText = "select * from Birimler";
            SqlDataReader birimOkuyucu = birimOkuKomut.ExecuteReader();
            SqlBulkCopy birimKopya = new SqlBulkCopy(KarsiBaglanti, SqlBulkCopyOptions.KeepIdentity);
            birimKopya.DestinationTableName = "Birimler"; //Verinin akcağı tablo   
            birimKopya.WriteToServer(birimOkuyucu);
            birimKopya.Close();
            birimOkuyucu.Close();
            birimKaynakBaglanti.Close();

            #endregion
            #region Bankalar
            // Same truncate-then-copy pattern for Bankalar.
            SqlConnection bankaHedefBaglanti = new SqlConnection(KarsiBaglanti);
            SqlCommand bankaTemizleKomut = new SqlCommand();

            bankaHedefBaglanti.Open();
            bankaTemizleKomut.Connection = bankaHedefBaglanti;
            bankaTemizleKomut.Parameters.Clear();
            bankaTemizleKomut.CommandType = CommandType.Text;
            bankaTemizleKomut.CommandText = "TRUNCATE TABLE Bankalar";
            bankaTemizleKomut.ExecuteNonQuery();
            bankaHedefBaglanti.Close();


            SqlConnection bankaKaynakBaglanti = new SqlConnection(BuBaglanti);
            SqlCommand bankaOkuKomut = new SqlCommand();


            bankaKaynakBaglanti.Open();
            bankaOkuKomut.Connection = bankaKaynakBaglanti;
            bankaOkuKomut.Parameters.Clear();
            bankaOkuKomut.CommandType = CommandType.Text;
            bankaOkuKomut.CommandText = "select * from Bankalar";
            SqlDataReader bankaOkuyucu = bankaOkuKomut.ExecuteReader();
            SqlBulkCopy bankaKopya = new SqlBulkCopy(KarsiBaglanti, SqlBulkCopyOptions.KeepIdentity);
            bankaKopya.DestinationTableName = "Bankalar"; //Verinin akcağı tablo   
            bankaKopya.WriteToServer(bankaOkuyucu);
            bankaKopya.Close();
            bankaOkuyucu.Close();
            bankaKaynakBaglanti.Close();


            #endregion
            #region Banka Subeler
            // This region sets the command text before opening the connection and leaves
            // CommandType at its default, Text, so it runs the same statement type as the regions
            // above.
            SqlConnection bankaSubeHedefBaglanti = new SqlConnection(KarsiBaglanti);
            SqlCommand bankaSubeTemizleKomut = new SqlCommand();
            bankaSubeTemizleKomut.Connection = bankaSubeHedefBaglanti;
            bankaSubeTemizleKomut.CommandText = "TRUNCATE TABLE BankaSubeler";
            bankaSubeHedefBaglanti.Open();
            bankaSubeTemizleKomut.ExecuteNonQuery();
            bankaSubeHedefBaglanti.Close();

            // Reading BankaSubeler also uses the default CommandType, Text, and opens the
            // connection just before executing.
            SqlConnection bankaSubeKaynakBaglanti = new SqlConnection(BuBaglanti);
            SqlCommand bankaSubeOkuKomut = new SqlCommand();
            bankaSubeOkuKomut.Connection = bankaSubeKaynakBaglanti;
            bankaSubeOkuKomut.CommandText = "select * from BankaSubeler";
            bankaSubeKaynakBaglanti.Open();
            SqlDataReader bankaSubeOkuyucu = bankaSubeOkuKomut.ExecuteReader();
            SqlBulkCopy bankaSubeKopya = new SqlBulkCopy(KarsiBaglanti, SqlBulkCopyOptions.KeepIdentity);
            bankaSubeKopya.DestinationTableName = "BankaSubeler"; //Verinin akcağı tablo  
            bankaSubeKopya.WriteToServer(bankaSubeOkuyucu);
            bankaSubeKopya.Close();
            bankaSubeOkuyucu.Close();
            bankaSubeKaynakBaglanti.Close();
            #endregion
            #region Banka Hesaplar
            // Same truncate-then-copy pattern for BankaHesaplar, written in the shorter form used
            // for BankaSubeler.
            SqlConnection bankaHesapHedefBaglanti = new SqlConnection(KarsiBaglanti);
            SqlCommand bankaHesapTemizleKomut = new SqlCommand();
            bankaHesapTemizleKomut.Connection = bankaHesapHedefBaglanti;
            bankaHesapTemizleKomut.CommandText = "TRUNCATE TABLE BankaHesaplar";
            bankaHesapHedefBaglanti.Open();
            bankaHesapTemizleKomut.ExecuteNonQuery();
            bankaHesapHedefBaglanti.Close();

            SqlConnection bankaHesapKaynakBaglanti = new SqlConnection(BuBaglanti);
            SqlCommand bankaHesapOkuKomut = new SqlCommand();
            bankaHesapOkuKomut.Connection = bankaHesapKaynakBaglanti;
            bankaHesapOkuKomut.CommandText = "select * from BankaHesaplar";
            bankaHesapKaynakBaglanti.Open();
            SqlDataReader bankaHesapOkuyucu = bankaHesapOkuKomut.ExecuteReader();
            SqlBulkCopy bankaHesapKopya = new SqlBulkCopy(KarsiBaglanti, SqlBulkCopyOptions.KeepIdentity);
            bankaHesapKopya.DestinationTableName = "BankaHesaplar"; //Verinin akcağı tablo  
            bankaHesapKopya.WriteToServer(bankaHesapOkuyucu);
            bankaHesapKopya.Close();
            bankaHesapOkuyucu.Close();
            bankaHesapKaynakBaglanti.Close();
            #endregion
            #region Dovizler
            // Same truncate-then-copy pattern for Dovizler; this is the last reference table
            // before the invoices.
            SqlConnection dovizHedefBaglanti = new SqlConnection(KarsiBaglanti);
            SqlCommand dovizTemizleKomut = new SqlCommand();

            dovizHedefBaglanti.Open();
            dovizTemizleKomut.Connection = dovizHedefBaglanti;
            dovizTemizleKomut.Parameters.Clear();
            dovizTemizleKomut.CommandType = CommandType.Text;
            dovizTemizleKomut.CommandText = "TRUNCATE TABLE Dovizler";
            dovizTemizleKomut.ExecuteNonQuery();
            dovizHedefBaglanti.Close();



            SqlConnection dovizKaynakBaglanti = new SqlConnection(BuBaglanti);
            SqlCommand dovizOkuKomut = new SqlCommand();
            dovizOkuKomut.Connection = dovizKaynakBaglanti;
            dovizOkuKomut.CommandText = "select * from Dovizler";
            dovizKaynakBaglanti.Open();
            SqlDataReader dovizOkuyucu = dovizOkuKomut.ExecuteReader();
            SqlBulkCopy dovizKopya = new SqlBulkCopy(KarsiBaglanti, SqlBulkCopyOptions.KeepIdentity);
            dovizKopya.DestinationTableName = "Dovizler"; //Verinin akcağı tablo  
            dovizKopya.WriteToServer(dovizOkuyucu);
            dovizKopya.Close();
            dovizOkuyucu.Close();
            dovizKaynakBaglanti.Close();
            #endregion

            // One connection and one stored-procedure command, shared by every invoice save in the
            // loop. The command's parameters are cleared at the start of each saved row, so the
            // parameter set of one invoice does not carry into the next.
            SqlConnection atemp = new SqlConnection(KarsiBaglanti);
            SqlCommand ctemp = new SqlCommand();
            atemp.Open();
            ctemp.Connection = atemp;
            ctemp.Parameters.Clear();
            ctemp.CommandType = CommandType.StoredProcedure;
            ctemp.CommandText = "p_fat_FaturaKaydet";
            // The reference tables above have been replaced whether or not this branch runs.
            if (gvFaturalar.RowCount != 0)
            {
                // i5 is passed as the row handle to GetRowCellValue, so the loop walks the rows in
                // the order and count the grid view currently reports.
                for (int i5 = 0; i5 < gvFaturalar.RowCount; i5++)
                {

                    // The duplicate check has its own connection, opened and closed for every row,
                    // and is independent of the save connection atemp.
                    SqlConnection kontrolBaglanti = new SqlConnection(KarsiBaglanti);
                    SqlCommand kontrolKomut = new SqlCommand();
                    kontrolBaglanti.Open();
                    kontrolKomut.Connection = kontrolBaglanti;
                    kontrolKomut.Parameters.Clear();
                    kontrolKomut.CommandType = CommandType.StoredProcedure;
                    kontrolKomut.CommandText = "p_fat_FaturaNoKayitKontrol";

                    // The scalar returned by the check procedure lands here; only the value zero
                    // lets the row be saved.
                    int kayitAdet = 0;

                    kontrolKomut.Parameters.Clear();
                    string FaturaNoyeni = "";
                    // When the dialog's number option is checked, a new number from Sayac for the
                    // row's FaturaTuru replaces the grid's FaturaNo; otherwise the grid's number
                    // is kept. Either way the number gets the prefix "AKT".
                    if (frmFaturaAktarDialog.ftrNoDegistirEvt.Checked)
                    {
                        // Sayac is called here for the duplicate check and again below for the
                        // actual save. The number checked and the number saved match only if both
                        // calls return the same value for this FaturaTuru.
                        FaturaNoyeni = "AKT" + Sayac(gvFaturalar.GetRowCellValue(i5, "FaturaTuru").ToString());
                        kontrolKomut.Parameters.AddWithValue("@FaturaNo", FaturaNoyeni);
                    }
                    else
                    {
                        // Example: a grid FaturaNo of "1001" is checked as "AKT1001". With a null
                        // cell the ?. yields null and the number checked is just "AKT".
                        kontrolKomut.Parameters.AddWithValue("@FaturaNo", "AKT" + gvFaturalar.GetRowCellValue(i5, "FaturaNo")?.ToString());
                    }
                    // The check matches on number and type together, so the same number under a
                    // different FaturaTuru does not count as a match.
                    kontrolKomut.Parameters.AddWithValue("@Tur", gvFaturalar.GetRowCellValue(i5, "FaturaTuru"));
                    kontrolKomut.Parameters.AddWithValue("@ID", -1);
                    // If the procedure returns no rows, ExecuteScalar gives null and
                    // Convert.ToInt32 turns that into 0, which lets the save go ahead.
                    kayitAdet = Convert.ToInt32(kontrolKomut.ExecuteScalar());
                    kontrolBaglanti.Close();

                    // A row with a nonzero count is skipped with no message, and the loop moves to
                    // the next row.
                    if (kayitAdet == 0)
                    {

                        ctemp.Parameters.Clear();
                        string FaturaNo = "";
                        // FaturaID is the grid row's own ID, passed to the helper threads next to
                        // the new ID read back after the save. ToString on a null cell throws here
                        // and stops the whole method.
                        string FaturaID = gvFaturalar.GetRowCellValue(i5, "FaturaID").ToString();
                        string AK = gvFaturalar.GetRowCellValue(i5, "AK").ToString();
                        // AddWithValue takes each parameter's SQL type from the runtime type of
                        // the grid value, so the grid column types decide what the procedure
                        // receives; a cell that holds DBNull is sent as SQL NULL.
                        ctemp.Parameters.AddWithValue("@FaturaTipi", gvFaturalar.GetRowCellValue(i5, "FaturaTipi"));
                        ctemp.Parameters.AddWithValue("@FaturaID", -1);
                        ctemp.Parameters.AddWithValue("@SubeID", gvFaturalar.GetRowCellValue(i5, "SubeID"));
                        ctemp.Parameters.AddWithValue("@FaturaTuru", gvFaturalar.GetRowCellValue(i5, "FaturaTuru"));
                        // The same number rule as in the check above decides the number that is
                        // saved and then used to find the new row.
                        if (frmFaturaAktarDialog.ftrNoDegistirEvt.Checked)
                        {
                            FaturaNo = "AKT" + Sayac(gvFaturalar.GetRowCellValue(i5, "FaturaTuru").ToString());
                            ctemp.Parameters.AddWithValue("@FaturaNo", FaturaNo);
                        }
                        else
                        {
                            // For the kept-number case this builds the same string as the check,
                            // e.g. "AKT1001" for a grid number of "1001".
                            FaturaNo = "AKT" + gvFaturalar.GetRowCellValue(i5, "FaturaNo").ToString();
                            ctemp.Parameters.AddWithValue("@FaturaNo", FaturaNo);
                        }
                        // When the dialog's date option is checked, today's date replaces the
                        // grid's invoice date.
                        if (frmFaturaAktarDialog.ftrTarihDegistirEvt.Checked)
                        {
                            // The date goes as a string with a four-digit year, month and day
                            // separated by dots, with no time part; the server converts it to the
                            // parameter's type. FaturaSaati below is still taken from the grid.
                            ctemp.Parameters.AddWithValue("@FaturaTarihi", DateTime.Now.ToString("yyyy.MM.dd"));
                        }
                        else
                        {
                            ctemp.Parameters.AddWithValue("@FaturaTarihi", gvFaturalar.GetRowCellValue(i5, "FaturaTarihi"));
                        }
                        ctemp.Parameters.AddWithValue("@FaturaSaati", gvFaturalar.GetRowCellValue(i5, "FaturaSaati"));
                        ctemp.Parameters.AddWithValue("@VadeGunu", gvFaturalar.GetRowCellValue(i5, "VadeGunu"));
                        ctemp.Parameters.AddWithValue("@VadeTarihi", gvFaturalar.GetRowCellValue(i5, "VadeTarihi"));
                        // AK goes as a string, the same text that is compared with "K" after the
                        // save.
                        ctemp.Parameters.AddWithValue("@AK", gvFaturalar.GetRowCellValue(i5, "AK").ToString());
                        ctemp.Parameters.AddWithValue("@GrupKodu1ID", gvFaturalar.GetRowCellValue(i5, "GrupKodu1ID"));
                        ctemp.Parameters.AddWithValue("@GrupKodu2ID", gvFaturalar.GetRowCellValue(i5, "GrupKodu2ID"));
                        ctemp.Parameters.AddWithValue("@Muhasebelestirilmis", gvFaturalar.GetRowCellValue(i5, "Muhasebelestirilmis"));
                        ctemp.Parameters.AddWithValue("@FaturasiKesilmis", gvFaturalar.GetRowCellValue(i5, "FaturasiKesilmis"));
                        ctemp.Parameters.AddWithValue("@FaturasiIptal", gvFaturalar.GetRowCellValue(i5, "FaturasiIptal"));
                        ctemp.Parameters.AddWithValue("@CariHareketineIslensin", gvFaturalar.GetRowCellValue(i5, "CariHareketineIslensin"));
                        ctemp.Parameters.AddWithValue("@StokHareketineIslensin", gvFaturalar.GetRowCellValue(i5, "StokHareketineIslensin"));
                        ctemp.Parameters.AddWithValue("@IskontoTutari", gvFaturalar.GetRowCellValue(i5, "IskontoTutari"));
                        ctemp.Parameters.AddWithValue("@IskontoOrani", gvFaturalar.GetRowCellValue(i5, "IskontoOrani"));
                        ctemp.Parameters.AddWithValue("@DovizVarsayilanID", gvFaturalar.GetRowCellValue(i5, "DovizVarsayilanID"));
                        ctemp.Parameters.AddWithValue("@Toplam", gvFaturalar.GetRowCellValue(i5, "Toplam"));
                        ctemp.Parameters.AddWithValue("@AraToplam", gvFaturalar.GetRowCellValue(i5, "AraToplam"));
                        ctemp.Parameters.AddWithValue("@SatirIskontosu", gvFaturalar.GetRowCellValue(i5, "SatirIskontosu"));
                        ctemp.Parameters.AddWithValue("@HesaplananKdv", gvFaturalar.GetRowCellValue(i5, "HesaplananKdv"));
                        ctemp.Parameters.AddWithValue("@AltIskonto", gvFaturalar.GetRowCellValue(i5, "AltIskonto"));
                        ctemp.Parameters.AddWithValue("@TevkifatTutari", gvFaturalar.GetRowCellValue(i5, "TevkifatTutari"));
                        ctemp.Parameters.AddWithValue("@ToplamIskonto", gvFaturalar.GetRowCellValue(i5, "ToplamIskonto"));
                        ctemp.Parameters.AddWithValue("@OdenecekKdv", gvFaturalar.GetRowCellValue(i5, "OdenecekKdv"));
                        ctemp.Parameters.AddWithValue("@GenelToplam", gvFaturalar.GetRowCellValue(i5, "GenelToplam"));
                        ctemp.Parameters.AddWithValue("@PlasiyerID", gvFaturalar.GetRowCellValue(i5, "PlasiyerID"));
                        ctemp.Parameters.AddWithValue("@CariID", gvFaturalar.GetRowCellValue(i5, "CariID"));
                        ctemp.Parameters.AddWithValue("@CariIsim", gvFaturalar.GetRowCellValue(i5, "CariIsim"));
                        ctemp.Parameters.AddWithValue("@CariAdres", gvFaturalar.GetRowCellValue(i5, "CariAdres"));
                        ctemp.Parameters.AddWithValue("@CariVergiDairesi", gvFaturalar.GetRowCellValue(i5, "CariVergiDairesi"));
                        ctemp.Parameters.AddWithValue("@CariVergiNumarasi", gvFaturalar.GetRowCellValue(i5, "CariVergiNumarasi"));
                        ctemp.Parameters.AddWithValue("@CariTelefon", gvFaturalar.GetRowCellValue(i5, "CariTelefon"));
                        ctemp.Parameters.AddWithValue("@CariCepTelefonu", gvFaturalar.GetRowCellValue(i5, "CariCepTelefonu"));
                        ctemp.Parameters.AddWithValue("@CariIlce", gvFaturalar.GetRowCellValue(i5, "CariIlce"));
                        ctemp.Parameters.AddWithValue("@CariUlke", gvFaturalar.GetRowCellValue(i5, "CariUlke"));
                        ctemp.Parameters.AddWithValue("@CariIl", gvFaturalar.GetRowCellValue(i5, "CariIl"));
                        ctemp.Parameters.AddWithValue("@TeslimCariKod", gvFaturalar.GetRowCellValue(i5, "TeslimCariKod"));
                        ctemp.Parameters.AddWithValue("@TeslimCariIsim", gvFaturalar.GetRowCellValue(i5, "TeslimCariIsim"));
                        ctemp.Parameters.AddWithValue("@TeslimCariAdres", gvFaturalar.GetRowCellValue(i5, "TeslimCariAdres"));
                        ctemp.Parameters.AddWithValue("@TeslimCariIlce", gvFaturalar.GetRowCellValue(i5, "TeslimCariIlce"));
                        ctemp.Parameters.AddWithValue("@TeslimCariIl", gvFaturalar.GetRowCellValue(i5, "TeslimCariIl"));
                        ctemp.Parameters.AddWithValue("@TeslimCariUlke", gvFaturalar.GetRowCellValue(i5, "TeslimCariUlke"));
                        ctemp.Parameters.AddWithValue("@TeslimCariTelefon", gvFaturalar.GetRowCellValue(i5, "TeslimCariTelefon"));
                        ctemp.Parameters.AddWithValue("@TeslimCariCepTelefonu", gvFaturalar.GetRowCellValue(i5, "TeslimCariCepTelefonu"));
                        ctemp.Parameters.AddWithValue("@Aciklama1", gvFaturalar.GetRowCellValue(i5, "Aciklama1"));
                        ctemp.Parameters.AddWithValue("@Aciklama2", gvFaturalar.GetRowCellValue(i5, "Aciklama2"));
                        ctemp.Parameters.AddWithValue("@Aciklama3", gvFaturalar.GetRowCellValue(i5, "Aciklama3"));
                        ctemp.Parameters.AddWithValue("@Aciklama4", gvFaturalar.GetRowCellValue(i5, "Aciklama4"));
                        ctemp.Parameters.AddWithValue("@Aciklama5", gvFaturalar.GetRowCellValue(i5, "Aciklama5"));
                        ctemp.Parameters.AddWithValue("@Aciklama6", gvFaturalar.GetRowCellValue(i5, "Aciklama6"));
                        ctemp.Parameters.AddWithValue("@KayitYapanKullanici", gvFaturalar.GetRowCellValue(i5, "KayitYapanKullanici"));
                        ctemp.Parameters.AddWithValue("@Gecici", gvFaturalar.GetRowCellValue(i5, "Gecici"));
                        ctemp.Parameters.AddWithValue("@GeciciID", gvFaturalar.GetRowCellValue(i5, "GeciciID"));
                        // The dtKalemler and dtFaturaKapali cells are passed as they are, so the
                        // procedure receives whatever object those grid cells hold.
                        ctemp.Parameters.AddWithValue("@dtKalemler", gvFaturalar.GetRowCellValue(i5, "dtKalemler"));
                        ctemp.Parameters.AddWithValue("@dtFaturaKapali", gvFaturalar.GetRowCellValue(i5, "dtFaturaKapali"));
                        ctemp.Parameters.AddWithValue("@EkKesintiler", gvFaturalar.GetRowCellValue(i5, "EkKesintiler"));
                        ctemp.Parameters.AddWithValue("@OtvTutari", gvFaturalar.GetRowCellValue(i5, "OtvTutari"));
                        ctemp.Parameters.AddWithValue("@CariDovizHareketineIsle", gvFaturalar.GetRowCellValue(i5, "CariDovizHareketineIsle"));
                        ctemp.Parameters.AddWithValue("@Yuvarlama", gvFaturalar.GetRowCellValue(i5, "Yuvarlama"));
                        ctemp.Parameters.AddWithValue("@G_BirimFiyat", gvFaturalar.GetRowCellValue(i5, "G_BirimFiyat"));
                        ctemp.Parameters.AddWithValue("@G_FiyatAktar", gvFaturalar.GetRowCellValue(i5, "G_FiyatAktar"));
                        ctemp.Parameters.AddWithValue("@G_FiyatOran", gvFaturalar.GetRowCellValue(i5, "G_FiyatOran"));
                        ctemp.Parameters.AddWithValue("@G_FiyatOranArttir", gvFaturalar.GetRowCellValue(i5, "G_FiyatOranArttir"));
                        ctemp.Parameters.AddWithValue("@G_IskontoOrani1", gvFaturalar.GetRowCellValue(i5, "G_IskontoOrani1"));
                        ctemp.Parameters.AddWithValue("@G_IskontoOrani2", gvFaturalar.GetRowCellValue(i5, "G_IskontoOrani2"));
                        ctemp.Parameters.AddWithValue("@G_IskontoOrani3", gvFaturalar.GetRowCellValue(i5, "G_IskontoOrani3"));
                        ctemp.Parameters.AddWithValue("@G_IskontoOrani4", gvFaturalar.GetRowCellValue(i5, "G_IskontoOrani4"));
                        ctemp.Parameters.AddWithValue("@G_IskontoOrani5", gvFaturalar.GetRowCellValue(i5, "G_IskontoOrani5"));
                        ctemp.Parameters.AddWithValue("@G_IskontoOrani6", gvFaturalar.GetRowCellValue(i5, "G_IskontoOrani6"));
                        ctemp.Parameters.AddWithValue("@G_IskontoTutari1", gvFaturalar.GetRowCellValue(i5, "G_IskontoTutari1"));
                        ctemp.Parameters.AddWithValue("@G_IskontoTutari2", gvFaturalar.GetRowCellValue(i5, "G_IskontoTutari2"));
                        ctemp.Parameters.AddWithValue("@G_IskontoTutari3", gvFaturalar.GetRowCellValue(i5, "G_IskontoTutari3"));
                        ctemp.Parameters.AddWithValue("@G_IskontoTutari4", gvFaturalar.GetRowCellValue(i5, "G_IskontoTutari4"));
                        ctemp.Parameters.AddWithValue("@G_IskontoTutari5", gvFaturalar.GetRowCellValue(i5, "G_IskontoTutari5"));
                        ctemp.Parameters.AddWithValue("@G_IskontoTutari6", gvFaturalar.GetRowCellValue(i5, "G_IskontoTutari6"));
                        ctemp.Parameters.AddWithValue("@G_OzelIskonto", gvFaturalar.GetRowCellValue(i5, "G_OzelIskonto"));
                        ctemp.Parameters.AddWithValue("@G_OzelIskontoTutar", gvFaturalar.GetRowCellValue(i5, "G_OzelIskontoTutar"));
                        ctemp.Parameters.AddWithValue("@EBelge", gvFaturalar.GetRowCellValue(i5, "EBelge"));
                        ctemp.Parameters.AddWithValue("@Dovizli", gvFaturalar.GetRowCellValue(i5, "Dovizli"));
                        //ctemp.Parameters.AddWithValue("@DovizVarsayilanID", gvFaturalar.GetRowCellValue(i5, "@DovizVarsayilanID"));
                        ctemp.Parameters.AddWithValue("@DovizVarsayilanKur", gvFaturalar.GetRowCellValue(i5, "DovizVarsayilanKur"));
                        ctemp.Parameters.AddWithValue("@UlkeKod", gvFaturalar.GetRowCellValue(i5, "UlkeKod"));
                        // Runs the save on the shared connection atemp; an exception here ends the
                        // method with atemp still open.
                        ctemp.ExecuteNonQuery();
                        // Records the row's FaturaTuru in the field faturaTuru_oku before the
                        // helper threads start.
                        faturaTuru_oku = gvFaturalar.GetRowCellValue(i5, "FaturaTuru").ToString();
                        #region Son Fatura
                        SqlConnection sonFaturaBaglanti = new SqlConnection(KarsiBaglanti);
                        SqlCommand sonFaturaKomut = new SqlCommand();
                        sonFaturaBaglanti.Open();
                        sonFaturaKomut.Connection = sonFaturaBaglanti;
                        sonFaturaKomut.Parameters.Clear();
                        sonFaturaKomut.CommandType = CommandType.Text;
                        sonFaturaKomut.CommandText = " SELECT * FROM Fatura WHERE FaturaNo = @FaturaNo AND FaturaTuru = @FaturaTuru ORDER BY FaturaID DESC";
                        // FaturaNo is the exact string passed to the save, so the lookup targets
                        // the row just written.
                        sonFaturaKomut.Parameters.AddWithValue("@FaturaNo", FaturaNo);
                        sonFaturaKomut.Parameters.AddWithValue("@FaturaTuru", gvFaturalar.GetRowCellValue(i5, "FaturaTuru"));
                        // ExecuteScalar returns the first column of the first row. With the
                        // number and type just saved and the descending order, that is the
                        // FaturaID of the row written by p_fat_FaturaKaydet, even if another
                        // invoice was saved meanwhile. The stock, account, closed-invoice and VAT
                        // transfers below key their rows to this ID in the target database.
                        string SonFaturaID = Convert.ToString(sonFaturaKomut.ExecuteScalar());
                        sonFaturaBaglanti.Close();
                        #endregion
                        #region Stok Hareketi
                        // The delegate captures FaturaID, FaturaNo and SonFaturaID. They are
                        // declared inside the loop body, so every iteration's threads see their
                        // own values and not those of later rows.
                        ThreadStart sh = new ThreadStart(delegate ()
                        {
                            stokHareketiAktar(FaturaID, FaturaNo, SonFaturaID);
                        });
                        // The stock thread runs alongside the account thread and the "K" branch;
                        // it is waited for only after that branch, before the loop moves on.
                        Thread shT = new Thread(sh);
                        shT.Start();
                        #endregion

                        #region Cari Hareket

                        // The account transfer gets the same two IDs and number as the stock
                        // transfer, in a different argument order: FaturaID, SonFaturaID,
                        // FaturaNo.
                        ThreadStart ch = new ThreadStart(delegate ()
                        {
                            CariHareketleriAktar(FaturaID, SonFaturaID, FaturaNo);
                        });
                        Thread chT = new Thread(ch);
                        chT.Start();

                        #endregion
                        // The test is exact and case-sensitive: "K" matches, while "k" or "K "
                        // does not, so those rows skip the closed-invoice and VAT transfers.
                        if (AK == "K")
                        {

                            #region Kapalı Fatura
                            ThreadStart kf = new ThreadStart(delegate ()
                            {
                                KapaliFaturaAktar(FaturaID, SonFaturaID, FaturaNo);
                            });
                            // The thread is stored in a field, so its reference stays after this
                            // iteration. Join right after Start keeps the calling thread waiting
                            // here while the stock and account threads keep running.
                            frtKplAktr = new Thread(kf);
                            frtKplAktr.Start();
                            frtKplAktr.Join();


                            #endregion

                            #region Kdv Dagilim
                            // The VAT transfer starts only after the closed-invoice transfer has
                            // ended, because of the Join above.
                            ThreadStart kdv = new ThreadStart(delegate ()
                            {
                                FaturaKdvAktar(FaturaID, SonFaturaID);
                            });
                            frtKdvAktr = new Thread(kdv);
                            frtKdvAktr.Start();
                            frtKdvAktr.Join();
                            #endregion
                        }
                        #region Thread

                        // For a row other than "K", these fields still hold the threads of the
                        // last "K" row, if any. Those threads have already ended, and Join on an
                        // ended thread returns at once.
                        if (frtKplAktr != null)
                        {
                            frtKplAktr.Join();
                        }

                        if (frtKdvAktr != null)
                        {
                            frtKdvAktr.Join();
                        }
                        // Waiting for both threads here means invoices are saved one at a time:
                        // the next row's check starts only after all of this row's transfers have
                        // finished.
                        shT.Join();
                        chT.Join();


                        #endregion

                    }

                }


                // The shared save connection is closed only after the last row.
                atemp.Close();
                // The success message appears even when the duplicate check skipped every row.
                MessageBox.Show("Faturalar Başarı İle Aktarıldı");
            }
            else
            {
                // Shown when the grid has no rows; the reference tables have still been copied.
                MessageBox.Show("Listede Fatura Yok Lütfen Faturaları Listeleyiniz");
                // The connection opened before the loop is closed on both branches. An exception
                // anywhere above leaves it and the other connections open.
                atemp.Close();
            }
        }

    }

}
