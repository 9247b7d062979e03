/*
 * Holds one invoice-list row as settable properties that FlapModel.Oku fills by reflection,
 * matching each result column to the property of the same name regardless of case. A NULL column,
 * or a property with no column, keeps its default, so nullable properties stay null while the
 * plain bool, decimal and int ones fall back to false or 0. Column values pass through
 * Convert.ChangeType to the property's underlying type, so the view's column types need only be
 * convertible, not identical.
 */
using System;

namespace IDDAL.FuncClass
{
    /// <summary>
    /// One row of the invoice list: a document with its customer, totals and conversion links, as
    /// vw_Fatura and vw_Irsaliye give it. Each property becomes a grid column of the same name.
    /// </summary>
    public class Fatura
    {
        public string FaturaNo { get; set; }
        public DateTime? FaturaTarihi { get; set; }
        public string FaturaSaati { get; set; }
        public string FaturaTuru { get; set; }
        public string FaturaTipi { get; set; }
        public string FaturaTipiGercek { get; set; }
        public string CariKod { get; set; }
        public string CariIsim { get; set; }
        /// <summary>
        /// For a nullable property the reader converts to the underlying decimal first; an int
        /// column holding 150 arrives here as 150m, and a NULL total stays null rather than 0.
        /// </summary>
        public decimal? Toplam { get; set; }
        public decimal? SatirIskontosu { get; set; }
        public decimal? AltIskonto { get; set; }
        public decimal? ToplamIskonto { get; set; }
        public decimal? AraToplam { get; set; }
        public decimal? HesaplananKdv { get; set; }
        public decimal? TevkifatTutari { get; set; }
        public decimal? OdenecekKdv { get; set; }
        public decimal? OtvTutari { get; set; }
        public decimal? EkKesintiler { get; set; }
        public decimal? GenelToplam { get; set; }
        public decimal? IskontoOrani { get; set; }
        public decimal? IskontoTutari { get; set; }
        public string DovizKod { get; set; }
        public decimal? DovizTutar { get; set; }
        public int? DovizVarsayilanID { get; set; }
        /// <summary>
        /// Plain bool: a NULL or absent column leaves it false, so it cannot tell missing from
        /// false the way the nullable flags below can.
        /// </summary>
        public bool Dovizli { get; set; }
        /// <summary>
        /// Plain decimal, so a NULL rate reads as 0.
        /// </summary>
        public decimal DovizVarsayilanKur { get; set; }
        public string AK { get; set; }
        public string BelgeDurumu { get; set; }
        public string SiparisDurumu { get; set; }
        public int? VadeGunu { get; set; }
        public DateTime? VadeTarihi { get; set; }
        public string GrupKod { get; set; }
        public string GrupIsim { get; set; }
        public string GrupKod2 { get; set; }
        public string GrupIsim2 { get; set; }
        public int? PlasiyerID { get; set; }
        public string PlasiyerKod { get; set; }
        public string PlasiyerIsim { get; set; }
        public string CariAdres { get; set; }
        public string CariBolge { get; set; }
        public string CariIlce { get; set; }
        public string CariIl { get; set; }
        public string CariUlke { get; set; }
        public string CariTelefon { get; set; }
        public string CariCepTelefonu { get; set; }
        public string CariVergiDairesi { get; set; }
        public string CariVergiNumarasi { get; set; }
        public int? TeslimCariID { get; set; }
        public string TeslimCariKod { get; set; }
        public string TeslimCariIsim { get; set; }
        public string TeslimCariAdres { get; set; }
        public string TeslimCariIlce { get; set; }
        public string TeslimCariIl { get; set; }
        public string TeslimCariUlke { get; set; }
        public string TeslimCariTelefon { get; set; }
        public string TeslimCariCepTelefonu { get; set; }
        public string Aciklama1 { get; set; }
        public string Aciklama2 { get; set; }
        public string Aciklama3 { get; set; }
        public string Aciklama4 { get; set; }
        public string Aciklama5 { get; set; }
        public string Aciklama6 { get; set; }
        /// <summary>
        /// Nullable flag: null marks a NULL column, kept apart from an explicit false.
        /// </summary>
        public bool? FaturasiIptal { get; set; }
        public bool? FaturasiKesilmis { get; set; }
        public bool? Muhasebelestirilmis { get; set; }
        /// <summary>
        /// This and the next two flags are plain bools and read NULL as false.
        /// </summary>
        public bool CariHareketineIslensin { get; set; }
        public bool StokHareketineIslensin { get; set; }
        public bool CariDovizHareketineIsle { get; set; }
        public bool? EBelge { get; set; }
        public bool? GibBelge { get; set; }
        public string GibBelgeNo { get; set; }
        public string GibBelgeTipi { get; set; }
        public string GibBelgeTuru { get; set; }
        public string ETTN { get; set; }
        public decimal? Kdv1 { get; set; }
        public decimal? Kdv8 { get; set; }
        public decimal? Kdv10 { get; set; }
        public decimal? Kdv18 { get; set; }
        public decimal? Kdv20 { get; set; }
        public string DonusturulmusBelgeTipi { get; set; }
        public string DonusturulmusBelgeNo { get; set; }
        /// <summary>
        /// Text, unlike the int IDs, so a numeric column converts to its string form.
        /// </summary>
        public string DonusturulmusBelgeID { get; set; }
        public string DonusturulmusBelgeTuru { get; set; }
        public DateTime? KayitTarihi { get; set; }
        public string KayitYapanKullanici { get; set; }
        public DateTime? DuzenlemeTarihi { get; set; }
        public string DuzenlemeYapanKullanici { get; set; }
        public int? SubeID { get; set; }
        /// <summary>
        /// Plain int: a NULL or missing column leaves it 0.
        /// </summary>
        public int CariID { get; set; }
        /// <summary>
        /// Also 0 when its column is NULL or absent, so 0 cannot be told apart from a missing ID.
        /// </summary>
        public int FaturaID { get; set; }
    }
}
