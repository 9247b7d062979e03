-- The expense slip (FaturaTuru 'MF') and the look-ups of its form. Payment rows ("closed part")
-- live in FaturaKapali; each has one cash (KasaHareketleri) or bank (BankaHareketleri) movement
-- with UstID = FaturaKapali.ID and IslemTipi 'MasrafFisi', and, when a supplier is given, one
-- supplier debit in CariHareketleri with UstID = FaturaKapali.ID and Baglanti 'MasrafFisiKapali'.

-- Soft-deletes an expense slip with its lines, its supplier movement and its payment rows.
CREATE PROCEDURE dbo.p_MasrafFisi_Sil
    @ID int = NULL,
    @Kullanici nvarchar(50) = NULL
AS
BEGIN
    SET NOCOUNT ON
    UPDATE dbo.KasaHareketleri SET Silindi = 1, SilenKullanici = @Kullanici, SilinenTarih = GETDATE()
    WHERE Silindi = 0 AND IslemTipi = 'MasrafFisi'
        AND UstID IN (SELECT ID FROM dbo.FaturaKapali WHERE UstID = @ID AND Silindi = 0)
    UPDATE dbo.BankaHareketleri SET Silindi = 1, SilenKullanici = @Kullanici, SilinenTarih = GETDATE()
    WHERE Silindi = 0 AND IslemTipi = 'MasrafFisi'
        AND UstID IN (SELECT ID FROM dbo.FaturaKapali WHERE UstID = @ID AND Silindi = 0)
    UPDATE dbo.CariHareketleri SET Silindi = 1, SilenKullanici = @Kullanici, SilinenTarih = GETDATE()
    WHERE Silindi = 0 AND Baglanti = 'MasrafFisiKapali'
        AND UstID IN (SELECT ID FROM dbo.FaturaKapali WHERE UstID = @ID AND Silindi = 0)
    UPDATE dbo.FaturaKapali SET Silindi = 1, SilenKullanici = @Kullanici, SilinenTarih = GETDATE()
    WHERE UstID = @ID AND Silindi = 0
    UPDATE dbo.CariHareketleri SET Silindi = 1, SilenKullanici = @Kullanici, SilinenTarih = GETDATE()
    WHERE UstID = @ID AND Baglanti = 'MasrafFisi' AND Silindi = 0
    UPDATE dbo.StokHareketleri SET Silindi = 1, SilenKullanici = @Kullanici, SilinenTarih = GETDATE()
    WHERE UstID = @ID AND Silindi = 0
    UPDATE dbo.Fatura SET Silindi = 1, SilenKullanici = @Kullanici, SilinenTarih = GETDATE()
    WHERE FaturaID = @ID
END
GO

-- Soft-deletes one line of an expense slip.
CREATE PROCEDURE dbo.p_MasrafFisi_KalemSil
    @KalemID int = NULL,
    @Kullanici nvarchar(50) = NULL
AS
BEGIN
    SET NOCOUNT ON
    UPDATE dbo.StokHareketleri SET Silindi = 1, SilenKullanici = @Kullanici, SilinenTarih = GETDATE()
    WHERE StokHareketleriID = @KalemID
END
GO

-- Saves one payment row of an expense slip (@ID -1 inserts) with its cash or bank movement and,
-- when @CariID is given, the supplier debit. Returns the FaturaKapali ID.
-- @Tur: 'Kasa' (@KodID = KasaID), 'Banka' (HesapID), 'Pos' (BankaPoslari.PosID) or the credit
-- card (BankaKrediKartlari.KartID); POS and card movements go to the bank account behind them.
CREATE PROCEDURE dbo.p_MasrafFisi_KapaliKismi
    @SubeID int = NULL,
    @HareketTipi nvarchar(10) = NULL,
    @ID int = -1,
    @UstID int = NULL,
    @KodID int = NULL,
    @Kod nvarchar(50) = NULL,
    @Isim nvarchar(200) = NULL,
    @Tutar decimal(18,4) = NULL,
    @Tur nvarchar(20) = NULL,
    @Tarih datetime = NULL,
    @Kullanici nvarchar(50) = NULL,
    @CariID int = NULL
