namespace IDUtils.Fatura
{
    /// <summary>
    /// The kind of document or operation a screen works on. The lower-case members are the list modes
    /// of one document type, the upper-case short ones the list modes of a family of types; member names
    /// are also used as text (layout keys), so they stay as written.
    /// </summary>
    public enum FatIslem
    {
        satis, alis, satisirsaliyesi, alisirsaliyesi, alinansiparis, verilensiparis, talep, teklif,
        ambarcikis, ambargiris, FAT, IRS, SIPS, TLT, AMBGC, MF, DepoAC,
        StokFisi_P, TasimaIrsaliyesi, StokCikisi, StokTransferi, SiparisFisi, SatisSiparisFisi,
        SatinAlmaSiparisFisi, SatinAlmaIrsaliyesi, SatinalmaIrsaliyesi,
        SatisFaturasi, AlisFaturasi, SatisIrsaliyesi, AlisIrsaliyesi, AlinanSiparis, VerilenSiparis,
        Talep, Teklif, AmbarCikis, AmbarGiris, DepoTransferi,
        SatisAlmaIade, SatisIade, SatisAlmaIadeIptal, Mahsup, SevkIrsaliyesi, SatisDestekCek,
        SatisDestekHakEdis, SatisSiparis, DisFDonusum, Promosyon, Irsaliyelestirme, EBelgeFiyatlandirma,
        BasitOdemePlanı
    }

    /// <summary>
    /// What a save call of a document screen is asked to do.
    /// </summary>
    public enum KayitIslemi
    {
        Yeni, YeniFatura, Guncelle, Sil, Yazdir, StokHareketleri, KasaHareketleri
    }
}
