namespace IDUtils.Genel
{
    /// <summary>
    /// The session: the company (its database is SirketIsmi), the branch and the logged-in user.
    /// </summary>
    public class SirketBilgileri
    {
        public string SirketKodu { get; set; }
        public string SirketIsmi { get; set; }
        public int SubeID { get; set; }
        public int KullaniciID { get; set; }
        public string KullaniciAdi { get; set; }
    }

    /// <summary>
    /// Decimal places of quantities and amounts, grand totals and prices, as the parameter rows give them.
    /// </summary>
    public class GenelParametre
    {
        public string Ondalik { get; set; }
        public string GenelToplamOndalik { get; set; }
        public string OndalikFiyat { get; set; }
    }

    /// <summary>
    /// The families of group codes; the member name is stored as GrupKodlari.Tur.
    /// </summary>
    public enum GrupKoduTur
    {
        Masraf
    }

    /// <summary>
    /// Operations whose per-user state is kept for a form.
    /// </summary>
    public enum MenuIslem
    {
        FormAcmaKaliciligi
    }
}
