-- Reports and labels of the invoice form's dialogs.

-- Profit per line of the documents of type @Tip (SF, SI, MO, TK) numbered @BelgeNo (all when
-- empty) dated between @Tarih1 and @Tarih2. The unit cost comes from the posted purchase lines
-- (AF/AI, GC 'G'; a waybill line turned into an invoice line counts once) by @Tur:
--   AAO        weighted average of the purchases in the month of the sale (all purchases up to
--              the sale when that month has none)
--   ALIS_FIAT1 purchase price 1 of the card (StokFiyatlar Tip 'A', Sira 1)
--   SON_ALIS   the last purchase up to the sale
--   ILK_ALIS   the first purchase
--   FIFO       the purchase layers this sale consumes, first in first out, after the outgoing
--              SF/SI lines before it
-- Amounts are net of discounts and VAT (IndirimliTutar, else Tutar); quantities in the base unit.
CREATE PROCEDURE dbo.pr_FaturaKarlilikRaporu
    @Tur nvarchar(20) = 'AAO',
    @BelgeNo nvarchar(50) = NULL,
    @Tarih1 datetime = NULL,
    @Tarih2 datetime = NULL,
    @Tip nvarchar(2) = 'SF'
AS
BEGIN
    SET NOCOUNT ON;
    WITH Alis AS (
        SELECT SH.StokHareketleriID AS ID, SH.StokID, ISNULL(SH.IslemTarihi, F.FaturaTarihi) AS Tarih,
            SH.TemelMiktar AS Miktar, COALESCE(SH.IndirimliTutar, SH.Tutar, 0) AS Tutar
        FROM dbo.StokHareketleri SH
        INNER JOIN dbo.Fatura F ON F.FaturaID = SH.UstID
        WHERE SH.Silindi = 0 AND F.Silindi = 0 AND SH.GC = 'G' AND SH.Tip IN ('AF', 'AI')
            AND ISNULL(SH.Islenmis, 1) = 1 AND SH.TemelMiktar > 0
            AND NOT EXISTS (SELECT 1 FROM dbo.StokHareketleri X
                            WHERE X.BaglantiID = SH.StokHareketleriID AND X.Silindi = 0 AND X.Tip IN ('AF', 'AI'))
    ),
    Cikis AS (
        SELECT SH.StokHareketleriID AS ID, SH.StokID, ISNULL(SH.IslemTarihi, F.FaturaTarihi) AS Tarih,
            SH.TemelMiktar AS Miktar
        FROM dbo.StokHareketleri SH
        INNER JOIN dbo.Fatura F ON F.FaturaID = SH.UstID
        WHERE SH.Silindi = 0 AND F.Silindi = 0 AND SH.GC = 'C' AND SH.Tip IN ('SF', 'SI') AND SH.TemelMiktar > 0
            AND NOT EXISTS (SELECT 1 FROM dbo.StokHareketleri X
                            WHERE X.BaglantiID = SH.StokHareketleriID AND X.Silindi = 0 AND X.Tip IN ('SF', 'SI'))
    ),
    Satis AS (
        SELECT SH.StokHareketleriID AS ID, SH.StokID, F.CariID, S.StokKod, SH.StokIsim, F.CariIsim,
            F.FaturaNo AS BelgeNo, ISNULL(SH.IslemTarihi, F.FaturaTarihi) AS Tarih,
            ISNULL(SH.TemelMiktar, 0) AS SatisMiktari, COALESCE(SH.IndirimliTutar, SH.Tutar, 0) AS SatisTutari,
            ISNULL(SH.Fiyat, 0) AS Fiyat,
            (SELECT ISNULL(SUM(C.Miktar), 0) FROM Cikis C
             WHERE C.StokID = SH.StokID
                AND (C.Tarih < ISNULL(SH.IslemTarihi, F.FaturaTarihi)
                     OR (C.Tarih = ISNULL(SH.IslemTarihi, F.FaturaTarihi) AND C.ID < SH.StokHareketleriID))) AS OncekiCikis
        FROM dbo.StokHareketleri SH
        INNER JOIN dbo.Fatura F ON F.FaturaID = SH.UstID
        LEFT JOIN dbo.Stoklar S ON S.StokID = SH.StokID
        WHERE SH.Silindi = 0 AND F.Silindi = 0 AND F.FaturaTuru = @Tip AND ISNULL(SH.Tip, '') <> 'SR'
            AND (ISNULL(@BelgeNo, '') = '' OR F.FaturaNo = @BelgeNo)
            AND (@Tarih1 IS NULL OR F.FaturaTarihi >= @Tarih1)
            AND (@Tarih2 IS NULL OR F.FaturaTarihi <= @Tarih2)
    ),
    Katman AS (
        SELECT A.StokID, A.Tutar / A.Miktar AS BirimMaliyet, A.Miktar,
            (SELECT ISNULL(SUM(A2.Miktar), 0) FROM Alis A2
             WHERE A2.StokID = A.StokID AND (A2.Tarih < A.Tarih OR (A2.Tarih = A.Tarih AND A2.ID < A.ID))) AS Bas
        FROM Alis A
    ),
    Fifo AS (
        SELECT T.ID, SUM(T.Miktar * T.BirimMaliyet) / SUM(T.Miktar) AS BirimMaliyet
        FROM (
            SELECT S.ID, K.BirimMaliyet,
                CASE WHEN K.Bas + K.Miktar < S.OncekiCikis + S.SatisMiktari THEN K.Bas + K.Miktar
                     ELSE S.OncekiCikis + S.SatisMiktari END
                - CASE WHEN K.Bas > S.OncekiCikis THEN K.Bas ELSE S.OncekiCikis END AS Miktar
            FROM Satis S
            INNER JOIN Katman K ON K.StokID = S.StokID AND S.SatisMiktari > 0
                AND K.Bas + K.Miktar > S.OncekiCikis AND K.Bas < S.OncekiCikis + S.SatisMiktari
        ) T
        GROUP BY T.ID
    ),
    Maliyet AS (
        SELECT S.ID, S.StokID, S.CariID, S.StokKod, S.StokIsim, S.CariIsim, S.BelgeNo, S.SatisMiktari,
            S.SatisTutari, S.Fiyat,
            CASE ISNULL(@Tur, 'AAO')
                WHEN 'ALIS_FIAT1' THEN (SELECT TOP 1 SF.Fiyat FROM dbo.StokFiyatlar SF
                                        WHERE SF.StokID = S.StokID AND SF.Tip = 'A' AND SF.Sira = 1)
                WHEN 'SON_ALIS' THEN (SELECT TOP 1 A.Tutar / A.Miktar FROM Alis A
                                      WHERE A.StokID = S.StokID AND A.Tarih <= S.Tarih ORDER BY A.Tarih DESC, A.ID DESC)
                WHEN 'ILK_ALIS' THEN (SELECT TOP 1 A.Tutar / A.Miktar FROM Alis A
                                      WHERE A.StokID = S.StokID ORDER BY A.Tarih, A.ID)
                WHEN 'FIFO' THEN FI.BirimMaliyet
                ELSE COALESCE(
                    (SELECT SUM(A.Tutar) / SUM(A.Miktar) FROM Alis A
                     WHERE A.StokID = S.StokID AND YEAR(A.Tarih) = YEAR(S.Tarih) AND MONTH(A.Tarih) = MONTH(S.Tarih)),
                    (SELECT SUM(A.Tutar) / SUM(A.Miktar) FROM Alis A
                     WHERE A.StokID = S.StokID AND A.Tarih <= S.Tarih))
            END AS AlisFiyati
        FROM Satis S
        LEFT JOIN Fifo FI ON FI.ID = S.ID
    )
    SELECT StokID, CariID, StokKod, StokIsim, CariIsim, BelgeNo,
        CAST(SatisMiktari AS decimal(18,4)) AS SatisMiktari,
        CAST(CASE WHEN SatisMiktari = 0 THEN Fiyat ELSE SatisTutari / SatisMiktari END AS decimal(18,4)) AS SatisFiyati,
        CAST(SatisTutari AS decimal(18,4)) AS SatisTutari,
        CAST(ISNULL(AlisFiyati, 0) AS decimal(18,4)) AS AlisFiyati,
        CAST(ROUND(ISNULL(AlisFiyati, 0) * SatisMiktari, 2) AS decimal(18,4)) AS AlisTutari,
        CAST(SatisTutari - ROUND(ISNULL(AlisFiyati, 0) * SatisMiktari, 2) AS decimal(18,4)) AS Kar
    FROM Maliyet
    ORDER BY BelgeNo, ID
