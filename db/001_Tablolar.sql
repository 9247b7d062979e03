-- Tables of a company database. One script for every company: the transfer bulk-copies tables
-- between companies by column position, so the column order must be the same everywhere.
-- The tables the transfer truncates and bulk-copies (StokBoyutlar, StokBoyutlarGrup,
-- StokBoyutlarDetay, GrupKodlari, Birimler, Bankalar, BankaSubeler, BankaHesaplar, Dovizler) keep
-- plain int keys, so the copied IDs that documents refer to stay the same.

CREATE TABLE dbo.Parametreler (
    ParametreID int IDENTITY(1,1) PRIMARY KEY,
    Modul nvarchar(50) NULL,
    ParametreAdi nvarchar(100) NULL,
    Deger nvarchar(500) NULL
)
GO

CREATE TABLE dbo.KendiServerim (
    ID int IDENTITY(1,1) PRIMARY KEY,
    ServerAdi nvarchar(100) NULL,
    ServerIP nvarchar(100) NULL,
    ServerKulAdi nvarchar(100) NULL,
    ServerSifre nvarchar(100) NULL
)
GO

CREATE TABLE dbo.Kullanicilar (
    KullaniciID int IDENTITY(1,1) PRIMARY KEY,
    KullaniciAdi nvarchar(50) NULL,
    IslemDuzenleme bit NOT NULL DEFAULT (0),
    MasrafFisiKaydet bit NOT NULL DEFAULT (0),
    MasrafFisiDuzenle bit NOT NULL DEFAULT (0),
    MasrafFisiSil bit NOT NULL DEFAULT (0)
)
GO

CREATE TABLE dbo.HataKayitlari (
    ID int IDENTITY(1,1) PRIMARY KEY,
    Tarih nvarchar(50) NULL,
    Form nvarchar(500) NULL,
    Metot nvarchar(200) NULL,
    Surum nvarchar(50) NULL,
    Mesaj nvarchar(max) NULL,
    Detay nvarchar(max) NULL
)
GO

CREATE TABLE dbo.GridAyarlari (
    ID int IDENTITY(1,1) PRIMARY KEY,
    FormAdi nvarchar(500) NULL,
    Anahtar nvarchar(200) NULL,
    KullaniciID int NULL,
    Ayar nvarchar(max) NULL
)
GO

CREATE TABLE dbo.RaporDizaynlari (
    DizaynID int IDENTITY(1,1) PRIMARY KEY,
    DizaynKodu nvarchar(100) NULL,
    Baslik nvarchar(200) NULL,
    Sorgu nvarchar(max) NULL,
    Kolonlar nvarchar(max) NULL
)
GO

