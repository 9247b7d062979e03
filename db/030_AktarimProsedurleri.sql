-- Procedures of the invoice transfer to another company database (run on the target, except
-- the Getir ones, which read the source). Kaydet procedures insert when the ID is -1 (or none) and
-- update that row otherwise.

-- How many live stock cards carry @StokKod (other than @ID); 0 = missing.
CREATE PROCEDURE dbo.p_StokKayitKontrol
    @ID int = -1,
    @StokKod nvarchar(50) = NULL
AS
BEGIN
    SET NOCOUNT ON
    SELECT COUNT(*) AS Adet FROM dbo.Stoklar WHERE StokKod = @StokKod AND Silindi = 0 AND StokID <> ISNULL(@ID, -1)
END
GO

-- Saves a stock card. @DepoKodu names the default depot by its code (DepoKod); the card stores
-- that depot's DepoID (none when no depot has the code). @ModelDataTable is the card's model text
-- as bytes.
CREATE PROCEDURE dbo.p_StokKaydet
    @ID int = -1,
    @Durumu bit = NULL,
    @KayitTarihi datetime = NULL,
    @StokKod nvarchar(50) = NULL,
    @StokIsim nvarchar(200) = NULL,
    @Barkod nvarchar(50) = NULL,
    @OlcuBirimi nvarchar(20) = NULL,
    @DepoKodu nvarchar(50) = NULL,
    @KdvAlis decimal(18,2) = NULL,
    @KdvSatis decimal(18,2) = NULL,
    @Otv decimal(18,2) = NULL,
    @OtvFiyat decimal(18,4) = NULL,
    @Oiv decimal(18,2) = NULL,
    @TevkifatPay int = NULL,
    @TevkifatPayda int = NULL,
    @UreticiKodu nvarchar(50) = NULL,
    @GrupKodu1ID int = NULL,
    @GrupKodu2ID int = NULL,
    @GrupKodu3ID int = NULL,
    @GrupKodu4ID int = NULL,
    @GrupKodu5ID int = NULL,
    @GrupKodu6ID int = NULL,
    @Aciklama1 nvarchar(500) = NULL,
    @Aciklama2 nvarchar(500) = NULL,
    @Aciklama3 nvarchar(500) = NULL,
    @Aciklama4 nvarchar(500) = NULL,
    @UreticiFirmaID int = NULL,
    @MarkaID int = NULL,
    @ModelID int = NULL,
    @BedenID int = NULL,
    @RenkID int = NULL,
    @KaliteID int = NULL,
    @KayitYapanKullanici nvarchar(50) = NULL,
    @IskontoAlis1 decimal(18,2) = NULL,
    @IskontoAlis2 decimal(18,2) = NULL,
    @IskontoAlis3 decimal(18,2) = NULL,
    @IskontoAlis4 decimal(18,2) = NULL,
    @IskontoSatis1 decimal(18,2) = NULL,
    @IskontoSatis2 decimal(18,2) = NULL,
    @IskontoSatis3 decimal(18,2) = NULL,
    @IskontoSatis4 decimal(18,2) = NULL,
    @VadeGunu int = NULL,
    @MinimumStok decimal(18,4) = NULL,
    @MaxsimumStok decimal(18,4) = NULL,
    @LimitUyarisi bit = NULL,
    @LimitDisindaIslemiDurdur bit = NULL,
    @EksiBakiyeUyarisi bit = NULL,
    @EksiBakiyedeIslemiDurdur bit = NULL,
    @StokKilitle bit = NULL,
    @GiristeSeriKullan bit = NULL,
    @CikistaSeriKullan bit = NULL,
    @SeriOnDeger nvarchar(50) = NULL,
    @AnaStokID int = NULL,
    @TeraziUrunu bit = NULL,
    @MinFiyat decimal(18,4) = NULL,
    @VarsayilanDepo int = NULL,
    @ModelDataTable varbinary(max) = NULL,
    @FiyatTipi nvarchar(50) = NULL,
    @BoyutGrupKodu nvarchar(50) = NULL,
    @Boyut_Guid nvarchar(50) = NULL
