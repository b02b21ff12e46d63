/*
 * Adds NhanVien-specific database work on top of the generic Repository: calls to stored
 * procedures for XML sync, search and check-in, a duplicate check, a login lookup and two
 * multi-row MERGE statements. UpdateAndSync and SycDataToMcc build their VALUES lists the same
 * way. Each row's fields go through AddRowParameters, which registers uniquely named parameters on
 * one shared DynamicParameters object and returns the placeholder tuple, so the SQL text carries
 * parameter names rather than values. UpdateAndSync splits its input into chunks of 50 and runs
 * one MERGE per chunk, while SycDataToMcc sends its whole list in one statement. ChamCong looks up
 * a CaLamViec through CacheHelper before it calls SP_ChamCong_Checkin.
 */
namespace ChamCong.Database.dbChamCong
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Dapper;

    public class NhanVienRepository : Repository<NhanVienEntity>
    {
        public override string NameConnectionStringConfig
        {
            get
            {
                return dbChamCong_NameConnectionStringConfig.NameConnectionStringConfig;
            }
        }

        public string CreateXmlToSync()
        {
            // Returns the first string the procedure yields, or null when it yields none; the ?.
            // also passes a null result through.
            return Query<string>("SP_CreateXmlToSync",commandType: System.Data.CommandType.StoredProcedure)?.FirstOrDefault();
        }

        public Nullable<int> SynDataFromClient(string xml)
        {
            // Sends the XML as @xml; the first value returned becomes the result, and null is
            // returned when there is none.
            var res = ExecuteProcData<Nullable<int>>("SP_Server_Sync_NhanVien", new { xml });
            return res?.FirstOrDefault();
        }

        /// <summary>
        /// Returns another NhanVien row, not State 0, that already uses nv's SoSoLuong or
        /// MCC_CardNumber, or null when there is none.
        /// </summary>
        public NhanVienEntity check(NhanVienEntity nv)
        {
            // ID <> @ID skips nv's own row. @SoSoLuong is left-padded with zeros to five
            // characters before comparing, so '42' matches '00042', the form UpdateAndSync stores;
            // a longer value keeps only its last five characters. Rows with a null State are still
            // included.
            string sql = "\nSELECT TOP 1\n        *\nFROM    dbo.NhanVien\nWHERE   ID <> @ID\n        AND ( SoSoLuong = RIGHT('00000'+@SoSoLuong, 5)\n              OR MCC_CardNumber = @MCC_CardNumber\n            )\n        AND (State <> 0 OR STATE IS NULL)\n";
            return this.Query(sql, nv)?.FirstOrDefault();
        }

        /// <summary>
        /// Number of batches needed for all items in groups of row, rounded up: 120 items with row
        /// 50 gives ceil(2.4) = 3, and 0 items gives 0. A row of 0 produces infinity or NaN, which
        /// Convert.ToInt32 rejects with an OverflowException.
        /// </summary>
        public static int GetCount(int all, int row)
        {
            return Convert.ToInt32(Math.Ceiling(((1f * all) / row)));
        }

        /// <summary>
        /// Upserts lst into dbo.NhanVien in batches and returns the OUTPUT rows of every batch
        /// mapped to NhanVienSync; an empty list runs no query and returns an empty list.
        /// </summary>
        public List<NhanVienSync> UpdateAndSync(List<NhanVienEntity> lst)
        {
            // Each row uses 38 parameters, so 50 rows make 1,900 per command, under SQL Server's
            // limit of 2,100; a maxRow above 55 would go past it.
            int maxRow = 50;
            // For example 120 rows give step 3, with batches of 50, 50 and 20.
            int step = GetCount(lst.Count, maxRow);
            List<NhanVienSync> syncs = new List<NhanVienSync>();
            for (int i = 0; i < step; i++)
            {
                // Batch i covers list positions 50*i through 50*i+49; the last batch may be
                // shorter.
                var nhanViens = lst.Skip(maxRow * i).Take(maxRow);
                // A new DynamicParameters for each batch matters because the row index r restarts
                // at 0 in every batch, so names such as @p0_0 repeat from batch to batch.
                var parameters = new DynamicParameters();
                // The argument order must match the column list of INSERT @tmp below, because each
                // tuple's placeholders are matched by position.
                var rows = nhanViens.Select((q, r) => AddRowParameters(parameters, r, q.HoTen, q.HinhAnh, q.SoSoLuong, q.Nu, q.NgaySinh, q.KetHon, q.NoiSinh, q.DiaChi, q.TenThuongGoi, q.TamTru, q.Phone, q.HomePhone, q.Email, q.ChieuCao, q.CanNang, q.GhiChu, q.CMND_So, q.CMND_NgayCap, q.CMND_NoiCap, q.DM_SucKhoe, q.System_Username, q.System_Password, q.System_Active, q.MCC_UserID, q.MCC_CardNumber, q.DM_ChucVu, q.DM_PhongBan, q.DM_QuocTich, q.DM_DanToc, q.DM_HocVan, q.DM_TonGiao, q.DM_NgoaiNgu, q.DM_ChuyenMon, q.DM_TinHoc, q.DM_TrangThaiLamViec, q.State, q.MCC_Sync, q.MCC_IDSync)).ToList();
                // Loads the batch into the table variable @tmp, then MERGEs it into dbo.NhanVien
                // on SoSoLuong padded to five characters, so '7' matches a stored '00007'. Both
                // branches store the padded value and set HinhAnh from it ('00007.jpg'). They take
                // MCC_UserID from SoSoLuong cast to INT, cast MCC_CardNumber to INT and set State
                // to 1, so the caller's HinhAnh, MCC_UserID and State go unused. An update keeps
                // the caller's MCC_Sync and MCC_IDSync only while the stored user ID and card
                // number equal the new ones; otherwise they reset to 0 and NULL, as every insert
                // does.
                string sql = @"
DECLARE @tmp TABLE
    (
      [HoTen] [NVARCHAR](500) NULL ,
      [HinhAnh] [NVARCHAR](500) NULL ,
      [SoSoLuong] [NVARCHAR](10) NULL ,
      [Nu] [BIT] NULL ,
      [NgaySinh] [DATE] NULL ,
      [KetHon] [BIT] NULL ,
      [NoiSinh] [NVARCHAR](500) NULL ,
      [DiaChi] [NVARCHAR](500) NULL ,
      [TenThuongGoi] [NVARCHAR](500) NULL ,
      [TamTru] [NVARCHAR](500) NULL ,
      [Phone] [NVARCHAR](50) NULL ,
      [HomePhone] [NVARCHAR](50) NULL ,
      [Email] [NVARCHAR](50) NULL ,
      [ChieuCao] [FLOAT] NULL ,
      [CanNang] [FLOAT] NULL ,
      [GhiChu] [NVARCHAR](500) NULL ,
      [CMND_So] [NVARCHAR](50) NULL ,
      [CMND_NgayCap] [DATE] NULL ,
      [CMND_NoiCap] [NVARCHAR](500) NULL ,
      [DM_SucKhoe] [INT] NULL ,
      [System_Username] [NVARCHAR](50) NULL ,
      [System_Password] [NVARCHAR](50) NULL ,
      [System_Active] [BIT] NULL ,
      [MCC_UserID] [NVARCHAR](10) NULL ,
      [MCC_CardNumber] [NVARCHAR](50) NULL ,
      [DM_ChucVu] [INT] NULL ,
      [DM_PhongBan] [INT] NULL ,
      [DM_QuocTich] [INT] NULL ,
      [DM_DanToc] [INT] NULL ,
      [DM_HocVan] [INT] NULL ,
      [DM_TonGiao] [INT] NULL ,
      [DM_NgoaiNgu] [INT] NULL ,
      [DM_ChuyenMon] [INT] NULL ,
      [DM_TinHoc] [INT] NULL ,
      [DM_TrangThaiLamViec] [INT] NULL ,
      [State] TINYINT NULL ,
      [MCC_Sync] [BIT] NULL ,
      [MCC_IDSync] [NVARCHAR](2000) NULL
    )
 
INSERT  @tmp
        ( HoTen ,
          HinhAnh ,
          SoSoLuong ,
          Nu ,
          NgaySinh ,
          KetHon ,
          NoiSinh ,
          DiaChi ,
          TenThuongGoi ,
          TamTru ,
          Phone ,
          HomePhone ,
          Email ,
          ChieuCao ,
          CanNang ,
          GhiChu ,
          CMND_So ,
          CMND_NgayCap ,
          CMND_NoiCap ,
          DM_SucKhoe ,
          System_Username ,
          System_Password ,
          System_Active ,
          MCC_UserID ,
          MCC_CardNumber ,
          DM_ChucVu ,
          DM_PhongBan ,
          DM_QuocTich ,
          DM_DanToc ,
          DM_HocVan ,
          DM_TonGiao ,
          DM_NgoaiNgu ,
          DM_ChuyenMon ,
          DM_TinHoc ,
          DM_TrangThaiLamViec ,
          State ,
          MCC_Sync ,
          MCC_IDSync
        )
VALUES  " + string.Join(",", rows) + @"

DECLARE @userdata TABLE
    (
      CardNo NVARCHAR(50) ,
      SoSoLuong NVARCHAR(50) ,
      Sync BIT
    )

MERGE dbo.NhanVien T
USING @tmp S
ON T.SoSoLuong = RIGHT('00000' + S.SoSoLuong, 5)
WHEN MATCHED THEN
    UPDATE SET HoTen = S.HoTen ,
               HinhAnh = RIGHT('00000' + S.SoSoLuong + '.jpg', 9) ,
               SoSoLuong = RIGHT('00000' + S.SoSoLuong, 5) ,
               Nu = S.Nu ,
               NgaySinh = S.NgaySinh ,
               KetHon = S.KetHon ,
               NoiSinh = S.NoiSinh ,
               DiaChi = S.DiaChi ,
               TenThuongGoi = S.TenThuongGoi ,
               TamTru = S.TamTru ,
               Phone = S.Phone ,
               HomePhone = S.HomePhone ,
               Email = S.Email ,
               ChieuCao = S.ChieuCao ,
               CanNang = S.CanNang ,
               GhiChu = S.GhiChu ,
               CMND_So = S.CMND_So ,
               CMND_NgayCap = S.CMND_NgayCap ,
               CMND_NoiCap = S.CMND_NoiCap ,
               DM_SucKhoe = S.DM_SucKhoe ,
               System_Username = S.System_Username ,
               System_Password = S.System_Password ,
               System_Active = S.System_Active ,
               MCC_UserID = CAST(S.SoSoLuong AS INT) ,
               MCC_CardNumber = CAST(S.MCC_CardNumber AS INT) ,
               DM_ChucVu = S.DM_ChucVu ,
               DM_PhongBan = S.DM_PhongBan ,
               DM_QuocTich = S.DM_QuocTich ,
               DM_DanToc = S.DM_DanToc ,
               DM_HocVan = S.DM_HocVan ,
               DM_TonGiao = S.DM_TonGiao ,
               DM_NgoaiNgu = S.DM_NgoaiNgu ,
               DM_ChuyenMon = S.DM_ChuyenMon ,
               DM_TinHoc = S.DM_TinHoc ,
               State = 1,
               DM_TrangThaiLamViec = S.DM_TrangThaiLamViec ,
               MCC_Sync = IIF(T.MCC_UserID <> CAST(S.SoSoLuong AS INT)
               OR T.MCC_CardNumber <> CAST(S.MCC_CardNumber AS INT), 0, S.MCC_Sync) ,
               MCC_IDSync = IIF(T.MCC_UserID <> CAST(S.SoSoLuong AS INT)
               OR T.MCC_CardNumber <> CAST(S.MCC_CardNumber AS INT), NULL, S.MCC_IDSync)
WHEN NOT MATCHED BY TARGET THEN
    INSERT ( HoTen , HinhAnh , SoSoLuong , Nu , NgaySinh , KetHon , NoiSinh , DiaChi , TenThuongGoi , TamTru , Phone , HomePhone , Email , ChieuCao , CanNang , GhiChu , CMND_So , CMND_NgayCap , CMND_NoiCap , DM_SucKhoe , System_Username , System_Password , System_Active , MCC_UserID , MCC_CardNumber , DM_ChucVu , DM_PhongBan , DM_QuocTich , DM_DanToc , DM_HocVan , DM_TonGiao , DM_NgoaiNgu , DM_ChuyenMon , DM_TinHoc , DM_TrangThaiLamViec , State , MCC_Sync , MCC_IDSync )
    VALUES ( S.HoTen , RIGHT('00000' + S.SoSoLuong + '.jpg', 9) , RIGHT('00000' + S.SoSoLuong, 5) , S.Nu , S.NgaySinh , S.KetHon , S.NoiSinh , S.DiaChi , S.TenThuongGoi 
, S.TamTru , S.Phone , S.HomePhone , S.Email , S.ChieuCao , S.CanNang , S.GhiChu , S.CMND_So , S.CMND_NgayCap , S.CMND_NoiCap , S.DM_SucKhoe , S.System_Username 
, S.System_Password , S.System_Active , CAST(S.SoSoLuong AS INT) , CAST(S.MCC_CardNumber AS INT) , S.DM_ChucVu , S.DM_PhongBan , S.DM_QuocTich , S.DM_DanToc 
, S.DM_HocVan , S.DM_TonGiao , S.DM_NgoaiNgu , S.DM_ChuyenMon , S.DM_TinHoc , S.DM_TrangThaiLamViec , 1 , 0 , NULL )
OUTPUT
    Inserted.MCC_CardNumber ,
    Inserted.MCC_UserID ,
    Inserted.MCC_Sync
    INTO @userdata;

SELECT  *
FROM    @userdata
";
                // OUTPUT fills @userdata with one row per updated or inserted NhanVien, holding
                // the values after the MERGE. A SoSoLuong or MCC_CardNumber that is not numeric
                // makes a CAST fail, so Query throws and the method returns nothing. When the
                // stored user ID or card number is NULL, the IIF test is not true, so the caller's
                // sync values are kept.
                syncs.AddRange(NewConnection.Query<NhanVienSync>(sql, parameters)?.ToList());
            }
            return syncs;
        }

        private static string AddRowParameters(DynamicParameters parameters, int row, params object[] values)
        {
            var names = new string[values.Length];
            for (int c = 0; c < values.Length; c++)
            {
                names[c] = "@p" + row + "_" + c;
                parameters.Add(names[c], values[c]);
            }
            return "( " + string.Join(", ", names) + " )";
        }

        public List<NhanVienSearchEntity> Search(string text, int? DM_PhongBan, int? DM_ChucVu)
        {
            return NewConnection.Query<NhanVienSearchEntity>("SP_NhanVien_Search", new {text, DM_PhongBan, DM_ChucVu}, commandType: System.Data.CommandType.StoredProcedure)?.ToList();
        }

        /// <summary>
        /// Writes MCC_Sync and MCC_IDSync back for each listed NhanVien in a single statement,
        /// matching SoSoLuong exactly as given, without the five-character padding UpdateAndSync
        /// uses. It returns true when at least one row was affected; a null or empty list returns
        /// false without touching the database.
        /// </summary>
        public bool SycDataToMcc(List<NhanVienEntity> nhanViens)
        {
            if (nhanViens != null && nhanViens.Any())
            {
                var parameters = new DynamicParameters();
                // There is no batching here, so the parameter count grows by 3 for each row toward
                // SQL Server's cap of 2,100 per request.
                var rows = nhanViens.Select((q, r) => AddRowParameters(parameters, r, q.SoSoLuong, q.MCC_Sync, q.MCC_IDSync)).ToList();
                // The tuples fill @tmp in the order SoSoLuong, Sync, SyncID, matching the
                // arguments above; since the MERGE has no insert branch, rows whose SoSoLuong is
                // missing from dbo.NhanVien are skipped.
                string sql = @"
DECLARE @tmp TABLE
    (
      SoSoLuong NVARCHAR(50) ,
      Sync BIT ,
      SyncID NVARCHAR(MAX)
    )

INSERT  @tmp
        ( SoSoLuong, Sync, SyncID )
VALUES  " + string.Join(",", rows) + @"

MERGE dbo.NhanVien T
USING @tmp S
ON S.SoSoLuong = T.SoSoLuong
WHEN MATCHED THEN
    UPDATE SET T.MCC_Sync = S.Sync ,
               T.MCC_IDSync = S.SyncID;
" ;
                return this.Execute(sql, parameters) > 0;
            }
            return false;
        }

        /// <summary>
        /// Sends a check-in for logRecord at code_cua and returns the procedure's three result
        /// sets. If anything throws, the failure is logged and the method returns null instead of
        /// rethrowing.
        /// </summary>
        public ChamCongResult ChamCong(ChamCong.Entity.RTLogRecord logRecord,string code_cua)
        {
            try
            {
                // Finds the CaLamViec for the VaoLo action at the record's time; when none is
                // found, IDCaKip falls back to 0.
                var ca = CacheHelper.GetCaLamViec(eCaLamViec_Action.VaoLo, logRecord.Time,out _);
                // code is the part of code_cua before the first dot, so 'A1.02' gives 'A1', and a
                // value with no dot passes through whole; a null code_cua throws here and lands in
                // the catch. logRecord.Time fills both @date and @time.
                var p = new
                {
                    id = logRecord.IDEmployee,
                    code_cua = code_cua,
                    code = code_cua.Split('.')[0],
                    date = logRecord.Time,
                    time = logRecord.Time,
                    IDCaKip = ca?.CaLamViecEntity?.ID ?? 0,
                };
                ClassLibraryHelper.LogExtention.LogToDebug(p);
                // The result sets must be read in the order the procedure emits them: CuaRaVao
                // rows, then one CodePs string, then the ThongKes rows, also mapped onto
                // CuaRaVaoEntity. The using disposes the reader at the end.
                using (var multi = NewConnection.QueryMultiple("SP_ChamCong_Checkin", p, commandType: System.Data.CommandType.StoredProcedure))
                {
                    var cuaRaVaos = multi.Read<CuaRaVaoEntity>()?.ToList();
                    // Only the first value of the second set is kept, and it is null when that set
                    // is empty.
                    var CodePs = multi.Read<string>()?.FirstOrDefault();
                    var thongKes = multi.Read<CuaRaVaoEntity>()?.ToList();
                    return new ChamCongResult() { CuaRaVaos = cuaRaVaos, CodePs = CodePs, ThongKes = thongKes };
                }
            }
            catch (Exception ex)
            {
                // Both logs put the recorded commands from DatabaseConnectionBase.GetCommands
                // ahead of the exception, and the method then goes on to return null.
                ClassLibraryHelper.LogExtention.LogToDebug(DatabaseConnectionBase.GetCommands() + ex);
                ClassLibraryHelper.LogExtention.LogToFile(DatabaseConnectionBase.GetCommands() + ex);
            }
            return null;
        }

        public NhanVienEntity Login(string Username, string Password)
        {
            return GetFirst(@"WHERE  System_Username = @Username
        AND System_Password = @Password
        AND System_Active = 1
        AND State = 1", param: new { Username, Password });
        }
    }
}
