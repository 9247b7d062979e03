-- Document header, lines and numbering (FaturaTuru SF, AF, MF, SI, AI, MO, SO, TL, TK, AC, AG, DT).
-- Every parameter has a default: callers send NULL (DEFAULT) for the values they do not have.

-- Saves a document header: @FaturaID -1 (or none) inserts, any other value updates that row.
-- Returns the FaturaID. @TeslimCariKod finds the delivery account when @TeslimCariID is not given.
CREATE PROCEDURE dbo.p_fat_FaturaKaydet
    @FaturaID int = -1,
    @SubeID int = NULL,
    @FaturaTuru nvarchar(2) = NULL,
    @FaturaTipi nvarchar(2) = NULL,
    @FaturaNo nvarchar(50) = NULL,
    @FaturaTarihi datetime = NULL,
    @FaturaSaati nvarchar(50) = NULL,
    @VadeGunu int = NULL,
    @VadeTarihi datetime = NULL,
    @AK nvarchar(1) = NULL,
    @GrupKodu1ID int = NULL,
    @GrupKodu2ID int = NULL,
    @Muhasebelestirilmis bit = NULL,
    @FaturasiKesilmis bit = NULL,
    @FaturasiIptal bit = NULL,
    @CariHareketineIslensin bit = NULL,
    @StokHareketineIslensin bit = NULL,
    @CariDovizHareketineIsle bit = NULL,
    @IskontoTutari decimal(18,4) = NULL,
    @IskontoOrani decimal(18,2) = NULL,
    @Dovizli bit = NULL,
    @DovizVarsayilanID int = NULL,
    @DovizVarsayilanKur decimal(18,6) = NULL,
    @Toplam decimal(18,4) = NULL,
    @AraToplam decimal(18,4) = NULL,
    @SatirIskontosu decimal(18,4) = NULL,
    @HesaplananKdv decimal(18,4) = NULL,
    @AltIskonto decimal(18,4) = NULL,
    @TevkifatTutari decimal(18,4) = NULL,
    @ToplamIskonto decimal(18,4) = NULL,
    @OdenecekKdv decimal(18,4) = NULL,
    @GenelToplam decimal(18,4) = NULL,
    @EkKesintiler decimal(18,4) = NULL,
    @OtvTutari decimal(18,4) = NULL,
    @Yuvarlama decimal(18,4) = NULL,
    @PlasiyerID int = NULL,
    @CariID int = NULL,
    @CariIsim nvarchar(200) = NULL,
    @CariAdres nvarchar(500) = NULL,
    @CariVergiDairesi nvarchar(100) = NULL,
    @CariVergiNumarasi nvarchar(50) = NULL,
    @CariTelefon nvarchar(50) = NULL,
    @CariCepTelefonu nvarchar(50) = NULL,
    @CariIlce nvarchar(100) = NULL,
    @CariIl nvarchar(100) = NULL,
    @CariUlke nvarchar(100) = NULL,
    @UlkeKod nvarchar(10) = NULL,
    @TeslimCariID int = NULL,
    @TeslimCariKod nvarchar(50) = NULL,
    @TeslimCariIsim nvarchar(200) = NULL,
    @TeslimCariAdres nvarchar(500) = NULL,
    @TeslimCariIlce nvarchar(100) = NULL,
    @TeslimCariIl nvarchar(100) = NULL,
    @TeslimCariUlke nvarchar(100) = NULL,
    @TeslimCariTelefon nvarchar(50) = NULL,
    @TeslimCariCepTelefonu nvarchar(50) = NULL,
    @Aciklama1 nvarchar(500) = NULL,
    @Aciklama2 nvarchar(500) = NULL,
    @Aciklama3 nvarchar(500) = NULL,
    @Aciklama4 nvarchar(500) = NULL,
    @Aciklama5 nvarchar(500) = NULL,
    @Aciklama6 nvarchar(500) = NULL,
    @KayitYapanKullanici nvarchar(50) = NULL,
    @EBelge bit = NULL,
    @Gecici bit = NULL,
    @GeciciID int = NULL,
    @GelenIrsaliye bit = NULL,
    @G_BirimFiyat bit = NULL,
    @G_FiyatAktar bit = NULL,
    @G_FiyatOran decimal(18,2) = NULL,
    @G_FiyatOranArttir bit = NULL,
    @G_IskontoOrani1 decimal(18,2) = NULL,
    @G_IskontoOrani2 decimal(18,2) = NULL,
    @G_IskontoOrani3 decimal(18,2) = NULL,
    @G_IskontoOrani4 decimal(18,2) = NULL,
    @G_IskontoOrani5 decimal(18,2) = NULL,
    @G_IskontoOrani6 decimal(18,2) = NULL,
    @G_IskontoTutari1 decimal(18,4) = NULL,
    @G_IskontoTutari2 decimal(18,4) = NULL,
    @G_IskontoTutari3 decimal(18,4) = NULL,
    @G_IskontoTutari4 decimal(18,4) = NULL,
    @G_IskontoTutari5 decimal(18,4) = NULL,
    @G_IskontoTutari6 decimal(18,4) = NULL,
    @G_OzelIskonto decimal(18,2) = NULL,
    @G_OzelIskontoTutar decimal(18,4) = NULL,
    @dtKalemler nvarchar(max) = NULL,
    @dtFaturaKapali nvarchar(max) = NULL