CREATE TABLE dbo.Fatura (
    FaturaID int IDENTITY(1,1) PRIMARY KEY,
    SubeID int NULL,
    FaturaTuru nvarchar(2) NULL,
    FaturaTipi nvarchar(2) NULL,
    FaturaNo nvarchar(50) NOT NULL,
    FaturaTarihi datetime NULL,
    FaturaSaati nvarchar(8) NULL,
    VadeGunu int NULL,
    VadeTarihi datetime NULL,
    AK nvarchar(1) NOT NULL,
    GrupKodu1ID int NULL,
    GrupKodu2ID int NULL,
    Muhasebelestirilmis bit NULL,
    FaturasiKesilmis bit NULL,
    FaturasiIptal bit NULL,
    CariHareketineIslensin bit NULL,
    StokHareketineIslensin bit NULL,
    CariDovizHareketineIsle bit NULL,
    IskontoTutari decimal(18,4) NULL,
    IskontoOrani decimal(18,2) NULL,
    Dovizli bit NULL,
    DovizVarsayilanID int NULL,
    DovizVarsayilanKur decimal(18,6) NULL,
    Toplam decimal(18,4) NULL,
    AraToplam decimal(18,4) NULL,
    SatirIskontosu decimal(18,4) NULL,
    HesaplananKdv decimal(18,4) NULL,
    AltIskonto decimal(18,4) NULL,
    TevkifatTutari decimal(18,4) NULL,
    ToplamIskonto decimal(18,4) NULL,
    OdenecekKdv decimal(18,4) NULL,
    GenelToplam decimal(18,4) NULL,
    EkKesintiler decimal(18,4) NULL,
    OtvTutari decimal(18,4) NULL,
    Yuvarlama decimal(18,4) NULL,
    PlasiyerID int NULL,
    CariID int NULL,
    CariIsim nvarchar(200) NULL,
    CariAdres nvarchar(500) NULL,
    CariVergiDairesi nvarchar(100) NULL,
    CariVergiNumarasi nvarchar(50) NULL,
    CariTelefon nvarchar(50) NULL,
    CariCepTelefonu nvarchar(50) NULL,
    CariIlce nvarchar(100) NULL,
    CariIl nvarchar(100) NULL,
    CariUlke nvarchar(100) NULL,
    UlkeKod nvarchar(10) NULL,
    TeslimCariID int NULL,
    TeslimCariIsim nvarchar(200) NULL,
    TeslimCariAdres nvarchar(500) NULL,
    TeslimCariIlce nvarchar(100) NULL,
    TeslimCariIl nvarchar(100) NULL,
    TeslimCariUlke nvarchar(100) NULL,
    TeslimCariTelefon nvarchar(50) NULL,
    TeslimCariCepTelefonu nvarchar(50) NULL,
    Aciklama1 nvarchar(500) NULL,
    Aciklama2 nvarchar(500) NULL,
    Aciklama3 nvarchar(500) NULL,
    Aciklama4 nvarchar(500) NULL,
    Aciklama5 nvarchar(500) NULL,
    Aciklama6 nvarchar(500) NULL,
    EBelge bit NULL,
    Gecici bit NULL,
    GeciciID int NULL,
    GelenIrsaliye bit NULL,
    G_BirimFiyat bit NULL,
    G_FiyatAktar bit NULL,
    G_FiyatOran decimal(18,2) NULL,
    G_FiyatOranArttir bit NULL,
    G_IskontoOrani1 decimal(18,2) NULL,
    G_IskontoOrani2 decimal(18,2) NULL,
    G_IskontoOrani3 decimal(18,2) NULL,
    G_IskontoOrani4 decimal(18,2) NULL,
    G_IskontoOrani5 decimal(18,2) NULL,
    G_IskontoOrani6 decimal(18,2) NULL,
    G_IskontoTutari1 decimal(18,4) NULL,
    G_IskontoTutari2 decimal(18,4) NULL,
    G_IskontoTutari3 decimal(18,4) NULL,
    G_IskontoTutari4 decimal(18,4) NULL,
    G_IskontoTutari5 decimal(18,4) NULL,
    G_IskontoTutari6 decimal(18,4) NULL,
    G_OzelIskonto decimal(18,2) NULL,
    G_OzelIskontoTutar decimal(18,4) NULL,
    GibBelge bit NULL,
    GibBelgeNo nvarchar(50) NULL,
    GibBelgeTipi nvarchar(50) NULL,
    GibBelgeTuru nvarchar(50) NULL,
    ETTN nvarchar(50) NULL,
    KayitTarihi datetime NULL,
    KayitYapanKullanici nvarchar(50) NULL,
    DuzenlemeTarihi datetime NULL,
    DuzenlemeYapanKullanici nvarchar(50) NULL,
    Silindi bit NOT NULL DEFAULT (0),
    SilinenTarih datetime NULL,
    SilenKullanici nvarchar(50) NULL
)
GO

