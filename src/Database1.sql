CREATE TABLE [dbo].[User] (
    [id]        INT IDENTITY (1, 1) NOT NULL PRIMARY KEY,
    [name]      NVARCHAR (50) NULL,
    [famili]    NVARCHAR (50) NULL,
    [username]  NVARCHAR (50) NULL,
    [password]  NVARCHAR (50) NULL,
    [tel]       NVARCHAR (50) NULL,
    [email]     NVARCHAR (50) NULL,
    [Masoliyat] NVARCHAR (50) NULL,
    [Address]   NTEXT NULL
);