AS
BEGIN
    SET NOCOUNT ON
    DECLARE @BelgeNo nvarchar(50)
    DECLARE @Aciklama nvarchar(500)
    DECLARE @HesapID int
    SELECT @BelgeNo = FaturaNo, @Aciklama = Aciklama1 FROM dbo.Fatura WHERE FaturaID = @UstID

    IF ISNULL(@ID, -1) <= 0
    BEGIN
        INSERT INTO dbo.FaturaKapali (UstID, KodID, Kod, Isim, Tutar, Tur, IslemTarihi, CariID, SubeID, HareketTipi,
            KayitTarihi, KayitYapanKullanici, Silindi)
        VALUES (@UstID, @KodID, @Kod, @Isim, @Tutar, @Tur, @Tarih, @CariID, @SubeID, @HareketTipi,
            GETDATE(), @Kullanici, 0)
        SET @ID = SCOPE_IDENTITY()
    END
    ELSE
        UPDATE dbo.FaturaKapali SET UstID = @UstID, KodID = @KodID, Kod = @Kod, Isim = @Isim, Tutar = @Tutar,
            Tur = @Tur, IslemTarihi = @Tarih, CariID = @CariID, SubeID = @SubeID, HareketTipi = @HareketTipi,
            DuzenlemeTarihi = GETDATE(), DuzenlemeYapanKullanici = @Kullanici
        WHERE ID = @ID

    IF @Tur = 'Kasa'
    BEGIN
        UPDATE dbo.BankaHareketleri SET Silindi = 1, SilenKullanici = @Kullanici, SilinenTarih = GETDATE()
        WHERE UstID = @ID AND IslemTipi = 'MasrafFisi' AND Silindi = 0
        IF EXISTS (SELECT 1 FROM dbo.KasaHareketleri WHERE UstID = @ID AND IslemTipi = 'MasrafFisi' AND Silindi = 0)
            UPDATE dbo.KasaHareketleri SET SubeID = @SubeID, KasaID = @KodID, IslemTarihi = @Tarih,
                HareketTipi = @HareketTipi, BelgeNo = @BelgeNo, Aciklama = @Aciklama, Tutar = @Tutar,
                DuzenlemeTarihi = GETDATE(), DuzenlemeYapanKullanici = @Kullanici
            WHERE UstID = @ID AND IslemTipi = 'MasrafFisi' AND Silindi = 0
        ELSE
            INSERT INTO dbo.KasaHareketleri (SubeID, KasaID, IslemTarihi, IslemTipi, Tip, HareketTipi, BelgeNo, Aciklama,
                Tutar, Dovizli, KayitTarihi, KayitYapanKullanici, Silindi, UstID, Devir)
            VALUES (@SubeID, @KodID, @Tarih, 'MasrafFisi', 'MF', @HareketTipi, @BelgeNo, @Aciklama,
                @Tutar, 0, GETDATE(), @Kullanici, 0, @ID, 0)
    END
    ELSE
    BEGIN
        IF @Tur = 'Banka'
            SET @HesapID = @KodID
        ELSE IF @Tur = 'Pos'
            SELECT @HesapID = HesapID FROM dbo.BankaPoslari WHERE PosID = @KodID
        ELSE
            SELECT @HesapID = HesapID FROM dbo.BankaKrediKartlari WHERE KartID = @KodID
        UPDATE dbo.KasaHareketleri SET Silindi = 1, SilenKullanici = @Kullanici, SilinenTarih = GETDATE()
        WHERE UstID = @ID AND IslemTipi = 'MasrafFisi' AND Silindi = 0
        IF EXISTS (SELECT 1 FROM dbo.BankaHareketleri WHERE UstID = @ID AND IslemTipi = 'MasrafFisi' AND Silindi = 0)
            UPDATE dbo.BankaHareketleri SET HesapID = @HesapID, Tip = @Tur, IslemTarihi = @Tarih, BelgeNo = @BelgeNo,
                GC = 'C', Tutar = @Tutar, Aciklama = @Aciklama, IslemID = @KodID,
                DuzenlemeTarihi = GETDATE(), DuzenlemeYapanKullanici = @Kullanici
            WHERE UstID = @ID AND IslemTipi = 'MasrafFisi' AND Silindi = 0
        ELSE
            INSERT INTO dbo.BankaHareketleri (HesapID, Tip, IslemTarihi, BelgeNo, IslemTipi, GC, Tutar, Aciklama, IslemID,
                KayitTarihi, KayitYapanKullanici, Silindi, UstID, Dovizli)
            VALUES (@HesapID, @Tur, @Tarih, @BelgeNo, 'MasrafFisi', 'C', @Tutar, @Aciklama, @KodID,
                GETDATE(), @Kullanici, 0, @ID, 0)
    END

    IF ISNULL(@CariID, 0) = 0
        UPDATE dbo.CariHareketleri SET Silindi = 1, SilenKullanici = @Kullanici, SilinenTarih = GETDATE()
        WHERE UstID = @ID AND Baglanti = 'MasrafFisiKapali' AND Silindi = 0
    ELSE IF EXISTS (SELECT 1 FROM dbo.CariHareketleri WHERE UstID = @ID AND Baglanti = 'MasrafFisiKapali' AND Silindi = 0)
        UPDATE dbo.CariHareketleri SET CariID = @CariID, SubeID = @SubeID, Tarih = @Tarih, VadeTarihi = @Tarih,
            FisNo = @BelgeNo, Borc = @Tutar, Aciklama = @Aciklama,
            DuzenlemeTarihi = GETDATE(), DuzenlemeYapanKullanici = @Kullanici
        WHERE UstID = @ID AND Baglanti = 'MasrafFisiKapali' AND Silindi = 0
    ELSE
        INSERT INTO dbo.CariHareketleri (UstID, CariID, SubeID, Tarih, VadeTarihi, FisNo, HareketTipi, BA, Borc, Alacak,
            DovizBorc, DovizAlacak, DovizHareketineIsle, Aciklama, Tip, Baglanti, KayitTarihi, KayitYapanKullanici, Silindi)
        VALUES (@ID, @CariID, @SubeID, @Tarih, @Tarih, @BelgeNo, 'MasrafFisi', 'B', @Tutar, 0,
            0, 0, 0, @Aciklama, 'MF', 'MasrafFisiKapali', GETDATE(), @Kullanici, 0)

    SELECT @ID AS ID