AS
BEGIN
    SET NOCOUNT ON
    IF @TeslimCariID IS NULL AND ISNULL(@TeslimCariKod, '') <> ''
        SELECT @TeslimCariID = CariID FROM dbo.Cariler WHERE CariKod = @TeslimCariKod
    IF ISNULL(@FaturaID, -1) <= 0
    BEGIN
        INSERT INTO dbo.Fatura (
            FaturaNo, FaturaSaati, AK, GrupKodu1ID, GrupKodu2ID, GeciciID, SubeID, FaturaTuru, FaturaTipi, FaturaTarihi,
            VadeGunu, VadeTarihi, Muhasebelestirilmis, FaturasiKesilmis, FaturasiIptal, CariHareketineIslensin,
            StokHareketineIslensin, CariDovizHareketineIsle, IskontoTutari, IskontoOrani, Dovizli,
            DovizVarsayilanID, DovizVarsayilanKur, Toplam, AraToplam, SatirIskontosu, HesaplananKdv,
            AltIskonto, TevkifatTutari, ToplamIskonto, OdenecekKdv, GenelToplam, EkKesintiler, OtvTutari,
            Yuvarlama, PlasiyerID, CariID, CariIsim, CariAdres, CariVergiDairesi, CariVergiNumarasi,
            CariTelefon, CariCepTelefonu, CariIlce, CariIl, CariUlke, UlkeKod, TeslimCariID, TeslimCariIsim,
            TeslimCariAdres, TeslimCariIlce, TeslimCariIl, TeslimCariUlke, TeslimCariTelefon,
            TeslimCariCepTelefonu, Aciklama1, Aciklama2, Aciklama3, Aciklama4, Aciklama5, Aciklama6, EBelge,
            Gecici, GelenIrsaliye, G_BirimFiyat, G_FiyatAktar, G_FiyatOran, G_FiyatOranArttir, G_IskontoOrani1,
            G_IskontoOrani2, G_IskontoOrani3, G_IskontoOrani4, G_IskontoOrani5, G_IskontoOrani6,
            G_IskontoTutari1, G_IskontoTutari2, G_IskontoTutari3, G_IskontoTutari4, G_IskontoTutari5,
            G_IskontoTutari6, G_OzelIskonto, G_OzelIskontoTutar, KayitTarihi, KayitYapanKullanici, Silindi)
        VALUES (
            ISNULL(@FaturaNo, ''), LEFT(@FaturaSaati, 8), ISNULL(@AK, 'A'), NULLIF(NULLIF(@GrupKodu1ID, -1), 0),
            NULLIF(NULLIF(@GrupKodu2ID, -1), 0), NULLIF(@GeciciID, -1), @SubeID, @FaturaTuru, @FaturaTipi,
            @FaturaTarihi, @VadeGunu, @VadeTarihi, @Muhasebelestirilmis, @FaturasiKesilmis, @FaturasiIptal,
            @CariHareketineIslensin, @StokHareketineIslensin, @CariDovizHareketineIsle, @IskontoTutari,
            @IskontoOrani, @Dovizli, @DovizVarsayilanID, @DovizVarsayilanKur, @Toplam, @AraToplam,
            @SatirIskontosu, @HesaplananKdv, @AltIskonto, @TevkifatTutari, @ToplamIskonto, @OdenecekKdv,
            @GenelToplam, @EkKesintiler, @OtvTutari, @Yuvarlama, @PlasiyerID, @CariID, @CariIsim, @CariAdres,
            @CariVergiDairesi, @CariVergiNumarasi, @CariTelefon, @CariCepTelefonu, @CariIlce, @CariIl,
            @CariUlke, @UlkeKod, @TeslimCariID, @TeslimCariIsim, @TeslimCariAdres, @TeslimCariIlce,
            @TeslimCariIl, @TeslimCariUlke, @TeslimCariTelefon, @TeslimCariCepTelefonu, @Aciklama1, @Aciklama2,
            @Aciklama3, @Aciklama4, @Aciklama5, @Aciklama6, @EBelge, @Gecici, @GelenIrsaliye, @G_BirimFiyat,
            @G_FiyatAktar, @G_FiyatOran, @G_FiyatOranArttir, @G_IskontoOrani1, @G_IskontoOrani2,
            @G_IskontoOrani3, @G_IskontoOrani4, @G_IskontoOrani5, @G_IskontoOrani6, @G_IskontoTutari1,
            @G_IskontoTutari2, @G_IskontoTutari3, @G_IskontoTutari4, @G_IskontoTutari5, @G_IskontoTutari6,
            @G_OzelIskonto, @G_OzelIskontoTutar, GETDATE(), @KayitYapanKullanici, 0)
        SET @FaturaID = SCOPE_IDENTITY()
    END
    ELSE
    BEGIN
        UPDATE dbo.Fatura SET
            FaturaNo = ISNULL(@FaturaNo, ''), FaturaSaati = LEFT(@FaturaSaati, 8), AK = ISNULL(@AK, 'A'),
            GrupKodu1ID = NULLIF(NULLIF(@GrupKodu1ID, -1), 0), GrupKodu2ID = NULLIF(NULLIF(@GrupKodu2ID, -1),
            0), GeciciID = NULLIF(@GeciciID, -1), SubeID = @SubeID, FaturaTuru = @FaturaTuru,
            FaturaTipi = @FaturaTipi, FaturaTarihi = @FaturaTarihi, VadeGunu = @VadeGunu,
            VadeTarihi = @VadeTarihi, Muhasebelestirilmis = @Muhasebelestirilmis,
            FaturasiKesilmis = @FaturasiKesilmis, FaturasiIptal = @FaturasiIptal,
            CariHareketineIslensin = @CariHareketineIslensin, StokHareketineIslensin = @StokHareketineIslensin,
            CariDovizHareketineIsle = @CariDovizHareketineIsle, IskontoTutari = @IskontoTutari,
            IskontoOrani = @IskontoOrani, Dovizli = @Dovizli, DovizVarsayilanID = @DovizVarsayilanID,
            DovizVarsayilanKur = @DovizVarsayilanKur, Toplam = @Toplam, AraToplam = @AraToplam,
            SatirIskontosu = @SatirIskontosu, HesaplananKdv = @HesaplananKdv, AltIskonto = @AltIskonto,
            TevkifatTutari = @TevkifatTutari, ToplamIskonto = @ToplamIskonto, OdenecekKdv = @OdenecekKdv,
            GenelToplam = @GenelToplam, EkKesintiler = @EkKesintiler, OtvTutari = @OtvTutari,
            Yuvarlama = @Yuvarlama, PlasiyerID = @PlasiyerID, CariID = @CariID, CariIsim = @CariIsim,
            CariAdres = @CariAdres, CariVergiDairesi = @CariVergiDairesi,
            CariVergiNumarasi = @CariVergiNumarasi, CariTelefon = @CariTelefon,
            CariCepTelefonu = @CariCepTelefonu, CariIlce = @CariIlce, CariIl = @CariIl, CariUlke = @CariUlke,
            UlkeKod = @UlkeKod, TeslimCariID = @TeslimCariID, TeslimCariIsim = @TeslimCariIsim,
            TeslimCariAdres = @TeslimCariAdres, TeslimCariIlce = @TeslimCariIlce, TeslimCariIl = @TeslimCariIl,
            TeslimCariUlke = @TeslimCariUlke, TeslimCariTelefon = @TeslimCariTelefon,
            TeslimCariCepTelefonu = @TeslimCariCepTelefonu, Aciklama1 = @Aciklama1, Aciklama2 = @Aciklama2,
            Aciklama3 = @Aciklama3, Aciklama4 = @Aciklama4, Aciklama5 = @Aciklama5, Aciklama6 = @Aciklama6,
            EBelge = @EBelge, Gecici = @Gecici, GelenIrsaliye = @GelenIrsaliye, G_BirimFiyat = @G_BirimFiyat,
            G_FiyatAktar = @G_FiyatAktar, G_FiyatOran = @G_FiyatOran, G_FiyatOranArttir = @G_FiyatOranArttir,
            G_IskontoOrani1 = @G_IskontoOrani1, G_IskontoOrani2 = @G_IskontoOrani2,
            G_IskontoOrani3 = @G_IskontoOrani3, G_IskontoOrani4 = @G_IskontoOrani4,
            G_IskontoOrani5 = @G_IskontoOrani5, G_IskontoOrani6 = @G_IskontoOrani6,
            G_IskontoTutari1 = @G_IskontoTutari1, G_IskontoTutari2 = @G_IskontoTutari2,
            G_IskontoTutari3 = @G_IskontoTutari3, G_IskontoTutari4 = @G_IskontoTutari4,
            G_IskontoTutari5 = @G_IskontoTutari5, G_IskontoTutari6 = @G_IskontoTutari6,
            G_OzelIskonto = @G_OzelIskonto, G_OzelIskontoTutar = @G_OzelIskontoTutar,
            DuzenlemeTarihi = GETDATE(), DuzenlemeYapanKullanici = @KayitYapanKullanici
        WHERE FaturaID = @FaturaID
    END
    SELECT @FaturaID AS FaturaID
