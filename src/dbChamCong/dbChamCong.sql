-- The tables of the dbChamCong database, one for each entity of ChamCong.Database.dbChamCong.
-- Plain T-SQL, run as one batch (for example through a repository's Execute).

CREATE TABLE dbo.AppLog
    (
      ID INT IDENTITY(1,1) PRIMARY KEY ,
      [Time] DATETIME NULL ,
      DM_AppLog INT NULL ,
      [Log] NVARCHAR(4000) NULL
    );

CREATE TABLE dbo.CaKip
    (
      ID INT IDENTITY(1,1) PRIMARY KEY ,
      Name NVARCHAR(50) NULL ,
      Code NVARCHAR(50) NULL ,
      IDKhuVuc INT NULL ,
      STT INT NULL ,
      [Start] TIME NULL ,
      [End] TIME NULL ,
      RangeToWarningCheckout TIME NULL ,
      State TINYINT NULL ,
      CheckIn_count INT NULL ,
      CheckIn_date INT NULL ,
      CheckOut_count INT NULL ,
      CheckOut_date INT NULL
    );

CREATE TABLE dbo.CaLamViec
    (
      ID INT IDENTITY(1,1) PRIMARY KEY ,
      Name NVARCHAR(50) NULL ,
      Code NVARCHAR(50) NULL ,
      VaoLo_Start TIME NULL ,
      VaoLo_End TIME NULL ,
      RaLo_Start TIME NULL ,
      RaLo_End TIME NULL ,
      LayDen_Start TIME NULL ,
      LayDen_End TIME NULL ,
      TraDen_Start TIME NULL ,
      TraDen_End TIME NULL ,
      BaoCom_Start TIME NULL ,
      BaoCom_End TIME NULL ,
      State TINYINT NULL ,
      [Index] INT NULL ,
      Quet_PhatSinh INT NULL ,
      Ca1 INT NULL ,
      Ca2 INT NULL ,
      Ca3 INT NULL
    );

CREATE TABLE dbo.ChamCong
    (
      ID BIGINT IDENTITY(1,1) PRIMARY KEY ,
      IDNhanVien INT NULL ,
      CheckIn_IDCuaRaVao INT NULL ,
      CheckIn_IDCaLamViec INT NULL ,
      CheckIn_RangeTime TIME NULL ,
      ChecIn_Time DATETIME NULL ,
      DM_PhongBan INT NULL ,
      DM_ChucVu INT NULL ,
      CheckIn_PhatSinh NVARCHAR(50) NULL ,
      CheckOut_IDCuaRaVao INT NULL ,
      CheckOut_IDCaLamViec INT NULL ,
      CheckOut_RangeTime TIME NULL ,
      CheckOut_Time DATETIME NULL ,
      Done BIT NULL ,
      IDKhuVuc INT NULL ,
      [Message] NVARCHAR(500) NULL ,
      CheckOut_PhatSinh NVARCHAR(50) NULL ,
      ngay DATE NULL
    );

CREATE TABLE dbo.CuaRaVao
    (
      ID INT IDENTITY(1,1) PRIMARY KEY ,
      Name NVARCHAR(50) NULL ,
      Code NVARCHAR(50) NULL ,
      State TINYINT NULL ,
      IDKhuVuc INT NULL ,
      MoTa NVARCHAR(50) NULL ,
      IsCheckIn BIT NULL ,
      Quet_count INT NULL ,
      Quet_date DATE NULL ,
      Quet_IDCa INT NULL ,
      Quet_LastTime DATETIME NULL ,
      NameDisplay NVARCHAR(50) NULL ,
      IDManHinh INT NULL ,
      IDViTri INT NULL ,
      [Index] INT NULL ,
      stylecss_count NVARCHAR(500) NULL ,
      stylecss_connection NVARCHAR(500) NULL ,
      stylecss_button NVARCHAR(500) NULL ,
      stylecss_another NVARCHAR(500) NULL ,
      IP NVARCHAR(50) NULL ,
      PORT NVARCHAR(10) NULL
    );

CREATE TABLE dbo.DanhMuc
    (
      ID INT IDENTITY(1,1) PRIMARY KEY ,
      [Key] NVARCHAR(500) NULL ,
      [Value] NVARCHAR(500) NULL ,
      Value2 NVARCHAR(500) NULL ,
      State TINYINT NULL ,
      IDNhomThongKe INT NULL
    );

CREATE TABLE dbo.KhuVuc
    (
      ID INT IDENTITY(1,1) PRIMARY KEY ,
      Name NVARCHAR(50) NULL ,
      SoLuongNguoi INT NULL ,
      State TINYINT NULL ,
      Code NVARCHAR(50) NULL ,
      NeedCheckOut BIT NULL
    );

CREATE TABLE dbo.KhuVuc_ChamCong
    (
      ID INT IDENTITY(1,1) PRIMARY KEY ,
      IDNhanVien INT NULL ,
      IDKhuVuc INT NULL ,
      IDChamCong BIGINT NULL ,
      ngay DATE NULL
    );

CREATE TABLE dbo.ManHinh
    (
      ID INT IDENTITY(1,1) PRIMARY KEY ,
      Name NVARCHAR(50) NULL ,
      Code NVARCHAR(50) NULL ,
      State TINYINT NULL ,
      IDViTri INT NULL
    );

CREATE TABLE dbo.NhanVien
    (
      ID INT IDENTITY(1,1) PRIMARY KEY ,
      HoTen NVARCHAR(500) NULL ,
      HinhAnh NVARCHAR(500) NULL ,
      SoSoLuong NVARCHAR(10) NULL ,
      Nu BIT NULL ,
      NgaySinh DATE NULL ,
      KetHon BIT NULL ,
      NoiSinh NVARCHAR(500) NULL ,
      DiaChi NVARCHAR(500) NULL ,
      TenThuongGoi NVARCHAR(500) NULL ,
      TamTru NVARCHAR(500) NULL ,
      Phone NVARCHAR(50) NULL ,
      HomePhone NVARCHAR(50) NULL ,
      Email NVARCHAR(50) NULL ,
      ChieuCao FLOAT NULL ,
      CanNang FLOAT NULL ,
      GhiChu NVARCHAR(500) NULL ,
      CMND_So NVARCHAR(50) NULL ,
      CMND_NgayCap DATE NULL ,
      CMND_NoiCap NVARCHAR(500) NULL ,
      DM_SucKhoe INT NULL ,
      System_Username NVARCHAR(50) NULL ,
      System_Password NVARCHAR(50) NULL ,
      System_Active BIT NULL ,
      MCC_UserID INT NULL ,
      MCC_CardNumber INT NULL ,
      DM_ChucVu INT NULL ,
      DM_PhongBan INT NULL ,
      DM_QuocTich INT NULL ,
      DM_DanToc INT NULL ,
      DM_HocVan INT NULL ,
      DM_TonGiao INT NULL ,
      DM_NgoaiNgu INT NULL ,
      DM_ChuyenMon INT NULL ,
      DM_TinHoc INT NULL ,
      DM_TrangThaiLamViec INT NULL ,
      State TINYINT NULL ,
      MCC_Sync BIT NULL ,
      MCC_IDSync NVARCHAR(2000) NULL
    );

CREATE TABLE dbo.NhomThongKe
    (
      ID INT IDENTITY(1,1) PRIMARY KEY ,
      Code NVARCHAR(50) NULL ,
      Name NVARCHAR(50) NULL ,
      SoLuong INT NULL ,
      IDCa INT NULL ,
      [Date] DATE NULL
    );

CREATE TABLE dbo.NhomThongKe_ChucVu
    (
      ID INT IDENTITY(1,1) PRIMARY KEY ,
      IDNhomThongKe INT NULL ,
      DM_ChucVu INT NULL
    );

CREATE TABLE dbo.RoleDefault
    (
      ID INT IDENTITY(1,1) PRIMARY KEY ,
      DM_Role INT NULL
    );

CREATE TABLE dbo.ThongKe
    (
      ID INT IDENTITY(1,1) PRIMARY KEY ,
      [Date] DATE NULL ,
      IDKhuVuc INT NULL ,
      IDCuaRaVao INT NULL ,
      SoLuong INT NULL
    );

CREATE TABLE dbo.UserRole
    (
      ID INT IDENTITY(1,1) PRIMARY KEY ,
      IDNhanVien INT NULL ,
      DM_Role INT NULL
    );

CREATE TABLE dbo.ViTri
    (
      ID INT IDENTITY(1,1) PRIMARY KEY ,
      Name NVARCHAR(50) NULL ,
      Code NVARCHAR(50) NULL ,
      State TINYINT NULL ,
      IDKhuVuc INT NULL
    );

CREATE TABLE dbo.data_excel
    (
      STT NVARCHAR(50) NULL ,
      SSL INT NULL ,
      HoTen NVARCHAR(500) NULL ,
      DonVi NVARCHAR(500) NULL ,
      ChucVu NVARCHAR(500) NULL ,
      GhiChu NVARCHAR(500) NULL
    );