CREATE TABLE dbo.StokHareketleri (
    StokHareketleriID int IDENTITY(1,1) PRIMARY KEY,
    UstID int NULL,
    Sira int NULL,
    SubeID int NULL,
    Tip nvarchar(2) NULL,
    GC nvarchar(1) NULL,
    StokID int NULL,
    StokIsim nvarchar(200) NULL,
    Barkod nvarchar(50) NULL,
    DepoID int NULL,
    Plasiyer int NULL,
    GrupKodu1ID int NULL,
    IslemTarihi datetime NULL,
    BelgeNo nvarchar(50) NULL,
    BelgeTipi nvarchar(50) NULL,
    Miktar decimal(18,4) NULL,
    Birim nvarchar(20) NULL,
    TemelMiktar decimal(18,4) NULL,
    TemelBirim nvarchar(20) NULL,
    Fiyat decimal(18,4) NULL,
    Tutar decimal(18,4) NULL,
    DovizID int NULL,
    DovizFiyat decimal(18,4) NULL,
    DovizTutar decimal(18,4) NULL,
    Kur decimal(18,6) NULL,
    Kdv decimal(18,2) NULL,
    KdvDahil nvarchar(10) NULL,
    KdvTutari decimal(18,4) NULL,
    KdvliBirimFiyat decimal(18,4) NULL,
    KdvliTutar decimal(18,4) NULL,
    KdvsizBirimFiyat decimal(18,4) NULL,
    KdvsizIndirimliBirimFiyat decimal(18,4) NULL,
    Iskonto1 decimal(18,2) NULL DEFAULT (0),
    Iskonto2 decimal(18,2) NULL DEFAULT (0),
    Iskonto3 decimal(18,2) NULL DEFAULT (0),
    Iskonto4 decimal(18,2) NULL DEFAULT (0),
    Iskonto5 decimal(18,2) NULL DEFAULT (0),
    Iskonto6 decimal(18,2) NULL DEFAULT (0),
    IskontoTutar1 decimal(18,4) NULL DEFAULT (0),
    IskontoTutar2 decimal(18,4) NULL DEFAULT (0),
    IskontoTutar3 decimal(18,4) NULL DEFAULT (0),
    IskontoTutar4 decimal(18,4) NULL DEFAULT (0),
    IskontoTutar5 decimal(18,4) NULL DEFAULT (0),
    IskontoTutar6 decimal(18,4) NULL DEFAULT (0),
    IndirimliTutar decimal(18,4) NULL,
    IndirimTutari decimal(18,4) NULL,
    KdvliIndirimliTutar decimal(18,4) NULL,
    Otv decimal(18,2) NULL,
    OtvliBirimFiyat decimal(18,4) NULL,
    OtvliTutar decimal(18,4) NULL,
    OtvTutari decimal(18,4) NULL,
    Vade int NULL,
    TevkifatPay int NULL,
    TevkifatPayda int NULL,
    Aciklama nvarchar(500) NULL,
    Aciklama1 nvarchar(500) NULL,
    Aciklama2 nvarchar(500) NULL,
    Aciklama3 nvarchar(500) NULL,
    Aciklama4 nvarchar(500) NULL,
    Aciklama5 nvarchar(500) NULL,
    Aciklama6 nvarchar(500) NULL,
    Seri nvarchar(10) NULL,
    Islenmis bit NULL,
    AltStokHareketi bit NULL,
    BaglantiID int NULL,
    BaglantiBelgeNo nvarchar(max) NULL,
    OzgulKutle decimal(18,4) NULL,
    KayitTarihi datetime NULL,
    KayitYapanKullanici nvarchar(50) NULL,
    DuzenlemeTarihi datetime NULL,
    DuzenlemeYapanKullanici nvarchar(50) NULL,
    Silindi bit NOT NULL DEFAULT (0),
    SilinenTarih datetime NULL,
    SilenKullanici nvarchar(50) NULL
)
GO

CREATE TABLE dbo.Stoklar (
    StokID int IDENTITY(1,1) PRIMARY KEY,
    Durumu bit NULL,
    KayitTarihi datetime NULL,
    StokKod nvarchar(50) NULL,
    StokIsim nvarchar(200) NULL,
    Barkod nvarchar(50) NULL,
    OlcuBirimi nvarchar(20) NULL,
    DepoID int NULL,
    Hizmet bit NOT NULL DEFAULT (0),
    KdvAlis decimal(18,2) NULL,
    KdvSatis decimal(18,2) NULL,
    Otv decimal(18,2) NULL,
    OtvFiyat decimal(18,4) NULL,
    Oiv decimal(18,2) NULL,
    TevkifatPay int NULL,
    TevkifatPayda int NULL,
    UreticiKodu nvarchar(50) NULL,
    GrupKodu1ID int NULL,
    GrupKodu2ID int NULL,
    GrupKodu3ID int NULL,
    GrupKodu4ID int NULL,
    GrupKodu5ID int NULL,
    GrupKodu6ID int NULL,
    Aciklama1 nvarchar(500) NULL,
    Aciklama2 nvarchar(500) NULL,
    Aciklama3 nvarchar(500) NULL,
    Aciklama4 nvarchar(500) NULL,
    UreticiFirmaID int NULL,
    MarkaID int NULL,
    ModelID int NULL,
    BedenID int NULL,
    RenkID int NULL,
    KaliteID int NULL,
    KayitYapanKullanici nvarchar(50) NULL,
    IskontoAlis1 decimal(18,2) NULL,
    IskontoAlis2 decimal(18,2) NULL,
    IskontoAlis3 decimal(18,2) NULL,
    IskontoAlis4 decimal(18,2) NULL,
    IskontoSatis1 decimal(18,2) NULL,
    IskontoSatis2 decimal(18,2) NULL,
    IskontoSatis3 decimal(18,2) NULL,
    IskontoSatis4 decimal(18,2) NULL,
    VadeGunu int NULL,
    MinimumStok decimal(18,4) NULL,
    MaxsimumStok decimal(18,4) NULL,
    LimitUyarisi bit NULL,
    LimitDisindaIslemiDurdur bit NULL,
    EksiBakiyeUyarisi bit NULL,
    EksiBakiyedeIslemiDurdur bit NULL,
    StokKilitle bit NULL,
    GiristeSeriKullan bit NULL,
    CikistaSeriKullan bit NULL,
    SeriOnDeger nvarchar(50) NULL,
    AnaStokID int NULL,
    TeraziUrunu bit NULL,
    MinFiyat decimal(18,4) NULL,
    VarsayilanDepo int NULL,
    ModelDataTable nvarchar(max) NULL,
    FiyatTipi nvarchar(50) NULL,
    BoyutGrupKodu nvarchar(50) NULL,
    Boyut_Guid nvarchar(50) NULL,
    Silindi bit NOT NULL DEFAULT (0)
)
GO