END
GO

-- Saves a document line: @StokHareketleriID -1 inserts, any other value updates that row.
-- @StokID carries the stock CODE (Stoklar.StokKod); the line stores the card's StokID.
-- Returns the StokHareketleriID.
CREATE PROCEDURE dbo.p_fat_StokHareketiKaydet
    @StokHareketleriID int = -1,
    @UstID int = NULL,
    @Sira int = NULL,
    @SubeID int = NULL,
    @Tip nvarchar(2) = NULL,
    @GC nvarchar(1) = NULL,
    @StokID nvarchar(50) = NULL,
    @StokIsim nvarchar(200) = NULL,
    @Barkod nvarchar(50) = NULL,
    @DepoID int = NULL,
    @Plasiyer int = NULL,
    @GrupKodu1ID int = NULL,
    @IslemTarihi datetime = NULL,
    @BelgeNo nvarchar(50) = NULL,
    @BelgeTipi nvarchar(50) = NULL,
    @Miktar decimal(18,4) = NULL,
    @Birim nvarchar(20) = NULL,
    @TemelMiktar decimal(18,4) = NULL,
    @TemelBirim nvarchar(20) = NULL,
    @Fiyat decimal(18,4) = NULL,
    @Tutar decimal(18,4) = NULL,
    @DovizID int = NULL,
    @DovizFiyat decimal(18,4) = NULL,
    @DovizTutar decimal(18,4) = NULL,
    @Kur decimal(18,6) = NULL,
    @Kdv decimal(18,2) = NULL,
    @KdvDahil nvarchar(10) = NULL,
    @KdvTutari decimal(18,4) = NULL,
    @KdvliBirimFiyat decimal(18,4) = NULL,
    @KdvliTutar decimal(18,4) = NULL,
    @KdvsizBirimFiyat decimal(18,4) = NULL,
    @KdvsizIndirimliBirimFiyat decimal(18,4) = NULL,
    @Iskonto1 decimal(18,2) = NULL,
    @Iskonto2 decimal(18,2) = NULL,
    @Iskonto3 decimal(18,2) = NULL,
    @Iskonto4 decimal(18,2) = NULL,
    @Iskonto5 decimal(18,2) = NULL,
    @Iskonto6 decimal(18,2) = NULL,
    @IskontoTutar1 decimal(18,4) = NULL,
    @IskontoTutar2 decimal(18,4) = NULL,
    @IskontoTutar3 decimal(18,4) = NULL,
    @IskontoTutar4 decimal(18,4) = NULL,
    @IskontoTutar5 decimal(18,4) = NULL,
    @IskontoTutar6 decimal(18,4) = NULL,
    @IndirimliTutar decimal(18,4) = NULL,
    @IndirimTutari decimal(18,4) = NULL,
    @KdvliIndirimliTutar decimal(18,4) = NULL,
    @Otv decimal(18,2) = NULL,
    @OtvliBirimFiyat decimal(18,4) = NULL,
    @OtvliTutar decimal(18,4) = NULL,
    @OtvTutari decimal(18,4) = NULL,
    @Vade int = NULL,
    @TevkifatPay int = NULL,
    @TevkifatPayda int = NULL,
    @Aciklama nvarchar(500) = NULL,
    @Aciklama1 nvarchar(500) = NULL,
    @Aciklama2 nvarchar(500) = NULL,
    @Aciklama3 nvarchar(500) = NULL,
    @Aciklama4 nvarchar(500) = NULL,
    @Aciklama5 nvarchar(500) = NULL,
    @Aciklama6 nvarchar(500) = NULL,
    @Seri nvarchar(10) = NULL,
    @Islenmis bit = NULL,
    @AltStokHareketi bit = NULL,
    @BaglantiID int = NULL,
    @BaglantiBelgeNo nvarchar(max) = NULL,
    @OzgulKutle decimal(18,4) = NULL,
    @KayitYapanKullanici nvarchar(50) = NULL