END
GO

-- Soft-deletes one payment row with its cash or bank movement and its supplier debit.
CREATE PROCEDURE dbo.p_MasrafFisi_KapaliKalemSil
    @KalemID int = NULL,
    @Kullanici nvarchar(50) = NULL
AS
BEGIN
    SET NOCOUNT ON
    UPDATE dbo.KasaHareketleri SET Silindi = 1, SilenKullanici = @Kullanici, SilinenTarih = GETDATE()
    WHERE UstID = @KalemID AND IslemTipi = 'MasrafFisi' AND Silindi = 0
    UPDATE dbo.BankaHareketleri SET Silindi = 1, SilenKullanici = @Kullanici, SilinenTarih = GETDATE()
    WHERE UstID = @KalemID AND IslemTipi = 'MasrafFisi' AND Silindi = 0
    UPDATE dbo.CariHareketleri SET Silindi = 1, SilenKullanici = @Kullanici, SilinenTarih = GETDATE()
    WHERE UstID = @KalemID AND Baglanti = 'MasrafFisiKapali' AND Silindi = 0
    UPDATE dbo.FaturaKapali SET Silindi = 1, SilenKullanici = @Kullanici, SilinenTarih = GETDATE()
    WHERE ID = @KalemID
END
GO

-- The supplier credit of an expense slip: one CariHareketleri row per slip (UstID = FaturaID,
-- Baglanti 'MasrafFisi'), updated on every save.
CREATE PROCEDURE dbo.p_MasrafFisi_CariHareketiKaydet
    @FaturaID int = NULL,
    @SubeID int = NULL,
    @CariID int = NULL,
    @Tarih datetime = NULL,
    @VadeTarihi datetime = NULL,
    @FisNo nvarchar(50) = NULL,
    @HareketTipi nvarchar(50) = NULL,
    @BA nvarchar(1) = NULL,
    @Borc decimal(18,4) = NULL,
    @Alacak decimal(18,4) = NULL,
    @Aciklama nvarchar(500) = NULL,
    @DovizBorc decimal(18,4) = NULL,
    @DovizAlacak decimal(18,4) = NULL,
    @DovizID int = NULL,
    @PlasiyerID int = NULL,
    @KayitYapanKullanici nvarchar(50) = NULL
AS
BEGIN
    SET NOCOUNT ON
    IF EXISTS (SELECT 1 FROM dbo.CariHareketleri WHERE UstID = @FaturaID AND Baglanti = 'MasrafFisi' AND Silindi = 0)
        UPDATE dbo.CariHareketleri SET CariID = @CariID, SubeID = @SubeID, Tarih = @Tarih, VadeTarihi = @VadeTarihi,
            FisNo = @FisNo, HareketTipi = @HareketTipi, BA = @BA, Borc = @Borc, Alacak = @Alacak, Aciklama = @Aciklama,
            DovizBorc = @DovizBorc, DovizAlacak = @DovizAlacak, DovizID = @DovizID, PlasiyerID = @PlasiyerID,
            DuzenlemeTarihi = GETDATE(), DuzenlemeYapanKullanici = @KayitYapanKullanici
        WHERE UstID = @FaturaID AND Baglanti = 'MasrafFisi' AND Silindi = 0
    ELSE
        INSERT INTO dbo.CariHareketleri (UstID, CariID, SubeID, Tarih, VadeTarihi, FisNo, HareketTipi, BA, Borc, Alacak,
            Aciklama, DovizBorc, DovizAlacak, DovizID, PlasiyerID, DovizHareketineIsle, Tip, Baglanti,
            KayitTarihi, KayitYapanKullanici, Silindi)
        VALUES (@FaturaID, @CariID, @SubeID, @Tarih, @VadeTarihi, @FisNo, @HareketTipi, @BA, @Borc, @Alacak,
            @Aciklama, @DovizBorc, @DovizAlacak, @DovizID, @PlasiyerID, 0, 'MF', 'MasrafFisi',
            GETDATE(), @KayitYapanKullanici, 0)