AS
BEGIN
    SET NOCOUNT ON
    DECLARE @DepoID int
    SELECT @DepoID = DepoID FROM dbo.Depolar WHERE DepoKod = @DepoKodu
    IF ISNULL(@ID, -1) <= 0
    BEGIN
        INSERT INTO dbo.Stoklar (
            Durumu, KayitTarihi, StokKod, StokIsim, Barkod, OlcuBirimi, DepoID, KdvAlis, KdvSatis, Otv, OtvFiyat, Oiv,
            TevkifatPay, TevkifatPayda, UreticiKodu, GrupKodu1ID, GrupKodu2ID, GrupKodu3ID, GrupKodu4ID,
            GrupKodu5ID, GrupKodu6ID, Aciklama1, Aciklama2, Aciklama3, Aciklama4, UreticiFirmaID, MarkaID,
            ModelID, BedenID, RenkID, KaliteID, KayitYapanKullanici, IskontoAlis1, IskontoAlis2, IskontoAlis3,
            IskontoAlis4, IskontoSatis1, IskontoSatis2, IskontoSatis3, IskontoSatis4, VadeGunu, MinimumStok,
            MaxsimumStok, LimitUyarisi, LimitDisindaIslemiDurdur, EksiBakiyeUyarisi, EksiBakiyedeIslemiDurdur,
            StokKilitle, GiristeSeriKullan, CikistaSeriKullan, SeriOnDeger, AnaStokID, TeraziUrunu, MinFiyat,
            VarsayilanDepo, ModelDataTable, FiyatTipi, BoyutGrupKodu, Boyut_Guid, Silindi)
        VALUES (
            @Durumu, ISNULL(@KayitTarihi, GETDATE()), @StokKod, @StokIsim, @Barkod, @OlcuBirimi, @DepoID, @KdvAlis,
            @KdvSatis, @Otv, @OtvFiyat, @Oiv, @TevkifatPay, @TevkifatPayda, @UreticiKodu, @GrupKodu1ID,
            @GrupKodu2ID, @GrupKodu3ID, @GrupKodu4ID, @GrupKodu5ID, @GrupKodu6ID, @Aciklama1, @Aciklama2,
            @Aciklama3, @Aciklama4, @UreticiFirmaID, @MarkaID, @ModelID, @BedenID, @RenkID, @KaliteID,
            @KayitYapanKullanici, @IskontoAlis1, @IskontoAlis2, @IskontoAlis3, @IskontoAlis4, @IskontoSatis1,
            @IskontoSatis2, @IskontoSatis3, @IskontoSatis4, @VadeGunu, @MinimumStok, @MaxsimumStok,
            @LimitUyarisi, @LimitDisindaIslemiDurdur, @EksiBakiyeUyarisi, @EksiBakiyedeIslemiDurdur,
            @StokKilitle, @GiristeSeriKullan, @CikistaSeriKullan, @SeriOnDeger, @AnaStokID, @TeraziUrunu,
            @MinFiyat, @VarsayilanDepo, CAST(CAST(@ModelDataTable AS varchar(max)) AS nvarchar(max)),
            @FiyatTipi, @BoyutGrupKodu, @Boyut_Guid, 0)
    END
    ELSE
    BEGIN
        UPDATE dbo.Stoklar SET
            Durumu = @Durumu, KayitTarihi = ISNULL(@KayitTarihi, GETDATE()), StokKod = @StokKod, StokIsim = @StokIsim,
            Barkod = @Barkod, OlcuBirimi = @OlcuBirimi, DepoID = @DepoID, KdvAlis = @KdvAlis,
            KdvSatis = @KdvSatis, Otv = @Otv, OtvFiyat = @OtvFiyat, Oiv = @Oiv, TevkifatPay = @TevkifatPay,
            TevkifatPayda = @TevkifatPayda, UreticiKodu = @UreticiKodu, GrupKodu1ID = @GrupKodu1ID,
            GrupKodu2ID = @GrupKodu2ID, GrupKodu3ID = @GrupKodu3ID, GrupKodu4ID = @GrupKodu4ID,
            GrupKodu5ID = @GrupKodu5ID, GrupKodu6ID = @GrupKodu6ID, Aciklama1 = @Aciklama1,
            Aciklama2 = @Aciklama2, Aciklama3 = @Aciklama3, Aciklama4 = @Aciklama4,
            UreticiFirmaID = @UreticiFirmaID, MarkaID = @MarkaID, ModelID = @ModelID, BedenID = @BedenID,
            RenkID = @RenkID, KaliteID = @KaliteID, KayitYapanKullanici = @KayitYapanKullanici,
            IskontoAlis1 = @IskontoAlis1, IskontoAlis2 = @IskontoAlis2, IskontoAlis3 = @IskontoAlis3,
            IskontoAlis4 = @IskontoAlis4, IskontoSatis1 = @IskontoSatis1, IskontoSatis2 = @IskontoSatis2,
            IskontoSatis3 = @IskontoSatis3, IskontoSatis4 = @IskontoSatis4, VadeGunu = @VadeGunu,
            MinimumStok = @MinimumStok, MaxsimumStok = @MaxsimumStok, LimitUyarisi = @LimitUyarisi,
            LimitDisindaIslemiDurdur = @LimitDisindaIslemiDurdur, EksiBakiyeUyarisi = @EksiBakiyeUyarisi,
            EksiBakiyedeIslemiDurdur = @EksiBakiyedeIslemiDurdur, StokKilitle = @StokKilitle,
            GiristeSeriKullan = @GiristeSeriKullan, CikistaSeriKullan = @CikistaSeriKullan,
            SeriOnDeger = @SeriOnDeger, AnaStokID = @AnaStokID, TeraziUrunu = @TeraziUrunu,
            MinFiyat = @MinFiyat, VarsayilanDepo = @VarsayilanDepo,
            ModelDataTable = CAST(CAST(@ModelDataTable AS varchar(max)) AS nvarchar(max)),
            FiyatTipi = @FiyatTipi, BoyutGrupKodu = @BoyutGrupKodu, Boyut_Guid = @Boyut_Guid
        WHERE StokID = @ID
    END