CREATE TABLE dbo.StokFiyatlar (
    StokFiyatID int IDENTITY(1,1) PRIMARY KEY,
    StokID int NULL,
    Sira int NULL,
    Tip nvarchar(2) NULL,
    DovizKod nvarchar(10) NULL,
    Fiyat decimal(18,4) NULL,
    Tutar decimal(18,4) NULL,
    BirimKodu nvarchar(20) NULL,
    BirimAdi nvarchar(50) NULL,
    KaynakTuru nvarchar(50) NULL,
    KarMarji decimal(18,2) NULL,
    KayitTarihi datetime NULL,
    KayitYapanKullanici nvarchar(50) NULL
)
GO

CREATE TABLE dbo.StokBirim (
    StokBirimID int IDENTITY(1,1) PRIMARY KEY,
    StokID int NULL,
    BirimKodu nvarchar(20) NULL,
    Pay decimal(18,4) NULL,
    Payda decimal(18,4) NULL,
    Barkod nvarchar(50) NULL,
    En decimal(18,4) NULL,
    Boy decimal(18,4) NULL,
    Yukseklik decimal(18,4) NULL,
    Agirlik decimal(18,4) NULL,
    KayitTarihi datetime NULL,
    KayitYapanKullanici nvarchar(50) NULL
)
GO

CREATE TABLE dbo.StokBarkodYazdir (
    ID int IDENTITY(1,1) PRIMARY KEY,
    GuidID nvarchar(36) NULL,
    StokID int NULL,
    SatirAciklama nvarchar(500) NULL,
    Genelaciklama nvarchar(500) NULL,
    UstID int NULL,
    HareketID int NULL
)
GO

CREATE TABLE dbo.StokBoyutlar (
    StokBoyutID int PRIMARY KEY,
    BoyutKod nvarchar(50) NULL,
    BoyutIsim nvarchar(200) NULL
)
GO

CREATE TABLE dbo.StokBoyutlarGrup (
    BoyutGrupID int PRIMARY KEY,
    BoyutGrupKodu nvarchar(50) NULL,
    BoyutGrupIsim nvarchar(200) NULL
)
GO

CREATE TABLE dbo.StokBoyutlarDetay (
    BoyutDetayID int PRIMARY KEY,
    BoyutGrupID int NULL,
    StokBoyutID int NULL,
    Boyut_Guid nvarchar(50) NULL
)
GO

CREATE TABLE dbo.Birimler (
    BirimID int PRIMARY KEY,
    BirimKodu nvarchar(20) NULL,
    BirimAdi nvarchar(50) NULL
)
GO

CREATE TABLE dbo.GrupKodlari (
    GrupKodID int PRIMARY KEY,
    Tur nvarchar(20) NULL,
    GrupKod nvarchar(50) NULL,
    GrupIsim nvarchar(200) NULL
)
GO