AS
BEGIN
    SET NOCOUNT ON
    DECLARE @StokNo int
    SELECT @StokNo = StokID FROM dbo.Stoklar WHERE StokKod = @StokID AND Silindi = 0
    IF ISNULL(@StokHareketleriID, -1) <= 0
    BEGIN
        INSERT INTO dbo.StokHareketleri (
            StokID, GrupKodu1ID, BaglantiID, UstID, Sira, SubeID, Tip, GC, StokIsim, Barkod, DepoID, Plasiyer, IslemTarihi,
            BelgeNo, BelgeTipi, Miktar, Birim, TemelMiktar, TemelBirim, Fiyat, Tutar, DovizID, DovizFiyat,
            DovizTutar, Kur, Kdv, KdvDahil, KdvTutari, KdvliBirimFiyat, KdvliTutar, KdvsizBirimFiyat,
            KdvsizIndirimliBirimFiyat, Iskonto1, Iskonto2, Iskonto3, Iskonto4, Iskonto5, Iskonto6,
            IskontoTutar1, IskontoTutar2, IskontoTutar3, IskontoTutar4, IskontoTutar5, IskontoTutar6,
            IndirimliTutar, IndirimTutari, KdvliIndirimliTutar, Otv, OtvliBirimFiyat, OtvliTutar, OtvTutari,
            Vade, TevkifatPay, TevkifatPayda, Aciklama, Aciklama1, Aciklama2, Aciklama3, Aciklama4, Aciklama5,
            Aciklama6, Seri, Islenmis, AltStokHareketi, BaglantiBelgeNo, OzgulKutle, KayitTarihi,
            KayitYapanKullanici, Silindi)
        VALUES (
            @StokNo, NULLIF(NULLIF(@GrupKodu1ID, -1), 0), NULLIF(@BaglantiID, -1), @UstID, @Sira, @SubeID, @Tip, @GC,
            @StokIsim, @Barkod, @DepoID, @Plasiyer, @IslemTarihi, @BelgeNo, @BelgeTipi, @Miktar, @Birim,
            @TemelMiktar, @TemelBirim, @Fiyat, @Tutar, @DovizID, @DovizFiyat, @DovizTutar, @Kur, @Kdv,
            @KdvDahil, @KdvTutari, @KdvliBirimFiyat, @KdvliTutar, @KdvsizBirimFiyat,
            @KdvsizIndirimliBirimFiyat, @Iskonto1, @Iskonto2, @Iskonto3, @Iskonto4, @Iskonto5, @Iskonto6,
            @IskontoTutar1, @IskontoTutar2, @IskontoTutar3, @IskontoTutar4, @IskontoTutar5, @IskontoTutar6,
            @IndirimliTutar, @IndirimTutari, @KdvliIndirimliTutar, @Otv, @OtvliBirimFiyat, @OtvliTutar,
            @OtvTutari, @Vade, @TevkifatPay, @TevkifatPayda, @Aciklama, @Aciklama1, @Aciklama2, @Aciklama3,
            @Aciklama4, @Aciklama5, @Aciklama6, @Seri, @Islenmis, @AltStokHareketi, @BaglantiBelgeNo,
            @OzgulKutle, GETDATE(), @KayitYapanKullanici, 0)
        SET @StokHareketleriID = SCOPE_IDENTITY()
    END
    ELSE
    BEGIN
        UPDATE dbo.StokHareketleri SET
            StokID = @StokNo, GrupKodu1ID = NULLIF(NULLIF(@GrupKodu1ID, -1), 0), BaglantiID = NULLIF(@BaglantiID, -1),
            UstID = @UstID, Sira = @Sira, SubeID = @SubeID, Tip = @Tip, GC = @GC, StokIsim = @StokIsim,
            Barkod = @Barkod, DepoID = @DepoID, Plasiyer = @Plasiyer, IslemTarihi = @IslemTarihi,
            BelgeNo = @BelgeNo, BelgeTipi = @BelgeTipi, Miktar = @Miktar, Birim = @Birim,
            TemelMiktar = @TemelMiktar, TemelBirim = @TemelBirim, Fiyat = @Fiyat, Tutar = @Tutar,
            DovizID = @DovizID, DovizFiyat = @DovizFiyat, DovizTutar = @DovizTutar, Kur = @Kur, Kdv = @Kdv,
            KdvDahil = @KdvDahil, KdvTutari = @KdvTutari, KdvliBirimFiyat = @KdvliBirimFiyat,
            KdvliTutar = @KdvliTutar, KdvsizBirimFiyat = @KdvsizBirimFiyat,
            KdvsizIndirimliBirimFiyat = @KdvsizIndirimliBirimFiyat, Iskonto1 = @Iskonto1, Iskonto2 = @Iskonto2,
            Iskonto3 = @Iskonto3, Iskonto4 = @Iskonto4, Iskonto5 = @Iskonto5, Iskonto6 = @Iskonto6,
            IskontoTutar1 = @IskontoTutar1, IskontoTutar2 = @IskontoTutar2, IskontoTutar3 = @IskontoTutar3,
            IskontoTutar4 = @IskontoTutar4, IskontoTutar5 = @IskontoTutar5, IskontoTutar6 = @IskontoTutar6,
            IndirimliTutar = @IndirimliTutar, IndirimTutari = @IndirimTutari,
            KdvliIndirimliTutar = @KdvliIndirimliTutar, Otv = @Otv, OtvliBirimFiyat = @OtvliBirimFiyat,
            OtvliTutar = @OtvliTutar, OtvTutari = @OtvTutari, Vade = @Vade, TevkifatPay = @TevkifatPay,
            TevkifatPayda = @TevkifatPayda, Aciklama = @Aciklama, Aciklama1 = @Aciklama1,
            Aciklama2 = @Aciklama2, Aciklama3 = @Aciklama3, Aciklama4 = @Aciklama4, Aciklama5 = @Aciklama5,
            Aciklama6 = @Aciklama6, Seri = @Seri, Islenmis = @Islenmis, AltStokHareketi = @AltStokHareketi,
            BaglantiBelgeNo = @BaglantiBelgeNo, OzgulKutle = @OzgulKutle, DuzenlemeTarihi = GETDATE(),
            DuzenlemeYapanKullanici = @KayitYapanKullanici
        WHERE StokHareketleriID = @StokHareketleriID
    END
    SELECT @StokHareketleriID AS StokHareketleriID