END
GO

-- The prices of a stock card for a movement type: sale documents (SF, SI, MO, TK, AC) read the
-- sale prices (Tip 'S'), purchase documents (AF, AI, SO, TL, AG, MF) the purchase prices (Tip 'A');
-- any other value is taken as a price type itself; none lists every price.
CREATE PROCEDURE dbo.p_StokFiyatlariniGetir
    @ID int = NULL,
    @Tip nvarchar(2) = NULL
AS
BEGIN
    SET NOCOUNT ON
    DECLARE @FiyatTipi nvarchar(2) = @Tip
    IF @Tip IN ('SF', 'SI', 'MO', 'TK', 'AC')
        SET @FiyatTipi = 'S'
    ELSE IF @Tip IN ('AF', 'AI', 'SO', 'TL', 'AG', 'MF')
        SET @FiyatTipi = 'A'
    SELECT StokFiyatID, StokID, Sira, DovizKod, Fiyat, Tutar, BirimKodu, BirimAdi, Tip, KayitYapanKullanici, KaynakTuru, KarMarji
    FROM dbo.StokFiyatlar
    WHERE StokID = @ID AND (@FiyatTipi IS NULL OR Tip = @FiyatTipi)
    ORDER BY Tip, Sira
END
GO

-- Saves a price of a stock card.
CREATE PROCEDURE dbo.p_StokFiyatKaydet
    @StokFiyatID int = -1,
    @StokID int = NULL,
    @Sira int = NULL,
    @DovizKod nvarchar(10) = NULL,
    @Fiyat decimal(18,4) = NULL,
    @Tutar decimal(18,4) = NULL,
    @BirimKodu nvarchar(20) = NULL,
    @BirimAdi nvarchar(50) = NULL,
    @Tip nvarchar(2) = NULL,
    @KayitYapanKullanici nvarchar(50) = NULL,
    @KaynakTuru nvarchar(50) = NULL,
    @KarMarji decimal(18,2) = NULL
AS
BEGIN
    SET NOCOUNT ON
    IF ISNULL(@StokFiyatID, -1) <= 0
    BEGIN
        INSERT INTO dbo.StokFiyatlar (
            StokID, Sira, DovizKod, Fiyat, Tutar, BirimKodu, BirimAdi, Tip, KayitYapanKullanici, KaynakTuru, KarMarji,
            KayitTarihi)
        VALUES (
            @StokID, @Sira, @DovizKod, @Fiyat, @Tutar, @BirimKodu, @BirimAdi, @Tip, @KayitYapanKullanici, @KaynakTuru,
            @KarMarji, GETDATE())
    END
    ELSE
    BEGIN
        UPDATE dbo.StokFiyatlar SET
            StokID = @StokID, Sira = @Sira, DovizKod = @DovizKod, Fiyat = @Fiyat, Tutar = @Tutar, BirimKodu = @BirimKodu,
            BirimAdi = @BirimAdi, Tip = @Tip, KayitYapanKullanici = @KayitYapanKullanici,
            KaynakTuru = @KaynakTuru, KarMarji = @KarMarji
        WHERE StokFiyatID = @StokFiyatID
    END
END
GO

-- Saves a unit of a stock card.
CREATE PROCEDURE dbo.p_StokBirimKaydet
    @StokBirimID int = -1,
    @StokID int = NULL,
    @BirimKodu nvarchar(20) = NULL,
    @Pay decimal(18,4) = NULL,
    @Payda decimal(18,4) = NULL,
    @Barkod nvarchar(50) = NULL,
    @En decimal(18,4) = NULL,
    @Boy decimal(18,4) = NULL,
    @Yukseklik decimal(18,4) = NULL,
    @Agirlik decimal(18,4) = NULL,
    @KayitYapanKullanici nvarchar(50) = NULL
