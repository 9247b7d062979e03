-- Report designs: one row per design code the program prints with. Sorgu fills the design's table
-- page and takes @Kisit: a list of quoted FaturaIDs ('5','9','-1'), one FaturaID, or a label batch
-- GUID. Kolonlar (comma separated) picks and orders the printed columns; empty prints them all.
-- The print settings dialog (FrmYazdir) changes Baslik and Kolonlar.

-- The lines of the documents @Kisit names: the bulk invoice print and the expense slip.
DECLARE @BelgeSatirlari nvarchar(max) = N'SELECT F.FaturaNo, F.FaturaTarihi, F.CariIsim, S.StokKod, SH.StokIsim, SH.Miktar, SH.Birim, SH.Fiyat, SH.Kdv, SH.Tutar, SH.KdvTutari
FROM Fatura F
JOIN StokHareketleri SH ON SH.UstID = F.FaturaID AND SH.Silindi = 0
LEFT JOIN Stoklar S ON S.StokID = SH.StokID
WHERE F.FaturaID IN (SELECT CAST(value AS int) FROM dbo.fnInOperationStringString(REPLACE(@Kisit, '''''''', '''')))
ORDER BY F.FaturaID, SH.Sira, SH.StokHareketleriID'

-- The documents @Kisit names, one row each: the invoice list's prints.
DECLARE @BelgeListesi nvarchar(max) = N'SELECT F.FaturaNo, F.FaturaTarihi, F.FaturaTuru, C.CariKod, F.CariIsim, F.AraToplam, F.HesaplananKdv, F.GenelToplam
FROM Fatura F
LEFT JOIN Cariler C ON C.CariID = F.CariID
WHERE F.FaturaID IN (SELECT CAST(value AS int) FROM dbo.fnInOperationStringString(REPLACE(@Kisit, '''''''', '''')))
ORDER BY F.FaturaTarihi, F.FaturaNo'

INSERT INTO dbo.RaporDizaynlari (DizaynKodu, Baslik, Sorgu, Kolonlar) VALUES ('TopluFaturaYazdir', N'Faturalar', @BelgeSatirlari, N'')
INSERT INTO dbo.RaporDizaynlari (DizaynKodu, Baslik, Sorgu, Kolonlar) VALUES ('MasrafFisi', N'Masraf Fişi', @BelgeSatirlari, N'FaturaNo,FaturaTarihi,CariIsim,StokKod,StokIsim,Miktar,Fiyat,Kdv,Tutar,KdvTutari')

-- Stock labels of a batch (StokBarkodYazdir rows of one GUID), one row per label in batch order;
-- the skip rows (StokID -1) come out empty.
INSERT INTO dbo.RaporDizaynlari (DizaynKodu, Baslik, Sorgu, Kolonlar) VALUES ('StokEtiket', N'Stok Etiketleri', N'SELECT S.StokKod, S.StokIsim, S.Barkod,
    (SELECT TOP 1 CAST(ISNULL(SF.Fiyat,0) AS DECIMAL(18,3)) FROM StokFiyatlar SF WHERE SF.Tip = ''S'' AND SF.Sira = 1 AND SF.StokID = B.StokID) AS Fiyat,
    B.SatirAciklama AS Aciklama, B.Genelaciklama AS GenelAciklama
FROM StokBarkodYazdir B
LEFT JOIN Stoklar S ON S.StokID = B.StokID
WHERE B.GuidID = @Kisit
ORDER BY B.ID', N'')

-- The invoice list: its design code is "DrameRexListesi" followed by the list mode's name.
INSERT INTO dbo.RaporDizaynlari (DizaynKodu, Baslik, Sorgu, Kolonlar) VALUES ('DrameRexListesisatis', N'Satış Faturaları', @BelgeListesi, N'')
INSERT INTO dbo.RaporDizaynlari (DizaynKodu, Baslik, Sorgu, Kolonlar) VALUES ('DrameRexListesialis', N'Alış Faturaları', @BelgeListesi, N'')
INSERT INTO dbo.RaporDizaynlari (DizaynKodu, Baslik, Sorgu, Kolonlar) VALUES ('DrameRexListesisatisirsaliyesi', N'Satış İrsaliyeleri', @BelgeListesi, N'')
INSERT INTO dbo.RaporDizaynlari (DizaynKodu, Baslik, Sorgu, Kolonlar) VALUES ('DrameRexListesialisirsaliyesi', N'Alış İrsaliyeleri', @BelgeListesi, N'')
INSERT INTO dbo.RaporDizaynlari (DizaynKodu, Baslik, Sorgu, Kolonlar) VALUES ('DrameRexListesialinansiparis', N'Alınan Siparişler', @BelgeListesi, N'')
INSERT INTO dbo.RaporDizaynlari (DizaynKodu, Baslik, Sorgu, Kolonlar) VALUES ('DrameRexListesiverilensiparis', N'Verilen Siparişler', @BelgeListesi, N'')
INSERT INTO dbo.RaporDizaynlari (DizaynKodu, Baslik, Sorgu, Kolonlar) VALUES ('DrameRexListesitalep', N'Talepler', @BelgeListesi, N'')
INSERT INTO dbo.RaporDizaynlari (DizaynKodu, Baslik, Sorgu, Kolonlar) VALUES ('DrameRexListesiteklif', N'Teklifler', @BelgeListesi, N'')
INSERT INTO dbo.RaporDizaynlari (DizaynKodu, Baslik, Sorgu, Kolonlar) VALUES ('DrameRexListesiambarcikis', N'Ambar Çıkış Fişleri', @BelgeListesi, N'')
INSERT INTO dbo.RaporDizaynlari (DizaynKodu, Baslik, Sorgu, Kolonlar) VALUES ('DrameRexListesiambargiris', N'Ambar Giriş Fişleri', @BelgeListesi, N'')
INSERT INTO dbo.RaporDizaynlari (DizaynKodu, Baslik, Sorgu, Kolonlar) VALUES ('DrameRexListesiFAT', N'Faturalar', @BelgeListesi, N'')
INSERT INTO dbo.RaporDizaynlari (DizaynKodu, Baslik, Sorgu, Kolonlar) VALUES ('DrameRexListesiIRS', N'İrsaliyeler', @BelgeListesi, N'')
INSERT INTO dbo.RaporDizaynlari (DizaynKodu, Baslik, Sorgu, Kolonlar) VALUES ('DrameRexListesiSIPS', N'Siparişler', @BelgeListesi, N'')
INSERT INTO dbo.RaporDizaynlari (DizaynKodu, Baslik, Sorgu, Kolonlar) VALUES ('DrameRexListesiTLT', N'Talep ve Teklifler', @BelgeListesi, N'')
INSERT INTO dbo.RaporDizaynlari (DizaynKodu, Baslik, Sorgu, Kolonlar) VALUES ('DrameRexListesiAMBGC', N'Ambar Giriş Çıkış Fişleri', @BelgeListesi, N'')
INSERT INTO dbo.RaporDizaynlari (DizaynKodu, Baslik, Sorgu, Kolonlar) VALUES ('DrameRexListesiMF', N'Masraf Fişleri', @BelgeListesi, N'')
INSERT INTO dbo.RaporDizaynlari (DizaynKodu, Baslik, Sorgu, Kolonlar) VALUES ('DrameRexListesiDepoAC', N'Depo Transferleri', @BelgeListesi, N'')
GO
