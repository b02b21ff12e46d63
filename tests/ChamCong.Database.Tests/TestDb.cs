using System;
using System.IO;
using ChamCong.Database.dbChamCong;
using Xunit;

// The tests share the database files and the last recorded command, so they run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ChamCong.Database.Tests
{
    /// <summary>
    /// Builds the dbChamCong and dbChamCong_Client databases from their .sql files once per run, as
    /// the README says, on fresh SQLite files of the SQL Server stand-in.
    /// </summary>
    static class TestDb
    {
        static TestDb()
        {
            File.Delete("dbChamCong.db");
            File.Delete("dbChamCong_Client.db");
            var schema = File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "dbChamCong", "dbChamCong.sql"));
            new NhanVienRepository().Execute(schema);
            var client = new dbClient.NhanVienRepository();
            client.Execute(schema);
            client.Execute(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "dbClient", "dbChamCong_Client.sql")));
        }

        public static void Clear(params string[] tables)
        {
            foreach (var table in tables)
            {
                new NhanVienRepository().Execute("DELETE FROM dbo." + table);
            }
        }

        public static NhanVienEntity AddNhanVien(string hoTen, string username, string password, bool active = true, byte? state = 1)
        {
            var repo = new NhanVienRepository();
            repo.Execute("INSERT INTO dbo.NhanVien (HoTen, System_Username, System_Password, System_Active, State) VALUES (@hoTen, @username, @password, @active, @state)", new { hoTen, username, password, active, state });
            return repo.GetFirst("WHERE HoTen = @hoTen", new { hoTen });
        }
    }
}