CREATE TABLE dbo.Depolar (
    DepoID int IDENTITY(1,1) PRIMARY KEY,
    SubeID int NULL,
    Aktif bit NULL,
    DepoKod nvarchar(50) NULL,
    DepoIsim nvarchar(200) NULL,
    DepoTelefon nvarchar(50) NULL,
    DepoSorumlusu nvarchar(100) NULL,
    DepoAdres nvarchar(500) NULL,
    Kilitli bit NULL,
    EksiBAkiyeUyarisiVerilsin bit NULL,
    EksiBakiyedeIslemiDurdur bit NULL,
    DepoFiyatTipi nvarchar(50) NULL,
    KayitTarihi datetime NULL,
    KayitYapanKullanici nvarchar(50) NULL,
    YetkiliKullanici nvarchar(500) NULL
)
GO

CREATE TABLE dbo.Dovizler (
    DovizID int PRIMARY KEY,
    DovizKod nvarchar(10) NULL,
    DovizIsim nvarchar(50) NULL
)
GO

CREATE TABLE dbo.Plasiyerler (
    PlasiyerID int IDENTITY(1,1) PRIMARY KEY,
    PlasiyerKod nvarchar(50) NULL,
    PlasiyerIsim nvarchar(200) NULL
)
GO

CREATE TABLE dbo.Cariler (
    CariID int IDENTITY(1,1) PRIMARY KEY,
    Durum bit NULL,
    SubelerID int NULL,
    KayitTarihi datetime NULL,
    CariKod nvarchar(50) NULL,
    CariIsim nvarchar(200) NULL,
    Adres nvarchar(500) NULL,
    Ilce nvarchar(100) NULL,
    Il nvarchar(100) NULL,
    Ulke nvarchar(100) NULL,
    Bolge nvarchar(100) NULL,
    VergiDairesi nvarchar(100) NULL,
    VergiNumarasi nvarchar(50) NULL,
    TCKimlikNo nvarchar(20) NULL,
    PostaKodu nvarchar(20) NULL,
    Alici bit NULL,
    Satici bit NULL,
    Personel bit NULL,
    Telefon1 nvarchar(50) NULL,
    Telefon2 nvarchar(50) NULL,
    EMail nvarchar(200) NULL,
    Faks nvarchar(50) NULL,
    CepTelefonu nvarchar(50) NULL,
    WebSite nvarchar(200) NULL,
    GrupKodu1ID int NULL,
    GrupKodu2ID int NULL,
    GrupKodu3ID int NULL,
    GrupKodu4ID int NULL,
    GrupKodu5ID int NULL,
    GrupKodu6ID int NULL,
    HesapTuru nvarchar(50) NULL,
    Kilitli bit NULL,
    KilitAciklamasi nvarchar(500) NULL,
    Dovizli bit NULL,
    DovizID int NULL,
    Iskonto1 decimal(18,2) NULL,
    VadeGunu int NULL,
    ListeFiyat int NULL,
    Aciklama1 nvarchar(500) NULL,
    Aciklama2 nvarchar(500) NULL,
    Aciklama3 nvarchar(500) NULL,
    Aciklama4 nvarchar(500) NULL,
    Aciklama5 nvarchar(500) NULL,
    Aciklama6 nvarchar(500) NULL,
    KrediAsimindaUyar bit NULL,
    KrediAsimindaDurdur bit NULL,
    CekSenetRiski bit NULL,
    RiskLimiti decimal(18,4) NULL,
    CuzdanTipi nvarchar(50) NULL,
    CuzdanSeri nvarchar(20) NULL,
    SeriNo nvarchar(20) NULL,
    NufusTCKimlikNo nvarchar(20) NULL,
    BabaAdi nvarchar(100) NULL,
    AnaAdi nvarchar(100) NULL,
    DogumYeri nvarchar(100) NULL,
    DogumTarihi datetime NULL,
    MedeniHali nvarchar(20) NULL,
    Uyrugu nvarchar(50) NULL,
    Cinsiyeti nvarchar(20) NULL,
    NufusIlce nvarchar(100) NULL,
    NufusIl nvarchar(100) NULL,
    MahalleKoy nvarchar(100) NULL,
    CiltNo nvarchar(20) NULL,
    AileSiraNo nvarchar(20) NULL,
    NufusDairesi nvarchar(100) NULL,
    VerilisNedeni nvarchar(100) NULL,
    KayitYapanKullanici nvarchar(50) NULL,
    AnaCariID int NULL,
    DagitimCariID int NULL,
    ServisPersoneli nvarchar(100) NULL,
    RiskAciklama nvarchar(500) NULL,
    UyariMesaji nvarchar(500) NULL
)
GO

