namespace MineTra.Genel.Modeller
{
    /// <summary>
    /// Decimal places the stock statistics use: Ondalik for quantities and amounts, OndalikFiyat for
    /// prices (digit counts as text, e.g. "2" gives the format "N2").
    /// </summary>
    public class GenelParametre
    {
        public string Ondalik { get; set; }
        public string OndalikFiyat { get; set; }
    }
}