END
GO

-- The next document number of a type, without reserving it (the same value until a document
-- takes it): @TIP + year + a 9-digit sequence, e.g. SF2026000000001. Without @TIP: year + sequence.
-- Numbers that end in that form after a prefix (the transfer's AKTSF2026000000001) count too.
CREATE PROCEDURE dbo.p_fat_FaturaNoOlustur
    @ID int = NULL,
    @TIP nvarchar(2) = NULL
AS
BEGIN
    SET NOCOUNT ON
    DECLARE @Onek nvarchar(10) = ISNULL(@TIP, '') + CAST(YEAR(GETDATE()) AS nvarchar(4))
    DECLARE @Son nvarchar(9)
    DECLARE @Sira int = 0
    SELECT @Son = MAX(RIGHT(FaturaNo, 9)) FROM dbo.Fatura
    WHERE LEN(FaturaNo) >= LEN(@Onek) + 9 AND RIGHT(FaturaNo, LEN(@Onek) + 9) LIKE @Onek + '%'
        AND (@TIP IS NULL OR FaturaTuru = @TIP)
    IF @Son IS NOT NULL
        SET @Sira = CAST(@Son AS int)
    SELECT @Onek + RIGHT('000000000' + CAST(@Sira + 1 AS nvarchar(10)), 9) AS FaturaNo
END
GO

-- How many live documents of type @Tur already carry @FaturaNo (other than @ID); 0 = free.
CREATE PROCEDURE dbo.p_fat_FaturaNoKayitKontrol
    @FaturaNo nvarchar(50) = NULL,
    @Tur nvarchar(2) = NULL,
    @ID int = -1
AS
BEGIN
    SET NOCOUNT ON
    SELECT COUNT(*) AS Adet FROM dbo.Fatura
    WHERE FaturaNo = @FaturaNo AND FaturaTuru = @Tur AND Silindi = 0 AND FaturaID <> ISNULL(@ID, -1)
END
GO

-- An empty result set shaped as the invoice-line table: the StokHareketleri columns plus the
-- stock card fields the line editor works with.
CREATE PROCEDURE dbo.p_fat_BosSatir
AS
BEGIN
    SET NOCOUNT ON
    SELECT SH.*, S.StokKod, D.DovizKod, S.Hizmet, SH.TemelMiktar AS EskiMiktar, S.LimitUyarisi,
        S.EksiBakiyeUyarisi, S.LimitDisindaIslemiDurdur, S.EksiBakiyedeIslemiDurdur, S.MinimumStok, S.MaxsimumStok
    FROM dbo.StokHareketleri SH
    LEFT JOIN dbo.Stoklar S ON S.StokID = SH.StokID
    LEFT JOIN dbo.Dovizler D ON D.DovizID = SH.DovizID
    WHERE 1 = 0
END
GO

-- Before an invoice made from merged waybill lines writes its own stock movements: the lines of
-- the waybills in @KISIT ('12','15') stop counting as posted, so the stock is counted once.
CREATE PROCEDURE dbo.p_fat_IrsaliyeFaturaDuzelt
    @KISIT nvarchar(max) = NULL
AS
BEGIN
    SET NOCOUNT ON
    UPDATE dbo.StokHareketleri SET Islenmis = 0
    WHERE Silindi = 0 AND UstID IN (SELECT * FROM dbo.fnInOperationStringString(REPLACE(@KISIT, '''', '')))
END
GO
