-- The split function and the two list views (the invoice list reads them through EF).

-- Splits a comma list ('12,15') into one row per item; used as IN (SELECT * FROM ...).
CREATE FUNCTION dbo.fnInOperationStringString(@list nvarchar(max))
RETURNS TABLE
AS
RETURN (SELECT value FROM STRING_SPLIT(@list, ','))
GO

-- One row per live document. The Donusturulmus lists name the documents this one was turned into
-- (documents with live lines whose BaglantiID points at this document's lines), matched by position.
CREATE VIEW dbo.vw_Fatura
AS
SELECT
    F.FaturaID,
    ISNULL(F.CariID, 0) AS CariID,
    ISNULL(F.SubeID, 0) AS SubeID,
    ISNULL(F.PlasiyerID, 0) AS PlasiyerID,
    F.DovizVarsayilanID,
    ISNULL(F.TeslimCariID, 0) AS TeslimCariID,
    ISNULL(F.VadeGunu, 0) AS VadeGunu,
    F.FaturaNo,
    F.FaturaTuru,
    F.FaturaTipi,
    CASE F.FaturaTuru
        WHEN 'SF' THEN N'Satış Faturası'
        WHEN 'AF' THEN N'Alış Faturası'
        WHEN 'MF' THEN N'Masraf Fişi'
        WHEN 'SI' THEN N'Satış İrsaliyesi'
        WHEN 'AI' THEN N'Alış İrsaliyesi'
        WHEN 'MO' THEN N'Alınan Sipariş'
        WHEN 'SO' THEN N'Verilen Sipariş'
        WHEN 'TL' THEN N'Talep'
        WHEN 'TK' THEN N'Teklif'
        WHEN 'AC' THEN N'Ambar Çıkış'
        WHEN 'AG' THEN N'Ambar Giriş'
        WHEN 'DT' THEN N'Depo Transferi'
        ELSE F.FaturaTipi END AS FaturaTipiGercek,
    F.AK,
    CASE WHEN DN.KaynakID IS NULL THEN 'Beklemede'
         WHEN DN.Faturali = 1 THEN N'Faturalandı'
         ELSE N'Dönüştürüldü' END AS BelgeDurumu,
    CASE WHEN F.FaturaTuru NOT IN ('MO', 'SO') THEN NULL
         WHEN ISNULL(SD.TeslimMiktari, 0) <= 0 THEN 'Beklemede'
         WHEN SD.TeslimMiktari < SD.SiparisMiktari THEN N'Kısmen Teslim Edildi'
         ELSE N'Teslim Edildi' END AS SiparisDurumu,
    F.FaturaSaati,
    DV.DovizKod,
    C.CariKod,
    F.CariIsim,
    F.CariAdres,
    C.Bolge AS CariBolge,
    F.CariIl,
    F.CariIlce,
    F.CariUlke,
    F.CariTelefon,
    F.CariCepTelefonu,
    F.CariVergiDairesi,
    F.CariVergiNumarasi,
    TC.CariKod AS TeslimCariKod,
    F.TeslimCariIsim,
    F.TeslimCariAdres,
    F.TeslimCariIl,
    F.TeslimCariIlce,
    F.TeslimCariUlke,
    F.TeslimCariTelefon,
    F.TeslimCariCepTelefonu,
    G1.GrupKod,
    G1.GrupIsim,
    G2.GrupKod AS GrupKod2,
    G2.GrupIsim AS GrupIsim2,
    P.PlasiyerKod,
    P.PlasiyerIsim,
    F.Aciklama1,
    F.Aciklama2,
    F.Aciklama3,
    F.Aciklama4,
    F.Aciklama5,
    F.Aciklama6,
    F.KayitYapanKullanici,
    F.DuzenlemeYapanKullanici,
    F.GibBelgeNo,
    F.GibBelgeTipi,
    F.GibBelgeTuru,
    F.ETTN,
    DN.DonusturulmusBelgeTipi,
    DN.DonusturulmusBelgeNo,
    DN.DonusturulmusBelgeID,
    DN.DonusturulmusBelgeTuru,
    F.FaturaTarihi,
    F.VadeTarihi,
    F.KayitTarihi,
    F.DuzenlemeTarihi,
    ISNULL(F.FaturasiIptal, 0) AS FaturasiIptal,
    ISNULL(F.FaturasiKesilmis, 0) AS FaturasiKesilmis,
    ISNULL(F.Muhasebelestirilmis, 0) AS Muhasebelestirilmis,
    ISNULL(F.CariHareketineIslensin, 0) AS CariHareketineIslensin,
    ISNULL(F.StokHareketineIslensin, 0) AS StokHareketineIslensin,
    ISNULL(F.CariDovizHareketineIsle, 0) AS CariDovizHareketineIsle,
    ISNULL(F.EBelge, 0) AS EBelge,
    ISNULL(F.GibBelge, 0) AS GibBelge,
    ISNULL(F.AltIskonto, 0) AS AltIskonto,
    ISNULL(F.AraToplam, 0) AS AraToplam,
    CASE WHEN ISNULL(F.Dovizli, 0) = 1 AND ISNULL(F.DovizVarsayilanKur, 0) <> 0
         THEN CAST(ROUND(ISNULL(F.GenelToplam, 0) / F.DovizVarsayilanKur, 4) AS decimal(18,4))
         ELSE CAST(0 AS decimal(18,4)) END AS DovizTutar,
    ISNULL(F.EkKesintiler, 0) AS EkKesintiler,
    ISNULL(F.GenelToplam, 0) AS GenelToplam,
    ISNULL(F.HesaplananKdv, 0) AS HesaplananKdv,
    ISNULL(F.IskontoTutari, 0) AS IskontoTutari,
    ISNULL(F.OdenecekKdv, 0) AS OdenecekKdv,
    ISNULL(F.OtvTutari, 0) AS OtvTutari,
    ISNULL(F.SatirIskontosu, 0) AS SatirIskontosu,
    ISNULL(F.TevkifatTutari, 0) AS TevkifatTutari,
    ISNULL(F.Toplam, 0) AS Toplam,
    ISNULL(F.ToplamIskonto, 0) AS ToplamIskonto,
    CAST(ISNULL(K.Kdv1, 0) AS decimal(18,4)) AS Kdv1,
    CAST(ISNULL(K.Kdv8, 0) AS decimal(18,4)) AS Kdv8,
    CAST(ISNULL(K.Kdv10, 0) AS decimal(18,4)) AS Kdv10,
    CAST(ISNULL(K.Kdv18, 0) AS decimal(18,4)) AS Kdv18,
    CAST(ISNULL(K.Kdv20, 0) AS decimal(18,4)) AS Kdv20,
    ISNULL(F.IskontoOrani, 0) AS IskontoOrani
FROM dbo.Fatura F
LEFT JOIN dbo.Cariler C ON C.CariID = F.CariID
LEFT JOIN dbo.Cariler TC ON TC.CariID = F.TeslimCariID
LEFT JOIN dbo.GrupKodlari G1 ON G1.GrupKodID = F.GrupKodu1ID
LEFT JOIN dbo.GrupKodlari G2 ON G2.GrupKodID = F.GrupKodu2ID
LEFT JOIN dbo.Dovizler DV ON DV.DovizID = F.DovizVarsayilanID
LEFT JOIN dbo.Plasiyerler P ON P.PlasiyerID = F.PlasiyerID
LEFT JOIN (
    SELECT UstID,
        SUM(CASE WHEN Kdv = 1 THEN ISNULL(KdvTutari, 0) ELSE 0 END) AS Kdv1,
        SUM(CASE WHEN Kdv = 8 THEN ISNULL(KdvTutari, 0) ELSE 0 END) AS Kdv8,
        SUM(CASE WHEN Kdv = 10 THEN ISNULL(KdvTutari, 0) ELSE 0 END) AS Kdv10,
        SUM(CASE WHEN Kdv = 18 THEN ISNULL(KdvTutari, 0) ELSE 0 END) AS Kdv18,
        SUM(CASE WHEN Kdv = 20 THEN ISNULL(KdvTutari, 0) ELSE 0 END) AS Kdv20
    FROM dbo.FaturaKdv
    GROUP BY UstID
) K ON K.UstID = F.FaturaID
LEFT JOIN (
    SELECT L.KaynakID,
        STRING_AGG(CAST(L.HedefTipi AS nvarchar(max)), ',') AS DonusturulmusBelgeTipi,
        STRING_AGG(CAST(L.HedefNo AS nvarchar(max)), ',') AS DonusturulmusBelgeNo,
        STRING_AGG(CAST(L.HedefID AS nvarchar(max)), ',') AS DonusturulmusBelgeID,
        MAX(L.HedefTuru) AS DonusturulmusBelgeTuru,
        MAX(CASE WHEN L.HedefTuru IN ('SF', 'AF') THEN 1 ELSE 0 END) AS Faturali
    FROM (
        SELECT KS.UstID AS KaynakID, T.FaturaID AS HedefID, T.FaturaNo AS HedefNo,
            ISNULL(T.FaturaTipi, '') AS HedefTipi, ISNULL(T.FaturaTuru, '') AS HedefTuru
        FROM dbo.StokHareketleri KS
        INNER JOIN dbo.StokHareketleri HS ON HS.BaglantiID = KS.StokHareketleriID AND HS.Silindi = 0
        INNER JOIN dbo.Fatura T ON T.FaturaID = HS.UstID AND T.Silindi = 0
        WHERE KS.Silindi = 0
        GROUP BY KS.UstID, T.FaturaID, T.FaturaNo, T.FaturaTipi, T.FaturaTuru
    ) L
    GROUP BY L.KaynakID
) DN ON DN.KaynakID = F.FaturaID
LEFT JOIN (
    SELECT S.UstID, SUM(S.SiparisMiktari) AS SiparisMiktari, SUM(S.TeslimMiktari) AS TeslimMiktari
    FROM (
        SELECT KS.UstID, KS.StokHareketleriID, ISNULL(KS.TemelMiktar, 0) AS SiparisMiktari,
            ISNULL(SUM(HS.TemelMiktar), 0) AS TeslimMiktari
        FROM dbo.StokHareketleri KS
        LEFT JOIN (
            SELECT H.BaglantiID, H.TemelMiktar
            FROM dbo.StokHareketleri H
            INNER JOIN dbo.Fatura T ON T.FaturaID = H.UstID
            WHERE H.Silindi = 0 AND T.Silindi = 0
        ) HS ON HS.BaglantiID = KS.StokHareketleriID
        WHERE KS.Silindi = 0 AND KS.Tip IN ('MO', 'SO')
        GROUP BY KS.UstID, KS.StokHareketleriID, KS.TemelMiktar
    ) S
    GROUP BY S.UstID
) SD ON SD.UstID = F.FaturaID
WHERE F.Silindi = 0
GO

-- The waybills for bulk invoicing. BelgeDurumu is 'Beklemede' while no live invoice line is
-- linked to one of the waybill's live lines by BaglantiID and the waybill is not marked invoiced
-- (FaturasiKesilmis: merged lines keep the link of the first waybill only).
CREATE VIEW dbo.vw_Irsaliye
AS
SELECT
    F.FaturaID,
    ISNULL(F.CariID, 0) AS CariID,
    ISNULL(F.SubeID, 0) AS SubeID,
    ISNULL(F.PlasiyerID, 0) AS PlasiyerID,
    F.DovizVarsayilanID,
    ISNULL(F.VadeGunu, 0) AS VadeGunu,
    F.FaturaNo,
    F.FaturaTuru,
    F.FaturaTipi,
    CASE F.FaturaTuru
        WHEN 'SI' THEN N'Satış İrsaliyesi'
        WHEN 'AI' THEN N'Alış İrsaliyesi'
        ELSE F.FaturaTipi END AS FaturaTipiGercek,
    F.AK,
    CASE WHEN FT.KaynakID IS NULL AND ISNULL(F.FaturasiKesilmis, 0) = 0 THEN 'Beklemede' ELSE N'Faturalandı' END AS BelgeDurumu,
    F.FaturaSaati,
    DV.DovizKod,
    C.CariKod,
    F.CariIsim,
    F.CariAdres,
    C.Bolge AS CariBolge,
    F.CariIl,
    F.CariIlce,
    F.CariUlke,
    F.CariTelefon,
    F.CariCepTelefonu,
    F.CariVergiDairesi,
    F.CariVergiNumarasi,
    TC.CariKod AS TeslimCariKod,
    F.TeslimCariIsim,
    F.TeslimCariAdres,
    F.TeslimCariIl,
    F.TeslimCariIlce,
    F.TeslimCariUlke,
    F.TeslimCariTelefon,
    F.TeslimCariCepTelefonu,
    G1.GrupKod,
    G1.GrupIsim,
    G2.GrupKod AS GrupKod2,
    G2.GrupIsim AS GrupIsim2,
    P.PlasiyerKod,
    P.PlasiyerIsim,
    F.Aciklama1,
    F.Aciklama2,
    F.Aciklama3,
    F.Aciklama4,
    F.Aciklama5,
    F.Aciklama6,
    F.KayitYapanKullanici,
    F.DuzenlemeYapanKullanici,
    F.FaturaTarihi,
    F.VadeTarihi,
    F.KayitTarihi,
    F.DuzenlemeTarihi,
    ISNULL(F.FaturasiIptal, 0) AS FaturasiIptal,
    ISNULL(F.FaturasiKesilmis, 0) AS FaturasiKesilmis,
    ISNULL(F.Muhasebelestirilmis, 0) AS Muhasebelestirilmis,
    ISNULL(F.CariHareketineIslensin, 0) AS CariHareketineIslensin,
    ISNULL(F.StokHareketineIslensin, 0) AS StokHareketineIslensin,
    ISNULL(F.CariDovizHareketineIsle, 0) AS CariDovizHareketineIsle,
    ISNULL(F.EBelge, 0) AS EBelge,
    ISNULL(F.Dovizli, 0) AS Dovizli,
    ISNULL(F.DovizVarsayilanKur, 0) AS DovizVarsayilanKur,
    ISNULL(F.AltIskonto, 0) AS AltIskonto,
    ISNULL(F.AraToplam, 0) AS AraToplam,
    CASE WHEN ISNULL(F.Dovizli, 0) = 1 AND ISNULL(F.DovizVarsayilanKur, 0) <> 0
         THEN CAST(ROUND(ISNULL(F.GenelToplam, 0) / F.DovizVarsayilanKur, 4) AS decimal(18,4))
         ELSE CAST(0 AS decimal(18,4)) END AS DovizTutar,
    ISNULL(F.EkKesintiler, 0) AS EkKesintiler,
    ISNULL(F.GenelToplam, 0) AS GenelToplam,
    ISNULL(F.HesaplananKdv, 0) AS HesaplananKdv,
    ISNULL(F.IskontoTutari, 0) AS IskontoTutari,
    ISNULL(F.OdenecekKdv, 0) AS OdenecekKdv,
    ISNULL(F.OtvTutari, 0) AS OtvTutari,
    ISNULL(F.SatirIskontosu, 0) AS SatirIskontosu,
    ISNULL(F.TevkifatTutari, 0) AS TevkifatTutari,
    ISNULL(F.Toplam, 0) AS Toplam,
    ISNULL(F.ToplamIskonto, 0) AS ToplamIskonto,
    ISNULL(F.IskontoOrani, 0) AS IskontoOrani
FROM dbo.Fatura F
LEFT JOIN dbo.Cariler C ON C.CariID = F.CariID
LEFT JOIN dbo.Cariler TC ON TC.CariID = F.TeslimCariID
LEFT JOIN dbo.GrupKodlari G1 ON G1.GrupKodID = F.GrupKodu1ID
LEFT JOIN dbo.GrupKodlari G2 ON G2.GrupKodID = F.GrupKodu2ID
LEFT JOIN dbo.Dovizler DV ON DV.DovizID = F.DovizVarsayilanID
LEFT JOIN dbo.Plasiyerler P ON P.PlasiyerID = F.PlasiyerID
LEFT JOIN (
    SELECT KS.UstID AS KaynakID
    FROM dbo.StokHareketleri KS
    INNER JOIN dbo.StokHareketleri HS ON HS.BaglantiID = KS.StokHareketleriID AND HS.Silindi = 0
    INNER JOIN dbo.Fatura T ON T.FaturaID = HS.UstID AND T.Silindi = 0
    WHERE KS.Silindi = 0 AND T.FaturaTuru IN ('SF', 'AF')
    GROUP BY KS.UstID
) FT ON FT.KaynakID = F.FaturaID
WHERE F.Silindi = 0 AND F.FaturaTuru IN ('SI', 'AI')
GO
