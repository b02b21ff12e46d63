using System;
using System.Collections.Generic;
using System.Linq;
using ChamCong.Database.dbChamCong;
using ChamCong.Entity;
using Xunit;

namespace ChamCong.Database.Tests
{
    public class CacheAndServerTests
    {
        /// <summary>
        /// Builds a time of day from hours and minutes, e.g. T(13, 30) is 13:30.
        /// </summary>
        static TimeSpan T(int hours, int minutes = 0) => new TimeSpan(hours, minutes, 0);

        /// <summary>
        /// Three shifts, CA3's check-in window and CA2's exit window past midnight; a check-in
        /// door Cua01, an exit door Cua02, and two catalogue rows.
        /// </summary>
        public CacheAndServerTests()
        {
            TestDb.Clear("CaLamViec", "CuaRaVao", "DanhMuc");
            var repo = new CaLamViecRepository();
            // Two of these windows pass midnight, CA3's check-in (21:00 to 01:00) and CA2's exit
            // (21:00 to 01:00), so their End is smaller than their Start.
            repo.Execute("INSERT INTO dbo.CaLamViec (Code, [Index], VaoLo_Start, VaoLo_End, RaLo_Start, RaLo_End, State) VALUES (@Code, @Index, @VaoLo_Start, @VaoLo_End, @RaLo_Start, @RaLo_End, 1)", new[]
            {
                new CaLamViecEntity { Code = "CA3", Index = 3, VaoLo_Start = T(21), VaoLo_End = T(1), RaLo_Start = T(5), RaLo_End = T(7) },
                new CaLamViecEntity { Code = "CA1", Index = 1, VaoLo_Start = T(5), VaoLo_End = T(7), RaLo_Start = T(13), RaLo_End = T(15) },
                new CaLamViecEntity { Code = "CA2", Index = 2, VaoLo_Start = T(13), VaoLo_End = T(15), RaLo_Start = T(21), RaLo_End = T(1) },
            });
            repo.Execute("INSERT INTO dbo.CuaRaVao (Code, IsCheckIn, State) VALUES (@Code, @IsCheckIn, 1)", new[]
            {
                new CuaRaVaoEntity { Code = "Cua01", IsCheckIn = true },
                new CuaRaVaoEntity { Code = "Cua02", IsCheckIn = null },
            });
            repo.Execute("INSERT INTO dbo.DanhMuc ([Key], Value, State) VALUES (@Key, @Value, @State)", new[]
            {
                new DanhMucEntity { Key = "DM_PhongBan", Value = "Kho", State = 1 },
                new DanhMucEntity { Key = "DM_PhongBan", Value = "Cũ", State = 0 },
            });
            // The CacheHelper lookups in the tests run after this reload, and the second test
            // reloads again after adding its own row.
            Assert.True(CacheHelper.ReloadCache());
        }

        /// <summary>
        /// A null result gives a null code, so Assert.Equal reports the mismatch instead of
        /// throwing NullReferenceException.
        /// </summary>
        static string Code(TimeCaLamViec item) => item?.CaLamViecEntity.Code;

        [Fact]
        public void The_cache_picks_the_shift_and_working_date_of_a_scan()
        {
            // The expected ID is read back from the table because the database assigns IDs.
            Assert.Equal(new DanhMucRepository().GetFirst("Value = 'Kho'").ID, CacheHelper.GetDanhMucID(eDanhMuc.DM_PhongBan, "Kho"));
            Assert.Equal(0, CacheHelper.GetDanhMucID(eDanhMuc.DM_PhongBan, "Cũ"));
            Assert.Equal(eCaLamViec_Action.VaoLo, CacheHelper.GetActionCaLamViec("Cua01"));
            Assert.Equal(eCaLamViec_Action.RaLo, CacheHelper.GetActionCaLamViec("Cua02"));
            // Assert.Throws matches the exact type, so an unknown door must raise Exception
            // itself, not a subclass.
            Assert.Throws<Exception>(() => CacheHelper.GetActionCaLamViec("Cua99"));

            // Worked cases: check-in at 13:30 is inside CA2's 13:00–15:00; at 00:30 only CA3's
            // 21:00–01:00 window, which wraps, can hold it.
            Assert.Equal("CA2", Code(CacheHelper.GetCaLamViec(eCaLamViec_Action.VaoLo, T(13, 30))));
            Assert.Equal("CA3", Code(CacheHelper.GetCaLamViec(eCaLamViec_Action.VaoLo, T(0, 30))));
            // Exit at 14:00 is inside CA1's 13:00–15:00; at 23:30 inside CA2's wrapping
            // 21:00–01:00.
            Assert.Equal("CA1", Code(CacheHelper.GetCaLamViec(eCaLamViec_Action.RaLo, T(14))));
            Assert.Equal("CA2", Code(CacheHelper.GetCaLamViec(eCaLamViec_Action.RaLo, T(23, 30))));
            // 05:00 is both CA1's VaoLo_Start and CA3's RaLo_Start in this data.
            Assert.Equal(T(5), CacheHelper.GetCaLamViec(eCaLamViec_Action.VaoLo, T(22)).Next_TimeStart);

            var night = CacheHelper.GetCaLamViec(eCaLamViec_Action.VaoLo, new DateTime(2026, 12, 13, 0, 30, 0), out var nightDate);
            CacheHelper.GetCaLamViec(eCaLamViec_Action.VaoLo, new DateTime(2026, 12, 13, 13, 30, 0), out var dayDate);
            Assert.Equal("CA3", Code(night));
            // A 00:30 scan on the 13th belongs to the night shift begun on the 12th, and the
            // working date comes back at 05:00, not midnight.
            Assert.Equal(new DateTime(2026, 12, 12, 5, 0, 0), nightDate);
            Assert.Equal(new DateTime(2026, 12, 13, 5, 0, 0), dayDate);
        }

