/*
 * Copies records linked to an invoice from the source database, reached through BuBaglanti, into
 * the target database, reached through KarsiBaglanti. CariHareketleriAktar reads the undeleted
 * customer-account movements of one source invoice and saves each one on the target under the
 * target invoice. It matches each movement's customer by CariKod. When the code is missing on the
 * target, it first creates the customer there together with the customer's notes, instalment
 * headers and instalment items. KasaHareketleriAktar copies the cash-box movements of a payment
 * row in the same way, creating the target box from the source box when its code is not found. New
 * target IDs are never returned by the save procedures; each one is found afterwards by a query on
 * the code or on the invoice, and every command uses its own SqlConnection.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace DrameRex
{
    public partial class FrmFaturaListesi : Form
    {
        private void CariHareketleriAktar(string FaturaID, string SonFaturaID, string FaturaNo)
        {
            #region CariHareketi
            // BuConnection keeps myReader open for the whole movement loop. A SqlConnection serves
            // only one open data reader unless MARS is enabled in its connection string, so every
            // other source query inside the loop opens a connection of its own.
            SqlConnection BuConnection = new SqlConnection(BuBaglanti);
            SqlCommand Bucommand = new SqlCommand();
            Bucommand.Connection = BuConnection;
            BuConnection.Open();

            // Only rows with Silindi = 0 and with UstID equal to the source invoice are copied.
            // When there are none, the loop body never runs and nothing is written to the target.
            Bucommand.CommandText = "select * from CariHareketleri where UstID = @UstID and Silindi = 0";
            Bucommand.Parameters.AddWithValue("@UstID", FaturaID);
            SqlDataReader myReader = Bucommand.ExecuteReader();

            // One target connection and one stored-procedure command are reused for every
            // movement. Only their parameter list changes from row to row, while each nested
            // target call below uses its own connection.
            SqlConnection KarsiConnection = new SqlConnection(KarsiBaglanti);
            SqlCommand Karsicommand = new SqlCommand();
            Karsicommand.Connection = KarsiConnection;
            Karsicommand.CommandType = CommandType.StoredProcedure;
            Karsicommand.CommandText = "p_fat_CariHareketiKaydet";
            KarsiConnection.Open();

            while (myReader.Read())
            {
                // Clearing is needed because the same command runs once per row. Without it, the
                // parameters of the previous row, including the @CariID added later in the loop,
                // would stay on the command and be sent again next to the new ones.
                Karsicommand.Parameters.Clear();
                Karsicommand.Parameters.AddWithValue("@Tarih", myReader["Tarih"]);
                Karsicommand.Parameters.AddWithValue("@SubeID", myReader["SubeID"]);
                // The invoice link and the document number come from the arguments, not from the
                // source row. The copy therefore points at the target invoice SonFaturaID rather
                // than at the source invoice it was read from.
                Karsicommand.Parameters.AddWithValue("@FaturaID", SonFaturaID);
                Karsicommand.Parameters.AddWithValue("@VadeTarihi", myReader["VadeTarihi"]);
                Karsicommand.Parameters.AddWithValue("@FisNo", FaturaNo);
                Karsicommand.Parameters.AddWithValue("@HareketTipi", myReader["HareketTipi"]);
                Karsicommand.Parameters.AddWithValue("@BA", myReader["BA"]);
                Karsicommand.Parameters.AddWithValue("@Borc", myReader["Borc"]);
                Karsicommand.Parameters.AddWithValue("@Alacak", myReader["Alacak"]);
                Karsicommand.Parameters.AddWithValue("@DovizBorc", myReader["DovizBorc"]);
                Karsicommand.Parameters.AddWithValue("@DovizAlacak", myReader["DovizAlacak"]);
                Karsicommand.Parameters.AddWithValue("@Aciklama", myReader["Aciklama"]);
                Karsicommand.Parameters.AddWithValue("@Kur", myReader["Kur"]);
                Karsicommand.Parameters.AddWithValue("@DovizID", myReader["DovizID"]);
                Karsicommand.Parameters.AddWithValue("@PlasiyerID", myReader["PlasiyerID"]);
                Karsicommand.Parameters.AddWithValue("@KayitYapanKullanici", myReader["KayitYapanKullanici"]);
                Karsicommand.Parameters.AddWithValue("@Tip", myReader["Tip"]);
                // Every copied movement gets the fixed Islem value "Fatura", whatever the source
                // row held in that column.
                Karsicommand.Parameters.AddWithValue("@Islem", "Fatura");
                Karsicommand.Parameters.AddWithValue("@GrupKodu1ID", myReader["GrupKodu1ID"]);
                Karsicommand.Parameters.AddWithValue("@DovizHareketineIsle", myReader["DovizHareketineIsle"]);

                #region Cari İşlemleri
                // The customer is carried across by code, because the target holds its own CariID
                // values and the code always looks them up by CariKod. This source query turns the
                // movement's CariID into that code.
                string CariKod = "";
                SqlConnection CustomerConnection = new SqlConnection(BuBaglanti);
                SqlCommand customerCommand = new SqlCommand();
                customerCommand.Connection = CustomerConnection;
                customerCommand.Parameters.Clear();
                customerCommand.CommandType = CommandType.Text;
                customerCommand.CommandText = "select CariKod from Cariler where CariID = @CariID";
                customerCommand.Parameters.AddWithValue("@CariID", myReader["CariID"]);
                CustomerConnection.Open();
                // When no customer row matches, ExecuteScalar returns null, and Convert.ToString
                // turns it into an empty string instead of throwing.
                CariKod = Convert.ToString(customerCommand.ExecuteScalar());
                CustomerConnection.Close();

                int cariKayitDurum = 0;
                SqlConnection KarsiCariConnection = new SqlConnection(KarsiBaglanti);
                SqlCommand KarsiCariCommand = new SqlCommand();
                KarsiCariCommand.Connection = KarsiCariConnection;
                KarsiCariCommand.Parameters.Clear();
                KarsiCariCommand.CommandType = CommandType.StoredProcedure;
                // p_CariKayitKontrol is called with -1 as ID and the code to check. Its scalar is
                // read as an int, and 0 selects the branch that creates the customer. A null
                // scalar also converts to 0 through Convert.ToInt32, so a procedure result with no
                // row leads to creation as well.
                KarsiCariCommand.CommandText = "p_CariKayitKontrol";
                KarsiCariCommand.Parameters.AddWithValue("@ID", -1);
                KarsiCariCommand.Parameters.AddWithValue("@CariKod", CariKod);
                KarsiCariConnection.Open();
                cariKayitDurum = Convert.ToInt32(KarsiCariCommand.ExecuteScalar());
                KarsiCariConnection.Close();

                // Any non-zero result counts as "customer exists" and goes to the else branch,
                // which only looks up the existing target ID and links the movement and the
                // invoice to it.
                if (cariKayitDurum == 0)
                {
                    // Another source connection is needed here, because BuConnection still has
                    // myReader open.
                    SqlConnection customerConnections = new SqlConnection(BuBaglanti);
                    SqlCommand customerCommand1 = new SqlCommand();
                    customerCommand1.Connection = customerConnections;
                    customerCommand1.Parameters.Clear();
                    customerCommand1.CommandType = CommandType.Text;
                    // The full customer row is read by the same source CariID. The loop below
                    // saves one target customer for each row this query returns.
                    customerCommand1.CommandText = "select * from Cariler where CariID = @CariID";
                    customerCommand1.Parameters.AddWithValue("@CariID", myReader["CariID"]);
                    customerConnections.Open();
                    SqlDataReader customerReader = customerCommand1.ExecuteReader();

                    SqlConnection KarsiCariBaglantiCustomer = new SqlConnection(KarsiBaglanti);
                    SqlCommand KarsiCariCommandCustomer = new SqlCommand();
                    KarsiCariCommandCustomer.Connection = KarsiCariBaglantiCustomer;
                    KarsiCariCommandCustomer.CommandType = CommandType.StoredProcedure;
                    KarsiCariCommandCustomer.CommandText = "p_CariKaydet";
                    KarsiCariBaglantiCustomer.Open();

                    // CustomerId ends up holding the source CariID of the last customer row read.
                    // It is the key used afterwards to read the source notes and instalments.
                    string CustomerId = "";
                    while (customerReader.Read())
                    {
                        CustomerId = customerReader["CariID"].ToString();
                        KarsiCariCommandCustomer.Parameters.Clear();
                        // A value of -1 is passed as the ID, as with the other save procedures of
                        // the transfer, so the procedure is not given an existing key.
                        KarsiCariCommandCustomer.Parameters.AddWithValue("@CariID", -1);
                        KarsiCariCommandCustomer.Parameters.AddWithValue("@Durum", customerReader["Durum"]);
                        KarsiCariCommandCustomer.Parameters.AddWithValue("@SubelerID", customerReader["SubelerID"]);
                        KarsiCariCommandCustomer.Parameters.AddWithValue("@KayitTarihi", customerReader["KayitTarihi"]);
                        // The CariKod sent here is the value the lookup after this loop searches
                        // for to recover the new target CariID. All the other columns are copied
                        // unchanged from the source row.
                        KarsiCariCommandCustomer.Parameters.AddWithValue("@CariKod", customerReader["CariKod"]);
                        KarsiCariCommandCustomer.Parameters.AddWithValue("@CariIsim", customerReader["CariIsim"]);
                        KarsiCariCommandCustomer.Parameters.AddWithValue("@Adres", customerReader["Adres"]);
                        KarsiCariCommandCustomer.Parameters.AddWithValue("@Ilce", customerReader["Ilce"]);
                        KarsiCariCommandCustomer.Parameters.AddWithValue("@Il", customerReader["Il"]);
                        KarsiCariCommandCustomer.Parameters.AddWithValue("@Ulke", customerReader["Ulke"]);
                        KarsiCariCommandCustomer.Parameters.AddWithValue("@Bolge", customerReader["Bolge"]);
                        KarsiCariCommandCustomer.Parameters.AddWithValue("@VergiDairesi", customerReader["VergiDairesi"]);
                        KarsiCariCommandCustomer.Parameters.AddWithValue("@VergiNumarasi", customerReader["VergiNumarasi"]);
                        KarsiCariCommandCustomer.Parameters.AddWithValue("@TCKimlikNo", customerReader["TCKimlikNo"]);
                        KarsiCariCommandCustomer.Parameters.AddWithValue("@PostaKodu", customerReader["PostaKodu"]);
                        KarsiCariCommandCustomer.Parameters.AddWithValue("@Alici", customerReader["Alici"]);
                        KarsiCariCommandCustomer.Parameters.AddWithValue("@Satici", customerReader["Satici"]);
                        KarsiCariCommandCustomer.Parameters.AddWithValue("@Personel", customerReader["Personel"]);
                        KarsiCariCommandCustomer.Parameters.AddWithValue("@Telefon1", customerReader["Telefon1"]);
                        KarsiCariCommandCustomer.Parameters.AddWithValue("@Telefon2", customerReader["Telefon2"]);
                        KarsiCariCommandCustomer.Parameters.AddWithValue("@EMail", customerReader["EMail"]);
                        KarsiCariCommandCustomer.Parameters.AddWithValue("@Faks", customerReader["Faks"]);
                        KarsiCariCommandCustomer.Parameters.AddWithValue("@CepTelefonu", customerReader["CepTelefonu"]);
                        KarsiCariCommandCustomer.Parameters.AddWithValue("@WebSite", customerReader["WebSite"]);
                        KarsiCariCommandCustomer.Parameters.AddWithValue("@GrupKodu1ID", customerReader["GrupKodu1ID"]);
                        KarsiCariCommandCustomer.Parameters.AddWithValue("@GrupKodu2ID", customerReader["GrupKodu2ID"]);
                        KarsiCariCommandCustomer.Parameters.AddWithValue("@GrupKodu3ID", customerReader["GrupKodu3ID"]);
                        KarsiCariCommandCustomer.Parameters.AddWithValue("@GrupKodu4ID", customerReader["GrupKodu4ID"]);
                        KarsiCariCommandCustomer.Parameters.AddWithValue("@GrupKodu5ID", customerReader["GrupKodu5ID"]);
                        KarsiCariCommandCustomer.Parameters.AddWithValue("@GrupKodu6ID", customerReader["GrupKodu6ID"]);
                        KarsiCariCommandCustomer.Parameters.AddWithValue("@HesapTuru", customerReader["HesapTuru"]);
                        KarsiCariCommandCustomer.Parameters.AddWithValue("@Kilitli", customerReader["Kilitli"]);
                        KarsiCariCommandCustomer.Parameters.AddWithValue("@KilitAciklamasi", customerReader["KilitAciklamasi"]);
                        KarsiCariCommandCustomer.Parameters.AddWithValue("@Dovizli", customerReader["Dovizli"]);
                        KarsiCariCommandCustomer.Parameters.AddWithValue("@DovizID", customerReader["DovizID"]);
                        KarsiCariCommandCustomer.Parameters.AddWithValue("@Iskonto1", customerReader["Iskonto1"]);
                        KarsiCariCommandCustomer.Parameters.AddWithValue("@VadeGunu", customerReader["VadeGunu"]);
                        KarsiCariCommandCustomer.Parameters.AddWithValue("@ListeFiyat", customerReader["ListeFiyat"]);
                        KarsiCariCommandCustomer.Parameters.AddWithValue("@Aciklama1", customerReader["Aciklama1"]);
                        KarsiCariCommandCustomer.Parameters.AddWithValue("@Aciklama2", customerReader["Aciklama2"]);
                        KarsiCariCommandCustomer.Parameters.AddWithValue("@Aciklama3", customerReader["Aciklama3"]);
                        KarsiCariCommandCustomer.Parameters.AddWithValue("@Aciklama4", customerReader["Aciklama4"]);
                        KarsiCariCommandCustomer.Parameters.AddWithValue("@Aciklama5", customerReader["Aciklama5"]);
                        KarsiCariCommandCustomer.Parameters.AddWithValue("@Aciklama6", customerReader["Aciklama6"]);
                        KarsiCariCommandCustomer.Parameters.AddWithValue("@KrediAsimindaUyar", customerReader["KrediAsimindaUyar"]);
                        KarsiCariCommandCustomer.Parameters.AddWithValue("@KrediAsimindaDurdur", customerReader["KrediAsimindaDurdur"]);
                        KarsiCariCommandCustomer.Parameters.AddWithValue("@CekSenetRiski", customerReader["CekSenetRiski"]);
                        KarsiCariCommandCustomer.Parameters.AddWithValue("@RiskLimiti", customerReader["RiskLimiti"]);
                        KarsiCariCommandCustomer.Parameters.AddWithValue("@CuzdanTipi", customerReader["CuzdanTipi"]);
                        KarsiCariCommandCustomer.Parameters.AddWithValue("@CuzdanSeri", customerReader["CuzdanSeri"]);
                        KarsiCariCommandCustomer.Parameters.AddWithValue("@SeriNo", customerReader["SeriNo"]);
                        KarsiCariCommandCustomer.Parameters.AddWithValue("@NufusTCKimlikNo", customerReader["NufusTCKimlikNo"]);
                        KarsiCariCommandCustomer.Parameters.AddWithValue("@BabaAdi", customerReader["BabaAdi"]);
                        KarsiCariCommandCustomer.Parameters.AddWithValue("@AnaAdi", customerReader["AnaAdi"]);
                        KarsiCariCommandCustomer.Parameters.AddWithValue("@DogumYeri", customerReader["DogumYeri"]);
                        KarsiCariCommandCustomer.Parameters.AddWithValue("@DogumTarihi", customerReader["DogumTarihi"]);
                        KarsiCariCommandCustomer.Parameters.AddWithValue("@MedeniHali", customerReader["MedeniHali"]);
                        KarsiCariCommandCustomer.Parameters.AddWithValue("@Uyrugu", customerReader["Uyrugu"]);
                        KarsiCariCommandCustomer.Parameters.AddWithValue("@Cinsiyeti", customerReader["Cinsiyeti"]);
                        KarsiCariCommandCustomer.Parameters.AddWithValue("@NufusIlce", customerReader["NufusIlce"]);
                        KarsiCariCommandCustomer.Parameters.AddWithValue("@NufusIl", customerReader["NufusIl"]);
                        KarsiCariCommandCustomer.Parameters.AddWithValue("@MahalleKoy", customerReader["MahalleKoy"]);
                        KarsiCariCommandCustomer.Parameters.AddWithValue("@CiltNo", customerReader["CiltNo"]);
                        KarsiCariCommandCustomer.Parameters.AddWithValue("@AileSiraNo", customerReader["AileSiraNo"]);
                        KarsiCariCommandCustomer.Parameters.AddWithValue("@NufusDairesi", customerReader["NufusDairesi"]);
                        KarsiCariCommandCustomer.Parameters.AddWithValue("@VerilisNedeni", customerReader["VerilisNedeni"]);
                        KarsiCariCommandCustomer.Parameters.AddWithValue("@KayitYapanKullanici", customerReader["KayitYapanKullanici"]);
                        KarsiCariCommandCustomer.Parameters.AddWithValue("@AnaCariID", customerReader["AnaCariID"]);
                        KarsiCariCommandCustomer.Parameters.AddWithValue("@DagitimCariID", customerReader["DagitimCariID"]);
                        KarsiCariCommandCustomer.Parameters.AddWithValue("@ServisPersoneli", customerReader["ServisPersoneli"]);
                        KarsiCariCommandCustomer.Parameters.AddWithValue("@RiskAciklama", customerReader["RiskAciklama"]);
                        // The result of p_CariKaydet is not read, so the ID of the new target row
                        // has to be found by the query that follows the loop.
                        KarsiCariCommandCustomer.ExecuteNonQuery();

                    }
                    // The customer reader is never closed on its own; it ends when
                    // customerConnections is closed after the loop.
                    KarsiCariBaglantiCustomer.Close();
                    customerConnections.Close();

                    //Kaydetmiş olduğumuz son cariyi bulup  o anki cari id ile    cari notlarını get 
                    //cari notları tablosunda karsı tarafa cari notlarını ekle 

                    string KarsiSonCariID = "";
                    SqlConnection KarsiCariConnectionGetir = new SqlConnection(KarsiBaglanti);
                    SqlCommand KarsiCariCommandGetir = new SqlCommand();
                    KarsiCariCommandGetir.Connection = KarsiCariConnectionGetir;
                    // The row p_CariKaydet just inserted is found by its CariKod, so a customer
                    // another user saves meanwhile is not taken for it. Notes, instalments, the
                    // movement and the invoice below are all linked to this ID.
                    KarsiCariCommandGetir.CommandText = "SELECT CariID FROM Cariler WHERE CariKod = @CariKod ORDER BY CariID DESC";
                    KarsiCariCommandGetir.Parameters.AddWithValue("@CariKod", CariKod);
                    KarsiCariConnectionGetir.Open();
                    // ExecuteScalar takes the first row of the descending order, which is the
                    // highest CariID with that code. If target rows 41 and 57 both carry the code,
                    // the value returned is "57".
                    KarsiSonCariID = Convert.ToString(KarsiCariCommandGetir.ExecuteScalar());
                    KarsiCariConnectionGetir.Close();

                    SqlConnection CariNotlarGetirConnection = new SqlConnection(BuBaglanti);
                    SqlCommand CariNotlarGetirCommand = new SqlCommand();
                    CariNotlarGetirCommand.Connection = CariNotlarGetirConnection;
                    CariNotlarGetirCommand.CommandType = CommandType.Text;
                    CariNotlarGetirCommand.CommandText = "SELECT * FROM CariNotlar WHERE CariID = @CariEskiID";
                    // Notes are read by the source CustomerId, the last CariID read above.
                    // They are saved under KarsiSonCariID, so the notes move from the source ID to
                    // the target ID.
                    CariNotlarGetirCommand.Parameters.AddWithValue("@CariEskiID", CustomerId);
                    CariNotlarGetirConnection.Open();
                    // Notes are read from the source on one connection and written through another
                    // connection to the target, one stored-procedure call per note.
                    SqlDataReader CariNotlarGetirCommanReader = CariNotlarGetirCommand.ExecuteReader();

                    SqlConnection KarsiCariConnectionNotlar = new SqlConnection(KarsiBaglanti);
                    SqlCommand KarsiCariCommandNotlar = new SqlCommand();
                    KarsiCariCommandNotlar.Connection = KarsiCariConnectionNotlar;


                    KarsiCariCommandNotlar.CommandType = CommandType.StoredProcedure;
                    KarsiCariCommandNotlar.CommandText = "p_CariNotlarKaydet";
                    KarsiCariConnectionNotlar.Open();

                    while (CariNotlarGetirCommanReader.Read())
                    {
                        KarsiCariCommandNotlar.Parameters.Clear();
                        // -1 is passed as @Id, as in the other save calls. The note text, date and
                        // creator are kept, and only its CariID is remapped to the target
                        // customer.
                        KarsiCariCommandNotlar.Parameters.AddWithValue("@Id", -1);
                        KarsiCariCommandNotlar.Parameters.AddWithValue("@Not", CariNotlarGetirCommanReader["Not"]);
                        KarsiCariCommandNotlar.Parameters.AddWithValue("@KayitTarihi", CariNotlarGetirCommanReader["KayitTarihi"]);
                        KarsiCariCommandNotlar.Parameters.AddWithValue("@KayitYapanKullanici", CariNotlarGetirCommanReader["KayitYapanKullanici"]);
                        KarsiCariCommandNotlar.Parameters.AddWithValue("@CariID", KarsiSonCariID);
                        KarsiCariCommandNotlar.ExecuteNonQuery();
                    }

                    // The note reader closes before its connection, and the target connection
                    // closes after both, once every note has been saved.
                    CariNotlarGetirCommanReader.Close();
                    CariNotlarGetirConnection.Close();
                    KarsiCariConnectionNotlar.Close();



                    //cari taksitlerji tablosunda aynı işlemleri yap
                    SqlConnection CariTaksitGetirConnection = new SqlConnection(BuBaglanti);
                    SqlCommand CariTaksitGetirCommand = new SqlCommand();
                    CariTaksitGetirCommand.Connection = CariTaksitGetirConnection;
                    CariTaksitGetirCommand.CommandType = CommandType.Text;
                    // The filter is on CariID alone, so every instalment header of the source
                    // customer is copied. Each copy is attached to the target invoice SonFaturaID,
                    // with FaturaNo as BelgeNo.
                    CariTaksitGetirCommand.CommandText = "SELECT * FROM CariTaksitler WHERE CariID = @CariEskiID";
                    CariTaksitGetirCommand.Parameters.AddWithValue("@CariEskiID", CustomerId);
                    CariTaksitGetirConnection.Open();
                    SqlDataReader CariTaksitGetirCommanReader = CariTaksitGetirCommand.ExecuteReader();

                    SqlConnection KarsiCariConnectionTaksit = new SqlConnection(KarsiBaglanti);
                    SqlCommand KarsiCariCommandTaksit = new SqlCommand();
                    KarsiCariCommandTaksit.Connection = KarsiCariConnectionTaksit;


                    KarsiCariCommandTaksit.CommandType = CommandType.StoredProcedure;
                    KarsiCariCommandTaksit.CommandText = "p_CariTaksitKaydet";
                    KarsiCariConnectionTaksit.Open();

                    while (CariTaksitGetirCommanReader.Read())
                    {
                        // The source header Id is kept before the insert, because the header's
                        // items are looked up on the source by this old Id. The new target Id is
                        // found separately after the insert.
                        string EskiCariTaksitID = CariTaksitGetirCommanReader["Id"].ToString();
                        KarsiCariCommandTaksit.Parameters.Clear();
                        // Only these six values are sent to p_CariTaksitKaydet. Customer, invoice
                        // and document number come from the target side, while start date, creator
                        // and Tip come from the source header.
                        KarsiCariCommandTaksit.Parameters.AddWithValue("@CariID", KarsiSonCariID);
                        KarsiCariCommandTaksit.Parameters.AddWithValue("@FaturaID", SonFaturaID);
                        KarsiCariCommandTaksit.Parameters.AddWithValue("@BelgeNo", FaturaNo);
                        KarsiCariCommandTaksit.Parameters.AddWithValue("@TaksitBaslamaTarihi", CariTaksitGetirCommanReader["TaksitBaslamaTarihi"]);
                        KarsiCariCommandTaksit.Parameters.AddWithValue("@KayitYapanKullanici", CariTaksitGetirCommanReader["KayitYapanKullanici"]);
                        KarsiCariCommandTaksit.Parameters.AddWithValue("@Tip", CariTaksitGetirCommanReader["Tip"]);
                        KarsiCariCommandTaksit.ExecuteNonQuery();


                        string KarsiSonCariTaksitID = "";
                        // This lookup runs inside the header loop, right after each insert, so
                        // each group of items goes to the header saved in the same pass. If one
                        // invoice's headers are saved as Id 90 and then Id 91, the first pass
                        // reads 90 and the second reads 91.
                        SqlConnection KarsiCariTaksitConnectionGetir = new SqlConnection(KarsiBaglanti);
                        SqlCommand KarsiCariTaksitCommandGetir = new SqlCommand();
                        KarsiCariTaksitCommandGetir.Connection = KarsiCariTaksitConnectionGetir;
                        // The newest instalment header of the copied invoice is the one just
                        // saved, and its items are attached to it.
                        KarsiCariTaksitCommandGetir.CommandText = "SELECT Id FROM CariTaksitler WHERE FaturaID = @FaturaID ORDER BY Id DESC";
                        KarsiCariTaksitCommandGetir.Parameters.AddWithValue("@FaturaID", SonFaturaID);
                        KarsiCariTaksitConnectionGetir.Open();
                        KarsiSonCariTaksitID = Convert.ToString(KarsiCariTaksitCommandGetir.ExecuteScalar());
                        KarsiCariTaksitConnectionGetir.Close();


                        // The items are read on a fresh source connection, because BuConnection
                        // and CariTaksitGetirConnection both still have readers open at this
                        // point.
                        SqlConnection CariTaksitlerKalemGetirConnection = new SqlConnection(BuBaglanti);
                        SqlCommand CariTaksitlerKalemGetirCommand = new SqlCommand();
                        CariTaksitlerKalemGetirCommand.Connection = CariTaksitlerKalemGetirConnection;
                        CariTaksitlerKalemGetirCommand.CommandType = CommandType.Text;
                        CariTaksitlerKalemGetirCommand.CommandText = "SELECT * FROM CariTaksitlerKalem WHERE Taksit_Id = @EskiCariTaksitID";
                        CariTaksitlerKalemGetirCommand.Parameters.AddWithValue("@EskiCariTaksitID", EskiCariTaksitID);
                        CariTaksitlerKalemGetirConnection.Open();
                        SqlDataReader CariTaksitlerKalemGetirCommanReader = CariTaksitlerKalemGetirCommand.ExecuteReader();

                        SqlConnection KarsiCariConnectionTaksitKalem = new SqlConnection(KarsiBaglanti);
                        SqlCommand KarsiCariCommandTaksitKalem = new SqlCommand();
                        KarsiCariCommandTaksitKalem.Connection = KarsiCariConnectionTaksitKalem;


                        KarsiCariCommandTaksitKalem.CommandType = CommandType.StoredProcedure;
                        KarsiCariCommandTaksitKalem.CommandText = "p_CariTaksitKalemKaydet";
                        KarsiCariConnectionTaksitKalem.Open();

                        while (CariTaksitlerKalemGetirCommanReader.Read())
                        {
                            KarsiCariCommandTaksitKalem.Parameters.Clear();
                            // Each item keeps its date, amount, creator and description, and only
                            // its Taksit_Id is switched to the new target header.
                            KarsiCariCommandTaksitKalem.Parameters.AddWithValue("@Tarih", CariTaksitlerKalemGetirCommanReader["Tarih"]);
                            KarsiCariCommandTaksitKalem.Parameters.AddWithValue("@Tutar", CariTaksitlerKalemGetirCommanReader["Tutar"]);
                            KarsiCariCommandTaksitKalem.Parameters.AddWithValue("@KayitYapanKullanici", CariTaksitlerKalemGetirCommanReader["KayitYapanKullanici"]);
                            KarsiCariCommandTaksitKalem.Parameters.AddWithValue("@Aciklama", CariTaksitlerKalemGetirCommanReader["Aciklama"]);
                            KarsiCariCommandTaksitKalem.Parameters.AddWithValue("@Taksit_Id", KarsiSonCariTaksitID);
                            KarsiCariCommandTaksitKalem.ExecuteNonQuery();
                        }

                        // The item reader and both of its connections are closed at the end of
                        // every header pass, so no item connection is carried into the next
                        // header.
                        CariTaksitlerKalemGetirCommanReader.Close();
                        CariTaksitlerKalemGetirConnection.Close();
                        KarsiCariConnectionTaksitKalem.Close();
                    }

                    // The header reader and its connections stay open until every header and its
                    // items have been copied.
                    CariTaksitGetirCommanReader.Close();
                    CariTaksitGetirConnection.Close();
                    KarsiCariConnectionTaksit.Close();



                    //cari işlemleri için cari hareketleri değeri karşı tarafa geçen son id değerini ekledik bir sonraki hareket için 
                    Karsicommand.Parameters.AddWithValue("@CariID", KarsiSonCariID);

                    // faturaTuru_oku is a form field. When it equals "MF", this branch still
                    // creates the customer and links the movement to it, but it leaves the target
                    // Fatura row's CariID unchanged. The else branch below updates the invoice
                    // without this check.
                    if (faturaTuru_oku != "MF")
                    {
                        SqlConnection KarsiCariFaturaUpdateConnection = new SqlConnection(KarsiBaglanti);
                        SqlCommand KarsiCariFaturaUpdateCommand = new SqlCommand();

                        KarsiCariFaturaUpdateCommand.Connection = KarsiCariFaturaUpdateConnection;
                        // This points the target invoice SonFaturaID at the newly created target
                        // customer, so the invoice and its movement share one CariID.
                        KarsiCariFaturaUpdateCommand.CommandText = "UPDATE Fatura SET CariID = @SonCariID  WHERE  FaturaID = @SonFaturaID";

                        KarsiCariFaturaUpdateCommand.Parameters.AddWithValue("@SonCariID", KarsiSonCariID);
                        KarsiCariFaturaUpdateCommand.Parameters.AddWithValue("@SonFaturaID", SonFaturaID);

                        KarsiCariFaturaUpdateConnection.Open();
                        KarsiCariFaturaUpdateCommand.ExecuteNonQuery();
                        KarsiCariFaturaUpdateConnection.Close();

                    }


                }
                else
                {
                    string KarsidakiCariID = "";

                    SqlConnection KarsiCariAraBaglantiCustomer = new SqlConnection(KarsiBaglanti);
                    SqlCommand KarsiCariAraCommandCustomer = new SqlCommand();
                    KarsiCariAraCommandCustomer.Connection = KarsiCariAraBaglantiCustomer;
                    // The existing target customer is found by its CariKod, and ExecuteScalar
                    // gives the CariID of the first row returned.
                    KarsiCariAraCommandCustomer.CommandText = "SELECT CariID FROM Cariler WHERE  CariKod = @CariKod";
                    KarsiCariAraCommandCustomer.Parameters.AddWithValue("@CariKod", CariKod);

                    KarsiCariAraBaglantiCustomer.Open();
                    KarsidakiCariID = Convert.ToString(KarsiCariAraCommandCustomer.ExecuteScalar());
                    KarsiCariAraBaglantiCustomer.Close();

                    // This is the second of the two places that add @CariID for this movement; the
                    // first is in the branch above.
                    Karsicommand.Parameters.AddWithValue("@CariID", KarsidakiCariID);

                    SqlConnection KarsiCariFaturaUpdateConnection = new SqlConnection(KarsiBaglanti);
                    SqlCommand KarsiCariFaturaUpdateCommand = new SqlCommand();

                    KarsiCariFaturaUpdateCommand.Connection = KarsiCariFaturaUpdateConnection;
                    // This update runs for every invoice type, "MF" included, because there is no
                    // faturaTuru_oku test in this branch.
                    KarsiCariFaturaUpdateCommand.CommandText = "UPDATE Fatura SET CariID = @KarsidakiCariID  WHERE  FaturaID = @SonFaturaID";

                    KarsiCariFaturaUpdateCommand.Parameters.AddWithValue("@KarsidakiCariID", KarsidakiCariID);
                    KarsiCariFaturaUpdateCommand.Parameters.AddWithValue("@SonFaturaID", SonFaturaID);

                    KarsiCariFaturaUpdateConnection.Open();
                    KarsiCariFaturaUpdateCommand.ExecuteNonQuery();
                    KarsiCariFaturaUpdateConnection.Close();



                }

                #endregion


                // The movement is saved only after the customer branch has added @CariID, so the
                // call carries the target customer mapped for this row. It still runs on
                // KarsiConnection, which stayed open through all the nested calls.
                Karsicommand.ExecuteNonQuery();
            }

            myReader.Close();
            KarsiConnection.Close();
            BuConnection.Close();
            #endregion

        }

        /// <summary>
        /// Copies the cash-box movements of the source payment row EskiKapaliFaturaID in the source
        /// box KasaID to the target. The target box is found by KasaKod. If it is missing, it is
        /// created from the source box first. Each movement is inserted with the target box ID,
        /// the invoice number as BelgeNo and SonKapaliFaturaID as UstID.
        /// </summary>
        private void KasaHareketleriAktar(string KasaKod, string KasaID, string FaturaNo, string SonKapaliFaturaID, string EskiKapaliFaturaID)
        {

            // p_KasaGetirKod is asked, with -1 as ID, whether the target holds a box with this
            // code, and its scalar is compared as text.
            SqlConnection KasaKontrolBaglanti = new SqlConnection(KarsiBaglanti);
            SqlCommand KasaKontrolKomut = new SqlCommand();
            KasaKontrolKomut.Connection = KasaKontrolBaglanti;
            KasaKontrolKomut.Parameters.Clear();
            KasaKontrolKomut.CommandType = CommandType.StoredProcedure;
            KasaKontrolKomut.CommandText = "p_KasaGetirKod";
            KasaKontrolKomut.Parameters.AddWithValue("@ID", -1);
            KasaKontrolKomut.Parameters.AddWithValue("@KasaKod", KasaKod);
            KasaKontrolBaglanti.Open();
            // Convert.ToString turns a null scalar into an empty string. As a result, only a
            // result of exactly 0 counts as a missing box, and a procedure that returns no row
            // sends control to the else branch, which looks the box up by code.
            string KasaIDTest = Convert.ToString(KasaKontrolKomut.ExecuteScalar());
            KasaKontrolBaglanti.Close();

            // KasaIDGetir holds the target box ID that every copied movement is written under. The
            // first branch sets it inside the source-box loop, and the second branch sets it from
            // a direct lookup.
            string KasaIDGetir = "";

            // Both branches end with the same movement copy; they differ only in how the target
            // box ID is obtained.
            if (KasaIDTest == "0")
            {
                SqlConnection BuConnection = new SqlConnection(BuBaglanti);
                SqlCommand BuCommand = new SqlCommand();
                BuCommand.Connection = BuConnection;
                BuCommand.Parameters.Clear();
                BuCommand.CommandType = CommandType.StoredProcedure;
                // p_KasaGetir reads the source box by its ID KasaID, so that the box can be
                // recreated on the target with the same field values.
                BuCommand.CommandText = "p_KasaGetir";
                BuCommand.Parameters.AddWithValue("@ID", KasaID);
                BuConnection.Open();
                SqlDataReader reader = BuCommand.ExecuteReader();

                SqlConnection KarsiConnection = new SqlConnection(KarsiBaglanti);
                SqlCommand Karsicommand = new SqlCommand();
                Karsicommand.Connection = KarsiConnection;
                Karsicommand.CommandType = CommandType.StoredProcedure;
                Karsicommand.CommandText = "p_KasaKaydet";

                KarsiConnection.Open();

                while (reader.Read())
                {
                    Karsicommand.Parameters.Clear();
                    // -1 is passed as @KasaID, like the other save calls. Every other column of
                    // the source box is copied as is, including KasaKod, which the lookup below
                    // depends on.
                    Karsicommand.Parameters.AddWithValue("@KasaID", -1);
                    Karsicommand.Parameters.AddWithValue("@SubeID", reader["SubeID"]);
                    Karsicommand.Parameters.AddWithValue("@Aktif", reader["Aktif"]);
                    Karsicommand.Parameters.AddWithValue("@KasaKod", reader["KasaKod"]);
                    Karsicommand.Parameters.AddWithValue("@KasaIsim", reader["KasaIsim"]);
                    Karsicommand.Parameters.AddWithValue("@BaslangicTarihi", reader["BaslangicTarihi"]);
                    Karsicommand.Parameters.AddWithValue("@DevirTutari", reader["DevirTutari"]);
                    Karsicommand.Parameters.AddWithValue("@DevirTutariDovizli", reader["DevirTutariDovizli"]);
                    Karsicommand.Parameters.AddWithValue("@Kur", reader["Kur"]);
                    Karsicommand.Parameters.AddWithValue("@Dovizli", reader["Dovizli"]);
                    Karsicommand.Parameters.AddWithValue("@DovizID", reader["DovizID"]);
                    Karsicommand.Parameters.AddWithValue("@KayitYapanKullanici", reader["KayitYapanKullanici"]);

                    Karsicommand.ExecuteNonQuery();


                    SqlConnection KasaConnection = new SqlConnection(KarsiBaglanti);
                    SqlCommand KasaCommand = new SqlCommand();
                    KasaCommand.Connection = KasaConnection;
                    KasaCommand.CommandType = CommandType.Text;
                    // The box just saved by p_KasaKaydet is found by its code. Movements below
                    // use this ID.
                    KasaCommand.CommandText = " SELECT KasaID FROM Kasalar WHERE KasaKod = @KasaKod ORDER BY KasaID DESC";
                    // The lookup uses the method's KasaKod argument, not the code just read from
                    // the source row. The caller must therefore pass the code of box KasaID, or
                    // the movements will be placed in a different box.
                    KasaCommand.Parameters.AddWithValue("@KasaKod", KasaKod);
                    KasaConnection.Open();
                    // With the descending order, ExecuteScalar returns the highest KasaID that
                    // holds the code. If rows 12 and 15 both match, the value returned is "15".
                    KasaIDGetir = Convert.ToString(KasaCommand.ExecuteScalar());
                    KasaConnection.Close();
                }
                // The source reader and both box connections close before the movement copy opens
                // its own pair of connections.
                reader.Close();
                BuConnection.Close();
                KarsiConnection.Close();
                #region KasaHareketleri
                SqlConnection BuConnection1 = new SqlConnection(BuBaglanti);
                SqlCommand Bucommand = new SqlCommand();
                Bucommand.Connection = BuConnection1;
                // Movements are selected by the source KasaID and payment row, while the insert
                // below writes them under the target's ID. The two IDs differ in general.
                Bucommand.CommandText = "Select * from KasaHareketleri where KasaID= @KasaID and UstID = @EskiUstID and Silindi = 0";
                Bucommand.Parameters.AddWithValue("@KasaID", KasaID);
                Bucommand.Parameters.AddWithValue("@EskiUstID", EskiKapaliFaturaID);

                BuConnection1.Open();

                SqlConnection KarsiConnection1 = new SqlConnection(KarsiBaglanti);
                SqlCommand Karsicommand1 = new SqlCommand();
                Karsicommand1.Connection = KarsiConnection1;
                Karsicommand1.CommandType = CommandType.Text;
                // This is a plain INSERT rather than a stored procedure, and every column in the
                // list gets a parameter below. KasaID, BelgeNo and UstID come from the method's
                // values, and the rest come from the source row.
                Karsicommand1.CommandText = "insert into KasaHareketleri(SubeID,KasaID,IslemTarihi,IslemTipi,Tip,HareketTipi,BelgeNo,Aciklama,Tutar,Dovizli,DovizTutar,DovizID,Kur,RaporKoduID,Plasiyer,KayitTarihi,KayitYapanKullanici,DuzenlemeTarihi,DuzenlemeYapanKullanici,Silindi,SilenKullanici,SilinenTarih,UstID,GuidID,RefNo,Devir)Values(@SubeID,@KasaID,@IslemTarihi,@IslemTipi,@Tip,@HareketTipi,@BelgeNo,@Aciklama,@Tutar,@Dovizli,@DovizTutar,@DovizID,@Kur,@RaporKoduID,@Plasiyer,@KayitTarihi,@KayitYapanKullanici,@DuzenlemeTarihi,@DuzenlemeYapanKullanici,@Silindi,@SilenKullanici,@SilinenTarih,@UstID,@GuidID,@RefNo,@Devir)";

                KarsiConnection1.Open();

                // The reader starts only after the target connection is open, and every insert
                // runs while the reader is still open on BuConnection1.
                SqlDataReader myReader = Bucommand.ExecuteReader();

                while (myReader.Read())
                {
                    // Clearing is required because the same insert command runs once per source
                    // row; otherwise each parameter name would be added a second time.
                    Karsicommand1.Parameters.Clear();
                    Karsicommand1.Parameters.AddWithValue("@SubeID", myReader["SubeID"]);
                    Karsicommand1.Parameters.AddWithValue("@KasaID", KasaIDGetir);
                    Karsicommand1.Parameters.AddWithValue("@IslemTarihi", myReader["IslemTarihi"]);
                    Karsicommand1.Parameters.AddWithValue("@Aciklama", myReader["Aciklama"]);
                    Karsicommand1.Parameters.AddWithValue("@BelgeNo", FaturaNo);
                    Karsicommand1.Parameters.AddWithValue("@KayitYapanKullanici", myReader["KayitYapanKullanici"]);
                    Karsicommand1.Parameters.AddWithValue("@KayitTarihi", myReader["KayitTarihi"]);
                    Karsicommand1.Parameters.AddWithValue("@RaporKoduID", myReader["RaporKoduID"]);
                    Karsicommand1.Parameters.AddWithValue("@Tutar", myReader["Tutar"]);
                    Karsicommand1.Parameters.AddWithValue("@Dovizli", myReader["Dovizli"]);
                    Karsicommand1.Parameters.AddWithValue("@DovizTutar", myReader["DovizTutar"]);
                    Karsicommand1.Parameters.AddWithValue("@DovizID", myReader["DovizID"]);
                    Karsicommand1.Parameters.AddWithValue("@HareketTipi", myReader["HareketTipi"]);
                    Karsicommand1.Parameters.AddWithValue("@Plasiyer", myReader["Plasiyer"]);
                    Karsicommand1.Parameters.AddWithValue("@IslemTipi", myReader["IslemTipi"]);
                    Karsicommand1.Parameters.AddWithValue("@UstID", SonKapaliFaturaID);
                    // GuidID is copied unchanged, so each target movement carries the same GuidID
                    // as the source movement it came from.
                    Karsicommand1.Parameters.AddWithValue("@GuidID", myReader["GuidID"]);
                    Karsicommand1.Parameters.AddWithValue("@Kur", myReader["Kur"]);
                    Karsicommand1.Parameters.AddWithValue("@Tip", myReader["Tip"]);

                    Karsicommand1.Parameters.AddWithValue("@RefNo", myReader["RefNo"]);
                    Karsicommand1.Parameters.AddWithValue("@Devir", myReader["Devir"]);
                    // The select admits only rows with Silindi = 0, so @Silindi carries that same
                    // value for every copied row, and the other deletion columns are whatever
                    // those undeleted rows hold.
                    Karsicommand1.Parameters.AddWithValue("@Silindi", myReader["Silindi"]);
                    Karsicommand1.Parameters.AddWithValue("@SilenKullanici", myReader["SilenKullanici"]);
                    Karsicommand1.Parameters.AddWithValue("@SilinenTarih", myReader["SilinenTarih"]);
                    Karsicommand1.Parameters.AddWithValue("@DuzenlemeTarihi", myReader["DuzenlemeTarihi"]);
                    Karsicommand1.Parameters.AddWithValue("@DuzenlemeYapanKullanici", myReader["DuzenlemeYapanKullanici"]);

                    Karsicommand1.ExecuteNonQuery();
                }

                // The reader is closed before the two connections, once every movement of the
                // payment row has been inserted.
                myReader.Close();

                KarsiConnection1.Close();
                BuConnection1.Close();
                #endregion
            }
            else
            {
                SqlConnection KasaConnection = new SqlConnection(KarsiBaglanti);
                SqlCommand KasaCommand = new SqlCommand();
                KasaCommand.Connection = KasaConnection;
                KasaCommand.CommandType = CommandType.Text;
                // The box already exists on the target, so only its KasaID is looked up by code.
                // With no ordering, the first row returned becomes KasaIDGetir.
                KasaCommand.CommandText = " SELECT KasaID FROM Kasalar  WHERE KasaKod= @KasaKod";
                KasaCommand.Parameters.AddWithValue("@KasaKod", KasaKod);
                KasaConnection.Open();
                KasaIDGetir = Convert.ToString(KasaCommand.ExecuteScalar());
                KasaConnection.Close();


                #region KasaHareketleri
                SqlConnection BuConnection1 = new SqlConnection(BuBaglanti);
                SqlCommand Bucommand = new SqlCommand();
                Bucommand.Connection = BuConnection1;
                // From here on the copy matches the one in the first branch: same source filter,
                // same insert statement and same parameter mapping. A change to one copy has to be
                // made to the other as well.
                Bucommand.CommandText = "Select * from KasaHareketleri where KasaID= @KasaID and UstID = @EskiUstID and Silindi = 0";
                Bucommand.Parameters.AddWithValue("@KasaID", KasaID);
                Bucommand.Parameters.AddWithValue("@EskiUstID", EskiKapaliFaturaID);

                BuConnection1.Open();

                SqlConnection KarsiConnection1 = new SqlConnection(KarsiBaglanti);
                SqlCommand Karsicommand1 = new SqlCommand();
                Karsicommand1.Connection = KarsiConnection1;
                Karsicommand1.CommandType = CommandType.Text;
                Karsicommand1.CommandText = "insert into KasaHareketleri(SubeID,KasaID,IslemTarihi,IslemTipi,Tip,HareketTipi,BelgeNo,Aciklama,Tutar,Dovizli,DovizTutar,DovizID,Kur,RaporKoduID,Plasiyer,KayitTarihi,KayitYapanKullanici,DuzenlemeTarihi,DuzenlemeYapanKullanici,Silindi,SilenKullanici,SilinenTarih,UstID,GuidID,RefNo,Devir)Values(@SubeID,@KasaID,@IslemTarihi,@IslemTipi,@Tip,@HareketTipi,@BelgeNo,@Aciklama,@Tutar,@Dovizli,@DovizTutar,@DovizID,@Kur,@RaporKoduID,@Plasiyer,@KayitTarihi,@KayitYapanKullanici,@DuzenlemeTarihi,@DuzenlemeYapanKullanici,@Silindi,@SilenKullanici,@SilinenTarih,@UstID,@GuidID,@RefNo,@Devir)";

                KarsiConnection1.Open();

                SqlDataReader myReader = Bucommand.ExecuteReader();

                while (myReader.Read())
                {
                    Karsicommand1.Parameters.Clear();
                    Karsicommand1.Parameters.AddWithValue("@SubeID", myReader["SubeID"]);
                    Karsicommand1.Parameters.AddWithValue("@KasaID", KasaIDGetir);
                    Karsicommand1.Parameters.AddWithValue("@IslemTarihi", myReader["IslemTarihi"]);
                    Karsicommand1.Parameters.AddWithValue("@Aciklama", myReader["Aciklama"]);
                    Karsicommand1.Parameters.AddWithValue("@BelgeNo", FaturaNo);
                    Karsicommand1.Parameters.AddWithValue("@KayitYapanKullanici", myReader["KayitYapanKullanici"]);
                    Karsicommand1.Parameters.AddWithValue("@KayitTarihi", myReader["KayitTarihi"]);
                    Karsicommand1.Parameters.AddWithValue("@RaporKoduID", myReader["RaporKoduID"]);
                    Karsicommand1.Parameters.AddWithValue("@Tutar", myReader["Tutar"]);
                    Karsicommand1.Parameters.AddWithValue("@Dovizli", myReader["Dovizli"]);
                    Karsicommand1.Parameters.AddWithValue("@DovizTutar", myReader["DovizTutar"]);
                    Karsicommand1.Parameters.AddWithValue("@DovizID", myReader["DovizID"]);
                    Karsicommand1.Parameters.AddWithValue("@HareketTipi", myReader["HareketTipi"]);
                    Karsicommand1.Parameters.AddWithValue("@Plasiyer", myReader["Plasiyer"]);
                    Karsicommand1.Parameters.AddWithValue("@IslemTipi", myReader["IslemTipi"]);
                    Karsicommand1.Parameters.AddWithValue("@UstID", SonKapaliFaturaID);
                    Karsicommand1.Parameters.AddWithValue("@GuidID", myReader["GuidID"]);
                    Karsicommand1.Parameters.AddWithValue("@Kur", myReader["Kur"]);
                    Karsicommand1.Parameters.AddWithValue("@Tip", myReader["Tip"]);

                    Karsicommand1.Parameters.AddWithValue("@RefNo", myReader["RefNo"]);
                    Karsicommand1.Parameters.AddWithValue("@Devir", myReader["Devir"]);
                    Karsicommand1.Parameters.AddWithValue("@Silindi", myReader["Silindi"]);
                    Karsicommand1.Parameters.AddWithValue("@SilenKullanici", myReader["SilenKullanici"]);
                    Karsicommand1.Parameters.AddWithValue("@SilinenTarih", myReader["SilinenTarih"]);
                    Karsicommand1.Parameters.AddWithValue("@DuzenlemeTarihi", myReader["DuzenlemeTarihi"]);
                    Karsicommand1.Parameters.AddWithValue("@DuzenlemeYapanKullanici", myReader["DuzenlemeYapanKullanici"]);

                    Karsicommand1.ExecuteNonQuery();
                }

                myReader.Close();

                KarsiConnection1.Close();
                BuConnection1.Close();
                #endregion

            }


        }
    }
}