CREATE TABLE dbo.CariHareketleri (
    CariHareketID int IDENTITY(1,1) PRIMARY KEY,
    UstID int NULL,
    CariID int NULL,
    SubeID int NULL,
    Tarih datetime NULL,
    VadeTarihi datetime NULL,
    FisNo nvarchar(50) NULL,
    HareketTipi nvarchar(50) NULL,
    BA nvarchar(1) NULL,
    Borc decimal(18,4) NULL,
    Alacak decimal(18,4) NULL,
    DovizBorc decimal(18,4) NULL,
    DovizAlacak decimal(18,4) NULL,
    Kur decimal(18,6) NULL,
    DovizID int NULL,
    DovizHareketineIsle bit NULL,
    Aciklama nvarchar(500) NULL,
    PlasiyerID int NULL,
    GrupKodu1ID int NULL,
    Tip nvarchar(10) NULL,
    Baglanti nvarchar(50) NULL,
    KayitTarihi datetime NULL,
    KayitYapanKullanici nvarchar(50) NULL,
    DuzenlemeTarihi datetime NULL,
    DuzenlemeYapanKullanici nvarchar(50) NULL,
    Silindi bit NOT NULL DEFAULT (0),
    SilinenTarih datetime NULL,
    SilenKullanici nvarchar(50) NULL
)
GO

CREATE TABLE dbo.CariNotlar (
    Id int IDENTITY(1,1) PRIMARY KEY,
    CariID int NULL,
    [Not] nvarchar(max) NULL,
    KayitTarihi datetime NULL,
    KayitYapanKullanici nvarchar(50) NULL
)
GO

CREATE TABLE dbo.CariTaksitler (
    Id int IDENTITY(1,1) PRIMARY KEY,
    CariID int NULL,
    FaturaID int NULL,
    BelgeNo nvarchar(50) NULL,
    TaksitBaslamaTarihi datetime NULL,
    Tip nvarchar(10) NULL,
    KayitTarihi datetime NULL,
    KayitYapanKullanici nvarchar(50) NULL
)
GO

CREATE TABLE dbo.CariTaksitlerKalem (
    Id int IDENTITY(1,1) PRIMARY KEY,
    Taksit_Id int NULL,
    TaksitSirasi int NULL,
    Tarih datetime NULL,
    Tutar decimal(18,4) NULL,
    Aciklama nvarchar(500) NULL,
    KayitTarihi datetime NULL,
    KayitYapanKullanici nvarchar(50) NULL
)
GO

CREATE TABLE dbo.FaturaKapali (
    ID int IDENTITY(1,1) PRIMARY KEY,
    UstID int NULL,
    KodID int NULL,
    Kod nvarchar(50) NULL,
    Isim nvarchar(200) NULL,
    Tutar decimal(18,4) NULL,
    Tur nvarchar(20) NULL,
    IslemTarihi datetime NULL,
    CariID int NULL,
    SubeID int NULL,
    HareketTipi nvarchar(10) NULL,
    KayitTarihi datetime NULL,
    KayitYapanKullanici nvarchar(50) NULL,
    DuzenlemeTarihi datetime NULL,
    DuzenlemeYapanKullanici nvarchar(50) NULL,
    Silindi bit NOT NULL DEFAULT (0),
    SilinenTarih datetime NULL,
    SilenKullanici nvarchar(50) NULL
)
GO

CREATE TABLE dbo.FaturaKdv (
    ID int IDENTITY(1,1) PRIMARY KEY,
    UstID int NULL,
    Kdv decimal(18,2) NULL,
    KdvTutari decimal(18,4) NULL,
    Matrah decimal(18,4) NULL,
    TevkifatOrani decimal(18,2) NULL,
    TevkifatTutari decimal(18,4) NULL,
    TahakkukEdenKdv decimal(18,4) NULL
)
GO

