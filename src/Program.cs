/*
 * Starts the application. It builds the company and user details from app settings and points the
 * configured connection string at a database named after the company. It then opens one connection
 * with a single command on it, loads the user's rights, and runs the main menu with all of these.
 */
using System;
using System.Configuration;
using System.Data.SqlClient;
using System.Windows.Forms;
using IDUtils;
using IDUtils.Genel;

namespace DrameRex
{
    static class Program
    {
        /// <summary>
        /// Opens the one connection and command that every form shares, reads the company and the
        /// user's rights, and shows the main window.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            var ayar = ConfigurationManager.AppSettings;
            // Convert.ToInt32 yields 0 for a missing key and throws for text that is not a number.
            SirketBilgileri sirket = new SirketBilgileri
            {
                SirketKodu = ayar["SirketKodu"],
                SirketIsmi = ayar["SirketIsmi"],
                SubeID = Convert.ToInt32(ayar["SubeID"]),
                KullaniciID = Convert.ToInt32(ayar["KullaniciID"]),
                KullaniciAdi = ayar["KullaniciAdi"]
            };
            SqlConnectionStringBuilder baglantiCumlesi = new SqlConnectionStringBuilder(ConfigurationManager.ConnectionStrings["DrameRex"].ConnectionString);
            // The catalog is always replaced by SirketIsmi, whatever the configured string names,
            // so each company's data lives in its own database.
            baglantiCumlesi.InitialCatalog = sirket.SirketIsmi;

            IDDAL.FlapModel.BaglantiCumlesi = baglantiCumlesi.ConnectionString;
            SqlConnection baglanti = new SqlConnection(baglantiCumlesi.ConnectionString);
            // Opened once and not closed here, because every form runs its queries on it through
            // the shared command.
            baglanti.Open();
            SqlCommand sorgu = new SqlCommand { Connection = baglanti };
            Yetki yetki = new Yetki(sorgu, sirket.KullaniciID);

            Application.Run(new FrmAnaMenu(sorgu, baglanti, sirket, yetki));
        }
    }
}
