// A caller of ChamCong.Database: builds the dbChamCong database on the SQL Server stand-in, adds a
// few rows, and prints what the library gives back.
using System;
using System.IO;
using System.Linq;
using ChamCong.Database;
using ChamCong.Database.dbChamCong;
using ChamCong.Entity;

class Program
{
    static void Main()
    {
        // Each run starts from a fresh database.
        File.Delete("dbChamCong.db");
        var nhanVienRepository = new NhanVienRepository();
        nhanVienRepository.Execute(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "dbChamCong", "dbChamCong.sql")));

        // Dapper runs the statement once per array element; nameof stores the member's name, e.g.
        // "DM_PhongBan", as Key.
        nhanVienRepository.Execute("INSERT INTO dbo.DanhMuc ([Key], Value, State) VALUES (@Key, @Value, 1)", new[]
        {
            new DanhMucEntity { Key = nameof(eDanhMuc.DM_PhongBan), Value = "Kho" },
            new DanhMucEntity { Key = nameof(eDanhMuc.DM_ChucVu), Value = "Thủ kho" },
        });
        // CA3's check-in window runs from 21:00 to 01:00, past midnight, so its End is smaller
        // than its Start.
        nhanVienRepository.Execute("INSERT INTO dbo.CaLamViec (Name, Code, [Index], VaoLo_Start, VaoLo_End, RaLo_Start, RaLo_End, State) VALUES (@Name, @Code, @Index, @VaoLo_Start, @VaoLo_End, @RaLo_Start, @RaLo_End, 1)", new[]
        {
            new CaLamViecEntity { Name = "Ca 1", Code = "CA1", Index = 1, VaoLo_Start = new TimeSpan(5, 0, 0), VaoLo_End = new TimeSpan(7, 0, 0), RaLo_Start = new TimeSpan(13, 0, 0), RaLo_End = new TimeSpan(15, 0, 0) },
            new CaLamViecEntity { Name = "Ca 2", Code = "CA2", Index = 2, VaoLo_Start = new TimeSpan(13, 0, 0), VaoLo_End = new TimeSpan(15, 0, 0), RaLo_Start = new TimeSpan(21, 0, 0), RaLo_End = new TimeSpan(23, 0, 0) },
            new CaLamViecEntity { Name = "Ca 3", Code = "CA3", Index = 3, VaoLo_Start = new TimeSpan(21, 0, 0), VaoLo_End = new TimeSpan(1, 0, 0), RaLo_Start = new TimeSpan(5, 0, 0), RaLo_End = new TimeSpan(7, 0, 0) },
        });
        nhanVienRepository.Execute("INSERT INTO dbo.CuaRaVao (Name, Code, IsCheckIn, State) VALUES (@Name, @Code, @IsCheckIn, 1)", new[]
        {
            new CuaRaVaoEntity { Name = "Cổng vào", Code = "Cua01", IsCheckIn = true },
            new CuaRaVaoEntity { Name = "Cổng ra", Code = "Cua02", IsCheckIn = false },
        });
        nhanVienRepository.Execute("INSERT INTO dbo.NhanVien (HoTen, SoSoLuong, System_Username, System_Password, System_Active, State) VALUES (@HoTen, @SoSoLuong, @System_Username, @System_Password, 1, 1)",
            new NhanVienEntity { HoTen = "Nguyễn Văn An", SoSoLuong = "00001", System_Username = "an", System_Password = "123" });

        var an = nhanVienRepository.Login("an", "123");
        Console.WriteLine($"Login an/123: {an?.HoTen ?? "null"}");
        Console.WriteLine($"Login an/sai: {nhanVienRepository.Login("an", "sai")?.HoTen ?? "null"}");

        // The tests expect 13:30 to fall in CA2's window and 00:30 in CA3's, dated from the day
        // before.
        foreach (var scan in new[] { new DateTime(2026, 12, 13, 13, 30, 0), new DateTime(2026, 12, 14, 0, 30, 0) })
        {
            var ca = CacheHelper.GetCaLamViec(eCaLamViec_Action.VaoLo, scan, out var date);
            Console.WriteLine($"Check-in {scan:yyyy-MM-dd HH:mm}: {ca.CaLamViecEntity.Code}, working date {date:yyyy-MM-dd}");
        }
        // Cua01 has IsCheckIn true and Cua02 false.
        Console.WriteLine($"Cua01: {CacheHelper.GetActionCaLamViec("Cua01")}, Cua02: {CacheHelper.GetActionCaLamViec("Cua02")}");

        nhanVienRepository.DeleteByState(an);
        // Reads the row back by ID, with an supplying @ID, to show the State that DeleteByState
        // left.
        var deleted = nhanVienRepository.GetFirst("ID = @ID", an);
        Console.WriteLine($"After DeleteByState: {deleted.HoTen}, State = {deleted.State}");

        var result = nhanVienRepository.ChamCong(new RTLogRecord { IDEmployee = an.ID, Time = new DateTime(2026, 12, 13, 13, 30, 0) }, "Cua01.1");
        Console.WriteLine($"ChamCong: {(result == null ? "null" : "a result")}, sent:{DatabaseConnectionBase.GetCommands()}");
        var refused = File.ReadLines(Path.Combine(AppContext.BaseDirectory, "log.txt")).Last(q => q.Contains("stored procedures"));
        Console.WriteLine("Logged: " + refused.Substring(refused.IndexOf("Stored procedure")));
    }
}