AS
BEGIN
    SET NOCOUNT ON
    IF ISNULL(@StokBirimID, -1) <= 0
    BEGIN
        INSERT INTO dbo.StokBirim (
            StokID, BirimKodu, Pay, Payda, Barkod, En, Boy, Yukseklik, Agirlik, KayitYapanKullanici, KayitTarihi)
        VALUES (
            @StokID, @BirimKodu, @Pay, @Payda, @Barkod, @En, @Boy, @Yukseklik, @Agirlik, @KayitYapanKullanici, GETDATE())
    END
    ELSE
    BEGIN
        UPDATE dbo.StokBirim SET
            StokID = @StokID, BirimKodu = @BirimKodu, Pay = @Pay, Payda = @Payda, Barkod = @Barkod, En = @En, Boy = @Boy,
            Yukseklik = @Yukseklik, Agirlik = @Agirlik, KayitYapanKullanici = @KayitYapanKullanici
        WHERE StokBirimID = @StokBirimID
    END
END
GO

-- The depot with code @DepoKod; no row when there is none.
CREATE PROCEDURE dbo.p_DepoGetirKod
    @ID int = -1,
    @DepoKod nvarchar(50) = NULL
AS
BEGIN
    SET NOCOUNT ON
    SELECT * FROM dbo.Depolar WHERE DepoKod = @DepoKod
END
GO

-- One depot by ID.
CREATE PROCEDURE dbo.p_DepoGetir
    @ID int = NULL
AS
BEGIN
    SET NOCOUNT ON
    SELECT * FROM dbo.Depolar WHERE DepoID = @ID
END
GO

-- Saves a depot.
CREATE PROCEDURE dbo.p_DepoKaydet
    @ID int = -1,
    @SubeID int = NULL,
    @Aktif bit = NULL,
    @DepoKod nvarchar(50) = NULL,
    @DepoIsim nvarchar(200) = NULL,
    @DepoTelefon nvarchar(50) = NULL,
    @DepoSorumlusu nvarchar(100) = NULL,
    @DepoAdres nvarchar(500) = NULL,
    @Kilitli bit = NULL,
    @EksiBAkiyeUyarisiVerilsin bit = NULL,
    @EksiBakiyedeIslemiDurdur bit = NULL,
    @DepoFiyatTipi nvarchar(50) = NULL,
    @KayitYapanKullanici nvarchar(50) = NULL,
    @YetkiliKullanici nvarchar(500) = NULL
AS
BEGIN
    SET NOCOUNT ON
    IF ISNULL(@ID, -1) <= 0
    BEGIN
        INSERT INTO dbo.Depolar (
            SubeID, Aktif, DepoKod, DepoIsim, DepoTelefon, DepoSorumlusu, DepoAdres, Kilitli, EksiBAkiyeUyarisiVerilsin,
            EksiBakiyedeIslemiDurdur, DepoFiyatTipi, KayitYapanKullanici, YetkiliKullanici, KayitTarihi)
        VALUES (
            @SubeID, @Aktif, @DepoKod, @DepoIsim, @DepoTelefon, @DepoSorumlusu, @DepoAdres, @Kilitli,
            @EksiBAkiyeUyarisiVerilsin, @EksiBakiyedeIslemiDurdur, @DepoFiyatTipi, @KayitYapanKullanici,
            @YetkiliKullanici, GETDATE())
    END
    ELSE
    BEGIN
        UPDATE dbo.Depolar SET
            SubeID = @SubeID, Aktif = @Aktif, DepoKod = @DepoKod, DepoIsim = @DepoIsim, DepoTelefon = @DepoTelefon,
            DepoSorumlusu = @DepoSorumlusu, DepoAdres = @DepoAdres, Kilitli = @Kilitli,
            EksiBAkiyeUyarisiVerilsin = @EksiBAkiyeUyarisiVerilsin,
            EksiBakiyedeIslemiDurdur = @EksiBakiyedeIslemiDurdur, DepoFiyatTipi = @DepoFiyatTipi,
            KayitYapanKullanici = @KayitYapanKullanici, YetkiliKullanici = @YetkiliKullanici
        WHERE DepoID = @ID
    END
END
GO

