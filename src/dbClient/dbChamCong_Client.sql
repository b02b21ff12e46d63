-- The tables of the dbChamCong_Client database: run dbChamCong.sql on it first, then this file,
-- each as one batch (for example through a dbClient repository's Execute). It gives ChamCong,
-- CuaRaVao and NhanVien the columns of the entities of ChamCong.Database.dbClient.

ALTER TABLE dbo.ChamCong DROP COLUMN ChecIn_Time;
ALTER TABLE dbo.ChamCong ADD CheckIn_Time DATETIME NULL;
ALTER TABLE dbo.ChamCong ADD Syc_ID UNIQUEIDENTIFIER NULL;
ALTER TABLE dbo.ChamCong ADD Syc_State BIT NULL;

ALTER TABLE dbo.CuaRaVao DROP COLUMN PORT;
ALTER TABLE dbo.CuaRaVao ADD PORT INT NULL;
ALTER TABLE dbo.CuaRaVao ADD TimeToReset TIME NULL;
ALTER TABLE dbo.CuaRaVao ADD TimeToClear TIME NULL;
ALTER TABLE dbo.CuaRaVao ADD Quet_PhatSinh NVARCHAR(50) NULL;

ALTER TABLE dbo.NhanVien ADD Syc_ID UNIQUEIDENTIFIER NULL;
ALTER TABLE dbo.NhanVien ADD Syc_State BIT NULL;
ALTER TABLE dbo.NhanVien ADD MCC_Face NVARCHAR(4000) NULL;
ALTER TABLE dbo.NhanVien ADD MCC_Length INT NULL;