        [Fact]
        public void The_cache_loads_the_check_in_places_that_Check_DM_ViTriCheckIn_stores()
        {
            var repo = new DanhMucRepository();
            repo.Execute("INSERT INTO dbo.DanhMuc ([Key], Value, Value2, State) VALUES ('DM_ViTriCheckIn', 'VT1', 'Vị trí 1', 1)");

            Assert.True(CacheHelper.ReloadCache());
            Assert.Equal(repo.GetFirst("Value = 'VT1'").ID, CacheHelper.GetDanhMucID(eDanhMuc.DM_ViTriCheckIn, "VT1"));
            Assert.Equal(eCaLamViec_Action.VaoLo, CacheHelper.GetActionCaLamViec("Cua01"));
        }

        [Fact]
        public void Entities_convert_to_api_models()
        {
            var phongBan = new DanhMucEntity { ID = 3, Value = "Kho" };
            var nhanVien = new NhanVienEntity { HoTen = "An", MCC_CardNumber = 1234, PhongBanObject = phongBan };
            var chamCong = new ChamCongEntity { ChecIn_Time = new DateTime(2026, 12, 13, 6, 0, 0), Done = true, NhanVienEntity = nhanVien, PhongBanObject = phongBan };

            // The assignment uses an implicit conversion, and a null entity converts to null.
            ChamCongApiEntity api = chamCong;
            ChamCongApiEntity none = (ChamCongEntity)null;

            Assert.Null(none);
            Assert.Equal(chamCong.ChecIn_Time, api.ChecIn_Time);
            Assert.True(api.Done);
            Assert.Equal("Kho", api.PhongBanEntity.Value);
            Assert.Null(api.ChucVuEntity);
            // The int card number comes back as the string "1234".
            Assert.Equal("1234", api.NhanVienEntity.MCC_CardNumber);
            Assert.Equal(3, api.NhanVienEntity.PhongBanEntity.ID);

            CaLamViecApiEntity ca = new CaLamViecEntity { Name = "Ca 1", VaoLo_Start = T(5), VaoLo_End = T(7), RaLo_Start = T(13), RaLo_End = T(15) };
            Assert.Equal("Ca 1", ca.Name);
            // TimeStart and TimeEnd are nullable DateTimes, so only their time of day is compared:
            // VaoLo_Start 05:00 and RaLo_End 15:00.
            Assert.Equal(T(5), ca.TimeStart?.TimeOfDay);
            Assert.Equal(T(15), ca.TimeEnd?.TimeOfDay);
        }

        [Fact]
        public void ChamCong_sends_the_scan_with_the_cached_shift_to_SP_ChamCong_Checkin()
        {
            // CA2 is read back only for its database ID, which the 13:30 check-in is expected to
            // carry as IDCaKip.
            var ca2 = new CaLamViecRepository().GetFirst("Code = 'CA2'");

            var result = new NhanVienRepository().ChamCong(new RTLogRecord { IDEmployee = 7, Time = new DateTime(2026, 12, 13, 13, 30, 0) }, "Cua01.2");

            Assert.Null(result);
            var sent = DatabaseConnectionBase.GetCommands();
            Assert.Contains("CommandText: SP_ChamCong_Checkin", sent);
            Assert.Contains("CommandType: StoredProcedure", sent);
            // The trailing commas stop a value such as id:70 from matching id:7. code_cua keeps
            // the door text "Cua01.2", while code is the part before the dot.
            Assert.Contains("id:7,", sent);
            Assert.Contains("code_cua:Cua01.2,", sent);
            Assert.Contains("code:Cua01,", sent);
            Assert.Contains($"IDCaKip:{ca2.ID},", sent);
        }

