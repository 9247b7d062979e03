namespace DrameRex
{
    /// <summary>
    /// Whether a StokFiyat is in local currency or in the foreign currency that ParaBirimi names.
    /// </summary>
    public enum StokFiyatParaBirimi
    {
        Yerel,
        Doviz
    }
}
