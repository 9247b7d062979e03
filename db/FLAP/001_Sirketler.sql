-- The FLAP database: the company databases the transfer dialog lists (SirketIsmi = database name).

CREATE TABLE dbo.Sirketler (
    SirketID int IDENTITY(1,1) PRIMARY KEY,
    SirketKodu nvarchar(50) NULL,
    SirketIsmi nvarchar(100) NULL
)
GO