-- Adds an account movement of a document (UstID = @FaturaID, Baglanti = @Islem).
CREATE PROCEDURE dbo.p_fat_CariHareketiKaydet
    @Tarih datetime = NULL,
    @SubeID int = NULL,
    @CariID int = NULL,
    @FaturaID int = NULL,
    @VadeTarihi datetime = NULL,
    @FisNo nvarchar(50) = NULL,
    @HareketTipi nvarchar(50) = NULL,
    @BA nvarchar(1) = NULL,
    @Borc decimal(18,4) = NULL,
    @Alacak decimal(18,4) = NULL,
    @DovizBorc decimal(18,4) = NULL,
    @DovizAlacak decimal(18,4) = NULL,
    @Aciklama nvarchar(500) = NULL,
    @Kur decimal(18,6) = NULL,
    @DovizID int = NULL,
    @PlasiyerID int = NULL,
    @KayitYapanKullanici nvarchar(50) = NULL,
    @Tip nvarchar(10) = NULL,
    @Islem nvarchar(50) = NULL,
    @GrupKodu1ID int = NULL,
    @DovizHareketineIsle bit = NULL
AS
BEGIN
    SET NOCOUNT ON
    INSERT INTO dbo.CariHareketleri (
        UstID, CariID, Tarih, SubeID, VadeTarihi, FisNo, HareketTipi, BA, Borc, Alacak, DovizBorc, DovizAlacak,
        Aciklama, Kur, DovizID, PlasiyerID, Tip, GrupKodu1ID, DovizHareketineIsle, Baglanti, KayitTarihi,
        KayitYapanKullanici, Silindi)
    VALUES (
        @FaturaID, NULLIF(@CariID, 0), @Tarih, @SubeID, @VadeTarihi, @FisNo, @HareketTipi, @BA, @Borc, @Alacak,
        @DovizBorc, @DovizAlacak, @Aciklama, @Kur, @DovizID, @PlasiyerID, @Tip, @GrupKodu1ID,
        @DovizHareketineIsle, @Islem, GETDATE(), @KayitYapanKullanici, 0)
END
GO

-- How many accounts carry @CariKod (other than @ID); 0 = missing.
CREATE PROCEDURE dbo.p_CariKayitKontrol
    @ID int = -1,
    @CariKod nvarchar(50) = NULL
AS
BEGIN
    SET NOCOUNT ON
    SELECT COUNT(*) AS Adet FROM dbo.Cariler WHERE CariKod = @CariKod AND CariID <> ISNULL(@ID, -1)
END
GO

-- Saves an account (customer or supplier).
CREATE PROCEDURE dbo.p_CariKaydet
    @CariID int = -1,
    @Durum bit = NULL,
    @SubelerID int = NULL,
    @KayitTarihi datetime = NULL,
    @CariKod nvarchar(50) = NULL,
    @CariIsim nvarchar(200) = NULL,
    @Adres nvarchar(500) = NULL,
    @Ilce nvarchar(100) = NULL,
    @Il nvarchar(100) = NULL,
    @Ulke nvarchar(100) = NULL,
    @Bolge nvarchar(100) = NULL,
    @VergiDairesi nvarchar(100) = NULL,
    @VergiNumarasi nvarchar(50) = NULL,
    @TCKimlikNo nvarchar(20) = NULL,
    @PostaKodu nvarchar(20) = NULL,
    @Alici bit = NULL,
    @Satici bit = NULL,
    @Personel bit = NULL,
    @Telefon1 nvarchar(50) = NULL,
    @Telefon2 nvarchar(50) = NULL,
    @EMail nvarchar(200) = NULL,
    @Faks nvarchar(50) = NULL,
    @CepTelefonu nvarchar(50) = NULL,
    @WebSite nvarchar(200) = NULL,
    @GrupKodu1ID int = NULL,
    @GrupKodu2ID int = NULL,
    @GrupKodu3ID int = NULL,
    @GrupKodu4ID int = NULL,
    @GrupKodu5ID int = NULL,
    @GrupKodu6ID int = NULL,
    @HesapTuru nvarchar(50) = NULL,
    @Kilitli bit = NULL,
    @KilitAciklamasi nvarchar(500) = NULL,
    @Dovizli bit = NULL,
    @DovizID int = NULL,
    @Iskonto1 decimal(18,2) = NULL,
    @VadeGunu int = NULL,
    @ListeFiyat int = NULL,
    @Aciklama1 nvarchar(500) = NULL,
    @Aciklama2 nvarchar(500) = NULL,
    @Aciklama3 nvarchar(500) = NULL,
    @Aciklama4 nvarchar(500) = NULL,
    @Aciklama5 nvarchar(500) = NULL,
    @Aciklama6 nvarchar(500) = NULL,
    @KrediAsimindaUyar bit = NULL,
    @KrediAsimindaDurdur bit = NULL,
    @CekSenetRiski bit = NULL,
    @RiskLimiti decimal(18,4) = NULL,
    @CuzdanTipi nvarchar(50) = NULL,
    @CuzdanSeri nvarchar(20) = NULL,
    @SeriNo nvarchar(20) = NULL,
    @NufusTCKimlikNo nvarchar(20) = NULL,
    @BabaAdi nvarchar(100) = NULL,
    @AnaAdi nvarchar(100) = NULL,
    @DogumYeri nvarchar(100) = NULL,
    @DogumTarihi datetime = NULL,
    @MedeniHali nvarchar(20) = NULL,
    @Uyrugu nvarchar(50) = NULL,
    @Cinsiyeti nvarchar(20) = NULL,
    @NufusIlce nvarchar(100) = NULL,
    @NufusIl nvarchar(100) = NULL,
    @MahalleKoy nvarchar(100) = NULL,
    @CiltNo nvarchar(20) = NULL,
    @AileSiraNo nvarchar(20) = NULL,
    @NufusDairesi nvarchar(100) = NULL,
    @VerilisNedeni nvarchar(100) = NULL,
    @KayitYapanKullanici nvarchar(50) = NULL,
    @AnaCariID int = NULL,
    @DagitimCariID int = NULL,
    @ServisPersoneli nvarchar(100) = NULL,
    @RiskAciklama nvarchar(500) = NULL
