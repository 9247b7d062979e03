-- Rows every company starts with: the user the program logs in with and the parameter rows the
-- screens read. No business rows (customers, stock, documents, cash boxes) are shipped.

INSERT INTO dbo.Kullanicilar (KullaniciAdi, IslemDuzenleme, MasrafFisiKaydet, MasrafFisiDuzenle, MasrafFisiSil) VALUES ('ADMIN', 0, 1, 1, 1)
INSERT INTO dbo.Parametreler (Modul, ParametreAdi, Deger) VALUES ('Stok', 'DepoKullan', 'H')
INSERT INTO dbo.Parametreler (Modul, ParametreAdi, Deger) VALUES ('Genel', 'RaporlardaTarihKriteri', 'H')
INSERT INTO dbo.Parametreler (Modul, ParametreAdi, Deger) VALUES ('SatisFaturasi', 'ListeYaziFontu', '9')
INSERT INTO dbo.Parametreler (Modul, ParametreAdi, Deger) VALUES ('SatisIrsaliyesi', 'ListeYaziFontu', '9')
INSERT INTO dbo.Parametreler (Modul, ParametreAdi, Deger) VALUES ('AlinanSiparis', 'ListeYaziFontu', '9')
INSERT INTO dbo.Parametreler (Modul, ParametreAdi, Deger) VALUES ('Talep', 'ListeYaziFontu', '9')
INSERT INTO dbo.Parametreler (Modul, ParametreAdi, Deger) VALUES ('AmbarCikis', 'ListeYaziFontu', '9')
INSERT INTO dbo.Parametreler (Modul, ParametreAdi, Deger) VALUES ('SatisFaturasi', 'Ondalik', '2')
INSERT INTO dbo.Parametreler (Modul, ParametreAdi, Deger) VALUES ('SatisFaturasi', 'GenelToplamOndalik', '2')
INSERT INTO dbo.Parametreler (Modul, ParametreAdi, Deger) VALUES ('SatisFaturasi', 'OndalikFiyat', '2')
INSERT INTO dbo.Parametreler (Modul, ParametreAdi, Deger) VALUES ('AlisFaturasi', 'Ondalik', '2')
INSERT INTO dbo.Parametreler (Modul, ParametreAdi, Deger) VALUES ('AlisFaturasi', 'GenelToplamOndalik', '2')
INSERT INTO dbo.Parametreler (Modul, ParametreAdi, Deger) VALUES ('AlisFaturasi', 'OndalikFiyat', '2')
INSERT INTO dbo.Parametreler (Modul, ParametreAdi, Deger) VALUES ('Kasa', 'VarsayilanKasa', '1')
INSERT INTO dbo.Parametreler (Modul, ParametreAdi, Deger) VALUES ('Genel', 'StokIstSonXKayit', '10')
INSERT INTO dbo.Parametreler (Modul, ParametreAdi, Deger) VALUES ('Genel', 'SiaprisveTalebiIstatistigeDahilEt', 'E')
GO