END
GO

-- A live service card by code, with its VAT rate and price (the purchase price first).
CREATE PROCEDURE dbo.p_MasrafFisi_StokGetir
    @StokKod nvarchar(50) = NULL
AS
BEGIN
    SET NOCOUNT ON
    SELECT TOP 1 S.StokID, S.StokKod, S.StokIsim, S.OlcuBirimi, ISNULL(S.KdvAlis, 0) AS KdvAlis,
        ISNULL((SELECT TOP 1 SF.Fiyat FROM dbo.StokFiyatlar SF WHERE SF.StokID = S.StokID
                ORDER BY CASE WHEN SF.Tip = 'A' THEN 0 ELSE 1 END, SF.Sira), 0) AS HizmetFiyat
    FROM dbo.Stoklar S
    WHERE S.StokKod = @StokKod AND S.Hizmet = 1 AND S.Silindi = 0
END
GO

-- One stock card by ID.
CREATE PROCEDURE dbo.p_StokGetir
    @ID int = NULL
AS
BEGIN
    SET NOCOUNT ON
    SELECT * FROM dbo.Stoklar WHERE StokID = @ID
END
GO

-- An account by code: its ID and warning text.
CREATE PROCEDURE dbo.p_CariGetir
    @CariKodu nvarchar(50) = NULL
AS
BEGIN
    SET NOCOUNT ON
    SELECT CariID, CariKod, CariIsim, UyariMesaji FROM dbo.Cariler WHERE CariKod = @CariKodu
END
GO

-- The general data of an account by ID.
CREATE PROCEDURE dbo.p_CariGenelBilgileriGetir
    @ID int = NULL
AS
BEGIN
    SET NOCOUNT ON
    SELECT CariID, CariKod, CariIsim, Adres, Telefon1, CepTelefonu, VergiDairesi, VergiNumarasi, Il, Ilce, Ulke,
        ISNULL(VadeGunu, 0) AS VadeGunu, ISNULL(Iskonto1, 0) AS Iskonto1
    FROM dbo.Cariler WHERE CariID = @ID
END
GO

-- A group code of a family (Tur), by code; no row when missing.
CREATE PROCEDURE dbo.p_GrupKoduGetir
    @Tur nvarchar(20) = NULL,
    @GrupKod nvarchar(50) = NULL
AS
BEGIN
    SET NOCOUNT ON
    SELECT GrupKodID, Tur, GrupKod, GrupIsim FROM dbo.GrupKodlari WHERE Tur = @Tur AND GrupKod = @GrupKod
END
GO

-- Credit cards; @ID -1 lists all.
CREATE PROCEDURE dbo.p_BankaKrediKartlariGetir
    @ID int = -1
AS
BEGIN
    SET NOCOUNT ON
    SELECT KartID, KartNo, HesapID FROM dbo.BankaKrediKartlari
    WHERE ISNULL(@ID, -1) = -1 OR KartID = @ID
    ORDER BY KartNo
END
GO

-- POS definitions; @ID -1 lists all.
CREATE PROCEDURE dbo.p_BankaPoslariGetir
    @ID int = -1
AS
BEGIN
    SET NOCOUNT ON
    SELECT PosID, PosTanimi, HesapID FROM dbo.BankaPoslari
    WHERE ISNULL(@ID, -1) = -1 OR PosID = @ID
    ORDER BY PosTanimi
END
GO

-- All bank accounts with their bank and branch names.
CREATE PROCEDURE dbo.p_BankaHesaplariGetir_Full
AS
BEGIN
    SET NOCOUNT ON
    SELECT H.HesapID, H.HesapKodu, H.HesapNo, H.IBAN, H.DovizID, B.BankaIsim, BS.SubeIsim
    FROM dbo.BankaHesaplar H
    LEFT JOIN dbo.Bankalar B ON B.BankaID = H.BankaID
    LEFT JOIN dbo.BankaSubeler BS ON BS.BankaSubeID = H.BankaSubeID
    ORDER BY H.HesapKodu
END
GO

-- The parameter rows of a module.
CREATE PROCEDURE dbo.p_StokParametreleri
    @Modul nvarchar(50) = NULL
AS
BEGIN
    SET NOCOUNT ON
    SELECT ParametreAdi, Deger FROM dbo.Parametreler WHERE Modul = @Modul
END
GO