AS
BEGIN
    SET NOCOUNT ON
    IF ISNULL(@CariID, -1) <= 0
    BEGIN
        INSERT INTO dbo.Cariler (
            Durum, SubelerID, KayitTarihi, CariKod, CariIsim, Adres, Ilce, Il, Ulke, Bolge, VergiDairesi, VergiNumarasi,
            TCKimlikNo, PostaKodu, Alici, Satici, Personel, Telefon1, Telefon2, EMail, Faks, CepTelefonu,
            WebSite, GrupKodu1ID, GrupKodu2ID, GrupKodu3ID, GrupKodu4ID, GrupKodu5ID, GrupKodu6ID, HesapTuru,
            Kilitli, KilitAciklamasi, Dovizli, DovizID, Iskonto1, VadeGunu, ListeFiyat, Aciklama1, Aciklama2,
            Aciklama3, Aciklama4, Aciklama5, Aciklama6, KrediAsimindaUyar, KrediAsimindaDurdur, CekSenetRiski,
            RiskLimiti, CuzdanTipi, CuzdanSeri, SeriNo, NufusTCKimlikNo, BabaAdi, AnaAdi, DogumYeri,
            DogumTarihi, MedeniHali, Uyrugu, Cinsiyeti, NufusIlce, NufusIl, MahalleKoy, CiltNo, AileSiraNo,
            NufusDairesi, VerilisNedeni, KayitYapanKullanici, AnaCariID, DagitimCariID, ServisPersoneli,
            RiskAciklama)
        VALUES (
            @Durum, @SubelerID, ISNULL(@KayitTarihi, GETDATE()), @CariKod, @CariIsim, @Adres, @Ilce, @Il, @Ulke, @Bolge,
            @VergiDairesi, @VergiNumarasi, @TCKimlikNo, @PostaKodu, @Alici, @Satici, @Personel, @Telefon1,
            @Telefon2, @EMail, @Faks, @CepTelefonu, @WebSite, @GrupKodu1ID, @GrupKodu2ID, @GrupKodu3ID,
            @GrupKodu4ID, @GrupKodu5ID, @GrupKodu6ID, @HesapTuru, @Kilitli, @KilitAciklamasi, @Dovizli,
            @DovizID, @Iskonto1, @VadeGunu, @ListeFiyat, @Aciklama1, @Aciklama2, @Aciklama3, @Aciklama4,
            @Aciklama5, @Aciklama6, @KrediAsimindaUyar, @KrediAsimindaDurdur, @CekSenetRiski, @RiskLimiti,
            @CuzdanTipi, @CuzdanSeri, @SeriNo, @NufusTCKimlikNo, @BabaAdi, @AnaAdi, @DogumYeri, @DogumTarihi,
            @MedeniHali, @Uyrugu, @Cinsiyeti, @NufusIlce, @NufusIl, @MahalleKoy, @CiltNo, @AileSiraNo,
            @NufusDairesi, @VerilisNedeni, @KayitYapanKullanici, @AnaCariID, @DagitimCariID, @ServisPersoneli,
            @RiskAciklama)
    END
    ELSE
    BEGIN
        UPDATE dbo.Cariler SET
            Durum = @Durum, SubelerID = @SubelerID, KayitTarihi = ISNULL(@KayitTarihi, GETDATE()), CariKod = @CariKod,
            CariIsim = @CariIsim, Adres = @Adres, Ilce = @Ilce, Il = @Il, Ulke = @Ulke, Bolge = @Bolge,
            VergiDairesi = @VergiDairesi, VergiNumarasi = @VergiNumarasi, TCKimlikNo = @TCKimlikNo,
            PostaKodu = @PostaKodu, Alici = @Alici, Satici = @Satici, Personel = @Personel,
            Telefon1 = @Telefon1, Telefon2 = @Telefon2, EMail = @EMail, Faks = @Faks,
            CepTelefonu = @CepTelefonu, WebSite = @WebSite, GrupKodu1ID = @GrupKodu1ID,
            GrupKodu2ID = @GrupKodu2ID, GrupKodu3ID = @GrupKodu3ID, GrupKodu4ID = @GrupKodu4ID,
            GrupKodu5ID = @GrupKodu5ID, GrupKodu6ID = @GrupKodu6ID, HesapTuru = @HesapTuru, Kilitli = @Kilitli,
            KilitAciklamasi = @KilitAciklamasi, Dovizli = @Dovizli, DovizID = @DovizID, Iskonto1 = @Iskonto1,
            VadeGunu = @VadeGunu, ListeFiyat = @ListeFiyat, Aciklama1 = @Aciklama1, Aciklama2 = @Aciklama2,
            Aciklama3 = @Aciklama3, Aciklama4 = @Aciklama4, Aciklama5 = @Aciklama5, Aciklama6 = @Aciklama6,
            KrediAsimindaUyar = @KrediAsimindaUyar, KrediAsimindaDurdur = @KrediAsimindaDurdur,
            CekSenetRiski = @CekSenetRiski, RiskLimiti = @RiskLimiti, CuzdanTipi = @CuzdanTipi,
            CuzdanSeri = @CuzdanSeri, SeriNo = @SeriNo, NufusTCKimlikNo = @NufusTCKimlikNo, BabaAdi = @BabaAdi,
            AnaAdi = @AnaAdi, DogumYeri = @DogumYeri, DogumTarihi = @DogumTarihi, MedeniHali = @MedeniHali,
            Uyrugu = @Uyrugu, Cinsiyeti = @Cinsiyeti, NufusIlce = @NufusIlce, NufusIl = @NufusIl,
            MahalleKoy = @MahalleKoy, CiltNo = @CiltNo, AileSiraNo = @AileSiraNo, NufusDairesi = @NufusDairesi,
            VerilisNedeni = @VerilisNedeni, KayitYapanKullanici = @KayitYapanKullanici, AnaCariID = @AnaCariID,
            DagitimCariID = @DagitimCariID, ServisPersoneli = @ServisPersoneli, RiskAciklama = @RiskAciklama
        WHERE CariID = @CariID
    END