END
GO

-- The order lines of type @Tur ('MO' received, 'SO' placed) of a stock card (all cards when
-- @StokID is not given). Delivered = the live lines linked to the order line by BaglantiID.
-- @SadeceBekleyenler 1: only lines with a quantity still to deliver.
CREATE PROCEDURE dbo.p_BekleyenSiparisler
    @Tur nvarchar(2) = NULL,
    @StokID int = NULL,
    @SadeceBekleyenler int = 1
AS
BEGIN
    SET NOCOUNT ON
    SELECT B.Tur, B.SiparisNo, B.SiparisTarihi, B.CariIsim, B.StokIsim, B.SiparisMiktari, B.TeslimMiktari,
        B.SiparisMiktari - B.TeslimMiktari AS KalanMiktar
    FROM (
        SELECT F.FaturaTuru AS Tur, F.FaturaNo AS SiparisNo, F.FaturaTarihi AS SiparisTarihi, F.CariIsim, SH.StokIsim,
            ISNULL(SH.TemelMiktar, 0) AS SiparisMiktari, ISNULL(SUM(T.TemelMiktar), 0) AS TeslimMiktari
        FROM dbo.StokHareketleri SH
        INNER JOIN dbo.Fatura F ON F.FaturaID = SH.UstID
        LEFT JOIN (
            SELECT H.BaglantiID, H.TemelMiktar
            FROM dbo.StokHareketleri H
            INNER JOIN dbo.Fatura HF ON HF.FaturaID = H.UstID
            WHERE H.Silindi = 0 AND HF.Silindi = 0
        ) T ON T.BaglantiID = SH.StokHareketleriID
        WHERE SH.Silindi = 0 AND F.Silindi = 0 AND F.FaturaTuru = @Tur
            AND (@StokID IS NULL OR SH.StokID = @StokID)
        GROUP BY SH.StokHareketleriID, F.FaturaTuru, F.FaturaNo, F.FaturaTarihi, F.CariIsim, SH.StokIsim, SH.TemelMiktar
    ) B
    WHERE ISNULL(@SadeceBekleyenler, 0) = 0 OR B.SiparisMiktari - B.TeslimMiktari > 0
    ORDER BY B.SiparisTarihi, B.SiparisNo
END
GO

-- Adds one row to a label batch (@GuidID). Without @StokID the card is the one of line @HareketID.
CREATE PROCEDURE dbo.p_StokBarkodKaydet
    @StokID int = NULL,
    @SatirAciklama nvarchar(500) = NULL,
    @Genelaciklama nvarchar(500) = NULL,
    @GuidID nvarchar(36) = NULL,
    @UstID int = NULL,
    @HareketID int = NULL
AS
BEGIN
    SET NOCOUNT ON
    IF @StokID IS NULL
        SELECT @StokID = StokID FROM dbo.StokHareketleri WHERE StokHareketleriID = @HareketID
    INSERT INTO dbo.StokBarkodYazdir (GuidID, StokID, SatirAciklama, Genelaciklama, UstID, HareketID)
    VALUES (@GuidID, @StokID, @SatirAciklama, @Genelaciklama, @UstID, @HareketID)
END
GO