        [Fact]
        public void BaoCao_sends_its_filter_as_the_procedure_parameters()
        {
            var filter = new BaoCaoFilter { FromDate = new DateTime(2026, 12, 1), ToDate = new DateTime(2026, 12, 13), IDCaLamViec = 2, HoTen = "An", SoThe = "1234" };

            Assert.Null(new ChamCongRepository().BaoCao(filter));
            var sent = DatabaseConnectionBase.GetCommands();
            Assert.Contains("CommandText: SP_ChamCong_BaoCao", sent);
            Assert.Contains("CommandType: StoredProcedure", sent);
            // The filter's names are sent under the procedure's own: FromDate as TuNgay, HoTen as
            // HoTen_XHH, SoThe as MaThe_XHH.
            Assert.Contains($"TuNgay:{filter.FromDate},", sent);
            Assert.Contains("IDCaLamViec:2,", sent);
            Assert.Contains("HoTen_XHH:An,", sent);
            Assert.Contains("MaThe_XHH:1234,", sent);
        }

        [Fact]
        public void EnsureReset_dates_exit_doors_by_the_exit_windows()
        {
            Assert.ThrowsAny<Exception>(() => new KhuVucRepository().EnsureReset());

            var sent = DatabaseConnectionBase.GetCommands();
            // Cua01 is expected to be dated at 05:00 and Cua02 at 13:00.
            Assert.Matches(@"Code = N'Cua01' , Quet_date = '\d{4}-\d\d-\d\d 05:00:00'", sent);
            Assert.Matches(@"Code = N'Cua02' , Quet_date = '\d{4}-\d\d-\d\d 13:00:00'", sent);
        }

        [Fact]
        public void SycDataToMcc_sends_its_merge_with_the_employees_as_parameters()
        {
            var repo = new NhanVienRepository();
            // An empty list gives false; one employee gives a MERGE that fails on SQLite, whose
            // parameters are named by row and column, p0_0 and p0_1 for row 0.
            Assert.False(repo.SycDataToMcc(new List<NhanVienEntity>()));

            Assert.ThrowsAny<Exception>(() => repo.SycDataToMcc(new List<NhanVienEntity> { new NhanVienEntity { SoSoLuong = "00001", MCC_Sync = true, MCC_IDSync = "5" } }));
            var sent = DatabaseConnectionBase.GetCommands();
            Assert.Contains("MERGE dbo.NhanVien T", sent);
            Assert.Contains("VALUES  ( @p0_0, @p0_1, @p0_2 )", sent);
            Assert.Contains("p0_0:00001,", sent);
            Assert.Contains("p0_1:True,", sent);
        }

        [Fact]
        public void save_settingnhom_with_no_position_selected_removes_every_link()
        {
            var repo = new NhomThongKeChucVuRepository();
            repo.Execute("INSERT INTO dbo.NhomThongKe_ChucVu (IDNhomThongKe, DM_ChucVu) VALUES (1, 2), (1, 3)");

            // An empty selection still returns true and deletes both links of group 1.
            Assert.True(repo.save_settingnhom(new List<NhomThongKeChucVuEntity>()));
            Assert.Empty(repo.Query("SELECT * FROM dbo.NhomThongKe_ChucVu"));
        }

        [Fact]
        public void Merge_writes_its_values_into_the_statement_and_skips_an_empty_list()
        {
            var repo = new CuaRaVaoRepository();
            // Runs a command first so that `before` holds a recorded state, and an empty Merge
            // must leave that state unchanged.
            repo.Execute("SELECT 1");
            var before = DatabaseConnectionBase.GetCommands();
            Assert.False(repo.Merge(new List<CuaRaVaoEntity>()));
            Assert.Equal(before, DatabaseConnectionBase.GetCommands());

            Assert.ThrowsAny<Exception>(() => repo.Merge(new[] { new CuaRaVaoEntity { Code = "Cua01", Name = "Cổng O'Neil", stylecss_count = "color:red" } }));
            var sent = DatabaseConnectionBase.GetCommands();
            Assert.Contains("Code = N'Cua01'", sent);
            // The values are written into the text as N'…' literals with a single quote doubled,
            // and a null property becomes NULL.
            Assert.Contains("Name = N'Cổng O''Neil'", sent);
            Assert.Contains("stylecss_count = N'color:red'", sent);
            Assert.Contains("stylecss_button = NULL", sent);
            Assert.Contains("MERGE dbo.CuaRaVao T", sent);
        }
    }
}