END
GO

-- Saves a note of an account.
CREATE PROCEDURE dbo.p_CariNotlarKaydet
    @Id int = -1,
    @CariID int = NULL,
    @Not nvarchar(max) = NULL,
    @KayitTarihi datetime = NULL,
    @KayitYapanKullanici nvarchar(50) = NULL
AS
BEGIN
    SET NOCOUNT ON
    IF ISNULL(@Id, -1) <= 0
    BEGIN
        INSERT INTO dbo.CariNotlar (
            CariID, [Not], KayitTarihi, KayitYapanKullanici)
        VALUES (
            @CariID, @Not, ISNULL(@KayitTarihi, GETDATE()), @KayitYapanKullanici)
    END
    ELSE
    BEGIN
        UPDATE dbo.CariNotlar SET
            CariID = @CariID, [Not] = @Not, KayitTarihi = ISNULL(@KayitTarihi, GETDATE()),
            KayitYapanKullanici = @KayitYapanKullanici
        WHERE Id = @Id
    END
END
GO

-- Adds an installment plan of an account for a document.
CREATE PROCEDURE dbo.p_CariTaksitKaydet
    @CariID int = NULL,
    @FaturaID int = NULL,
    @BelgeNo nvarchar(50) = NULL,
    @TaksitBaslamaTarihi datetime = NULL,
    @KayitYapanKullanici nvarchar(50) = NULL,
    @Tip nvarchar(10) = NULL
AS
BEGIN
    SET NOCOUNT ON
    INSERT INTO dbo.CariTaksitler (CariID, FaturaID, BelgeNo, TaksitBaslamaTarihi, Tip, KayitTarihi, KayitYapanKullanici)
    VALUES (@CariID, @FaturaID, @BelgeNo, @TaksitBaslamaTarihi, @Tip, GETDATE(), @KayitYapanKullanici)
END
GO

-- Adds one installment to a plan; it is numbered after the plan's existing ones.
CREATE PROCEDURE dbo.p_CariTaksitKalemKaydet
    @Taksit_Id int = NULL,
    @Tarih datetime = NULL,
    @Tutar decimal(18,4) = NULL,
    @Aciklama nvarchar(500) = NULL,
    @KayitYapanKullanici nvarchar(50) = NULL,
    @CariID int = NULL