CREATE TABLE dbo.Kasalar (
    KasaID int IDENTITY(1,1) PRIMARY KEY,
    SubeID int NULL,
    Aktif bit NULL,
    KasaKod nvarchar(50) NULL,
    KasaIsim nvarchar(200) NULL,
    BaslangicTarihi datetime NULL,
    DevirTutari decimal(18,4) NULL,
    DevirTutariDovizli decimal(18,4) NULL,
    Kur decimal(18,6) NULL,
    Dovizli bit NULL,
    DovizID int NULL,
    KayitTarihi datetime NULL,
    KayitYapanKullanici nvarchar(50) NULL
)
GO

CREATE TABLE dbo.KasaHareketleri (
    KasaHareketID int IDENTITY(1,1) PRIMARY KEY,
    SubeID int NULL,
    KasaID int NULL,
    IslemTarihi datetime NULL,
    IslemTipi nvarchar(50) NULL,
    Tip nvarchar(10) NULL,
    HareketTipi nvarchar(10) NULL,
    BelgeNo nvarchar(50) NULL,
    Aciklama nvarchar(500) NULL,
    Tutar decimal(18,4) NULL,
    Dovizli bit NULL,
    DovizTutar decimal(18,4) NULL,
    DovizID int NULL,
    Kur decimal(18,6) NULL,
    RaporKoduID int NULL,
    Plasiyer int NULL,
    KayitTarihi datetime NULL,
    KayitYapanKullanici nvarchar(50) NULL,
    DuzenlemeTarihi datetime NULL,
    DuzenlemeYapanKullanici nvarchar(50) NULL,
    Silindi bit NOT NULL DEFAULT (0),
    SilenKullanici nvarchar(50) NULL,
    SilinenTarih datetime NULL,
    UstID int NULL,
    GuidID uniqueidentifier NULL,
    RefNo nvarchar(50) NULL,
    Devir bit NULL
)
GO

CREATE TABLE dbo.Bankalar (
    BankaID int PRIMARY KEY,
    BankaKod nvarchar(50) NULL,
    BankaIsim nvarchar(200) NULL
)
GO

CREATE TABLE dbo.BankaSubeler (
    BankaSubeID int PRIMARY KEY,
    BankaID int NULL,
    SubeKod nvarchar(50) NULL,
    SubeIsim nvarchar(200) NULL
)
GO

CREATE TABLE dbo.BankaHesaplar (
    HesapID int PRIMARY KEY,
    BankaID int NULL,
    BankaSubeID int NULL,
    HesapKodu nvarchar(50) NULL,
    HesapNo nvarchar(50) NULL,
    IBAN nvarchar(50) NULL,
    DovizID int NULL,
    Aktif bit NULL
)
GO

CREATE TABLE dbo.BankaPoslari (
    PosID int PRIMARY KEY,
    PosTanimi nvarchar(200) NULL,
    HesapID int NULL
)
GO

CREATE TABLE dbo.BankaKrediKartlari (
    KartID int PRIMARY KEY,
    KartNo nvarchar(50) NULL,
    HesapID int NULL
)
GO

CREATE TABLE dbo.BankaHareketleri (
    BankaHareketID int IDENTITY(1,1) PRIMARY KEY,
    HesapID int NULL,
    Tip nvarchar(20) NULL,
    Tip2 nvarchar(20) NULL,
    IslemTarihi datetime NULL,
    BelgeNo nvarchar(50) NULL,
    IslemTipi nvarchar(50) NULL,
    GC nvarchar(1) NULL,
    Tutar decimal(18,4) NULL,
    IslemMasrafi decimal(18,4) NULL,
    RaporKodu1ID int NULL,
    Aciklama nvarchar(500) NULL,
    IslemID int NULL,
    IslemHesapNo nvarchar(50) NULL,
    IslemIBAN nvarchar(50) NULL,
    KayitTarihi datetime NULL,
    KayitYapanKullanici nvarchar(50) NULL,
    DuzenlemeTarihi datetime NULL,
    DuzenlemeYapanKullanici nvarchar(50) NULL,
    Silindi bit NOT NULL DEFAULT (0),
    SilinenTarih datetime NULL,
    SilenKullanici nvarchar(50) NULL,
    Guid uniqueidentifier NULL,
    RefNo nvarchar(50) NULL,
    UstID int NULL,
    Kur decimal(18,6) NULL,
    DovizID int NULL,
    Dovizli bit NULL,
    DovizTutar decimal(18,4) NULL,
    Tutar2 decimal(18,4) NULL,
    EkDurum nvarchar(50) NULL
)
GO