AS
BEGIN
    SET NOCOUNT ON
    INSERT INTO dbo.CariTaksitlerKalem (Taksit_Id, TaksitSirasi, Tarih, Tutar, Aciklama, KayitTarihi, KayitYapanKullanici)
    VALUES (@Taksit_Id, (SELECT COUNT(*) FROM dbo.CariTaksitlerKalem WHERE Taksit_Id = @Taksit_Id) + 1,
        @Tarih, @Tutar, @Aciklama, GETDATE(), @KayitYapanKullanici)
END
GO

-- How many cash boxes carry @KasaKod (other than @ID); 0 = missing.
CREATE PROCEDURE dbo.p_KasaGetirKod
    @ID int = -1,
    @KasaKod nvarchar(50) = NULL
AS
BEGIN
    SET NOCOUNT ON
    SELECT COUNT(*) AS Adet FROM dbo.Kasalar WHERE KasaKod = @KasaKod AND KasaID <> ISNULL(@ID, -1)
END
GO

-- One cash box by ID.
CREATE PROCEDURE dbo.p_KasaGetir
    @ID int = NULL
AS
BEGIN
    SET NOCOUNT ON
    SELECT * FROM dbo.Kasalar WHERE KasaID = @ID
END
GO

-- Saves a cash box.
CREATE PROCEDURE dbo.p_KasaKaydet
    @KasaID int = -1,
    @SubeID int = NULL,
    @Aktif bit = NULL,
    @KasaKod nvarchar(50) = NULL,
    @KasaIsim nvarchar(200) = NULL,
    @BaslangicTarihi datetime = NULL,
    @DevirTutari decimal(18,4) = NULL,
    @DevirTutariDovizli decimal(18,4) = NULL,
    @Kur decimal(18,6) = NULL,
    @Dovizli bit = NULL,
    @DovizID int = NULL,
    @KayitYapanKullanici nvarchar(50) = NULL
AS
BEGIN
    SET NOCOUNT ON
    IF ISNULL(@KasaID, -1) <= 0
    BEGIN
        INSERT INTO dbo.Kasalar (
            SubeID, Aktif, KasaKod, KasaIsim, BaslangicTarihi, DevirTutari, DevirTutariDovizli, Kur, Dovizli, DovizID,
            KayitYapanKullanici, KayitTarihi)
        VALUES (
            @SubeID, @Aktif, @KasaKod, @KasaIsim, @BaslangicTarihi, @DevirTutari, @DevirTutariDovizli, @Kur, @Dovizli,
            @DovizID, @KayitYapanKullanici, GETDATE())
    END
    ELSE
    BEGIN
        UPDATE dbo.Kasalar SET
            SubeID = @SubeID, Aktif = @Aktif, KasaKod = @KasaKod, KasaIsim = @KasaIsim, BaslangicTarihi = @BaslangicTarihi,
            DevirTutari = @DevirTutari, DevirTutariDovizli = @DevirTutariDovizli, Kur = @Kur,
            Dovizli = @Dovizli, DovizID = @DovizID, KayitYapanKullanici = @KayitYapanKullanici
        WHERE KasaID = @KasaID
    END
END
GO

-- Saves a VAT line of a document (UstID = FaturaID).
CREATE PROCEDURE dbo.p_FaturaKdvKaydet
    @ID int = -1,
    @UstID int = NULL,
    @Kdv decimal(18,2) = NULL,
    @KdvTutari decimal(18,4) = NULL,
    @Matrah decimal(18,4) = NULL,
    @TevkifatOrani decimal(18,2) = NULL,
    @TevkifatTutari decimal(18,4) = NULL,
    @TahakkukEdenKdv decimal(18,4) = NULL
AS
BEGIN
    SET NOCOUNT ON
    IF ISNULL(@ID, -1) <= 0
    BEGIN
        INSERT INTO dbo.FaturaKdv (
            UstID, Kdv, KdvTutari, Matrah, TevkifatOrani, TevkifatTutari, TahakkukEdenKdv)
        VALUES (
            @UstID, @Kdv, @KdvTutari, @Matrah, @TevkifatOrani, @TevkifatTutari, @TahakkukEdenKdv)
    END
    ELSE
    BEGIN
        UPDATE dbo.FaturaKdv SET
            UstID = @UstID, Kdv = @Kdv, KdvTutari = @KdvTutari, Matrah = @Matrah, TevkifatOrani = @TevkifatOrani,
            TevkifatTutari = @TevkifatTutari, TahakkukEdenKdv = @TahakkukEdenKdv
        WHERE ID = @ID
    END
END
GO
