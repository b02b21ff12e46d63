/*
 * Exercises the generic Repository base through its dbChamCong and dbClient subclasses against
 * real databases that TestDb builds from schema files the first time it is touched. Each test
 * starts from an emptied NhanVien table, writes rows with raw Execute calls or TestDb.AddNhanVien,
 * and reads them back through the repository methods under test. Besides the database itself, the
 * tests share the last command recorded by DatabaseConnectionBase.GetCommands and the log.txt
 * file, which is why the assembly disables parallel runs. Pure text helpers such as
 * SQLValueFormated and JoinSqlValue are checked directly against expected SQL strings.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using ChamCong.Database.dbChamCong;
using Dapper;
using Xunit;

namespace ChamCong.Database.Tests
{
    /// <summary>
    /// The Table attribute makes the generated SQL use [Probe], and At is nullable so a TIME column
    /// that holds NULL can still be read.
    /// </summary>
    [Table("Probe")]
    public class ProbeEntity
    {
        [Key]
        public int ID { get; set; }
        public string Name { get; set; }
        public TimeSpan? At { get; set; }
    }

    /// <summary>
    /// Uses the same connection-string name as the dbChamCong repositories, so the Probe table
    /// lands in the same database as NhanVien.
    /// </summary>
    class ProbeRepository : Repository<ProbeEntity>
    {
        public override string NameConnectionStringConfig => dbChamCong_NameConnectionStringConfig.NameConnectionStringConfig;
    }

    /// <summary>
    /// Names a connection string that is not configured, so asking for NewConnection throws.
    /// </summary>
    class MissingConfigRepository : Repository<ProbeEntity>
    {
        public override string NameConnectionStringConfig => "dbMissing";
    }

    public class RepositoryTests
    {
        /// <summary>
        /// xUnit builds a new instance for every test, so NhanVien is emptied before each one; the
        /// first call also runs TestDb's static constructor, which rebuilds both database files.
        /// </summary>
        public RepositoryTests()
        {
            TestDb.Clear("NhanVien");
        }

        [Fact]
        public void GetFirst_reads_back_a_row_written_with_Execute()
        {
            var repo = new ProbeRepository();
            repo.Execute("CREATE TABLE dbo.Probe (ID INT IDENTITY(1,1) PRIMARY KEY, Name NVARCHAR(50), At TIME)");
            repo.Execute("INSERT INTO dbo.Probe (Name, At) VALUES (@Name, @At)", new { Name = "Cổng A", At = new TimeSpan(6, 30, 0) });

            // The where text here has no WHERE keyword, and the assertion below shows the
            // repository adds one, giving "FROM [Probe] WHERE Name = @Name".
            var row = repo.GetFirst("Name = @Name", new { Name = "Cổng A" });

            Assert.Equal(new TimeSpan(6, 30, 0), row.At);
            Assert.True(row.ID > 0);
            Assert.Contains("FROM [Probe] WHERE Name = @Name", DatabaseConnectionBase.GetCommands());
        }

        [Fact]
        public void Connection_comes_from_config_by_name()
        {
            using (var connection = new ProbeRepository().NewConnection)
            {
                connection.Open();
                Assert.Equal("dbChamCong", connection.Database);
            }
            // Assert.Throws matches the exact type, so NewConnection must throw a plain Exception,
            // not a subclass.
            var ex = Assert.Throws<Exception>(() => new MissingConfigRepository().NewConnection);
            Assert.Equal("Chưa config dbMissing ConnectionStrings trong App.config/Web.config", ex.Message);
        }

        [Fact]
        public void SQLValueFormated_writes_sql_literals()
        {
            // Expected literals: null becomes NULL, strings get an N prefix with each quote
            // doubled (O'Neil becomes N'O''Neil'), bools become 1 or 0, dates become 'yyyy-MM-dd
            // HH:mm:ss' and times 'hh:mm:ss'.
            Assert.Equal("NULL", ((string)null).SQLValueFormated());
            Assert.Equal("N'O''Neil'", "O'Neil".SQLValueFormated());
            Assert.Equal("1", true.SQLValueFormated());
            Assert.Equal("0", ((bool?)false).SQLValueFormated());
            Assert.Equal("'2026-12-13 06:05:09'", new DateTime(2026, 12, 13, 6, 5, 9).SQLValueFormated());
            Assert.Equal("'06:05:00'", new TimeSpan(6, 5, 0).SQLValueFormated());
            Assert.Equal("7", 7.SQLValueFormated());

            // Swaps in a culture with a comma decimal separator and a dot time separator; the
            // results must still read 1.5 and 06:05:09, so formatting cannot depend on
            // CurrentCulture. The finally block restores the culture so later tests are
            // unaffected.
            var culture = CultureInfo.CurrentCulture;
            var comma = (CultureInfo)CultureInfo.InvariantCulture.Clone();
            comma.NumberFormat.NumberDecimalSeparator = ",";
            comma.DateTimeFormat.TimeSeparator = ".";
            CultureInfo.CurrentCulture = comma;
            try
            {
                Assert.Equal("1.5", 1.5.SQLValueFormated());
                Assert.Equal("'2026-12-13 06:05:09'", new DateTime(2026, 12, 13, 6, 5, 9).SQLValueFormated());
            }
            finally
            {
                CultureInfo.CurrentCulture = culture;
            }
        }

        [Fact]
        public void Sql_text_helpers_name_tables_columns_and_values()
        {
            var id = typeof(NhanVienEntity).GetProperty(nameof(NhanVienEntity.ID));
            var hoTen = typeof(NhanVienEntity).GetProperty(nameof(NhanVienEntity.HoTen));

            Assert.Equal("[NhanVien]", NhanVienRepository.GetTableName(typeof(NhanVienEntity)));
            Assert.Equal("[HoTen]", NhanVienRepository.GetColumnName(hoTen));
            Assert.True(NhanVienRepository.IsKey(id));
            // IsNot is false when the property carries the named attribute: ID has Key, HoTen does
            // not.
            Assert.False(NhanVienRepository.IsNot(id, NhanVienRepository.eAttribute.KeyAttribute));
            Assert.True(NhanVienRepository.IsNot(hoTen, NhanVienRepository.eAttribute.KeyAttribute));
            // Each property of the anonymous object becomes " [Name] = literal " and the pairs are
            // joined with commas, so A = 1 and B = x'y give " [A] = 1 , [B] = N'x''y' ".
            Assert.Equal(" [A] = 1 , [B] = N'x''y' ", NhanVienRepository.JoinSqlValue(new { A = 1, B = "x'y" }));
            // IDs are wrapped and separated by plus signs, so { 5, 12 } gives "+5+12+"; an empty
            // array gives null instead of an empty string.
            Assert.Equal("+5+12+", NhanVienRepository.CreateSearchParam(new[] { 5, 12 }));
            Assert.Null(NhanVienRepository.CreateSearchParam(new int[0]));
            // The expression x => x.ID fills {0} with the bare column name, without brackets.
            Assert.Equal("ID = @id", (string)new NhanVienRepository().NewSqlStringBuilder.Append("{0} = @id", x => x.ID));
            Assert.Equal(" update dbo.[NhanVien] SET State = 0", new NhanVienRepository().DeleteByStateAll);
        }

        [Fact]
        public void ExistTable_finds_the_tables_of_the_schema()
        {
            Assert.True(new NhanVienRepository().NewConnection.ExistTable("CaLamViec"));
            Assert.False(new NhanVienRepository().NewConnection.ExistTable("NoSuchTable"));
        }

        [Fact]
        public void Rows_are_read_with_GetFirst_Query_and_GetListNotDelete()
        {
            var repo = new NhanVienRepository();
            TestDb.AddNhanVien("Ba", "ba", "1", state: 1);
            TestDb.AddNhanVien("An", "an", "1", state: null);
            TestDb.AddNhanVien("Chi", "chi", "1", state: 0);

            // Only the selected columns HoTen and System_Active are filled, which is why
            // System_Username reads back as null although the row has "an".
            var an = repo.GetFirst("WHERE HoTen = @HoTen", new { HoTen = "An" }, null, x => x.HoTen, x => x.System_Active);
            Assert.Equal("An", an.HoTen);
            Assert.True(an.System_Active);
            Assert.Null(an.System_Username);
            Assert.Equal(3, repo.Query("SELECT * FROM dbo.NhanVien").Count());
            // GetListNotDelete skips State 0 rows but keeps State NULL, so An (NULL) and Ba (1)
            // come back and Chi (0) does not; the fourth argument is appended as the ORDER BY
            // clause.
            Assert.Equal(new[] { "An", "Ba" }, repo.GetListNotDelete(null, null, null, " ORDER BY HoTen ").Select(q => q.HoTen));
            Assert.Equal(new[] { "Ba" }, repo.GetListNotDelete("WHERE State = @State", new { State = 1 }).Select(q => q.HoTen));
        }

        [Fact]
        public void Login_needs_the_password_and_an_active_employee()
        {
            var repo = new NhanVienRepository();
            // Login succeeds only when the password matches, System_Active is true and State is
            // not Unactive; each of the other three rows breaks one of these conditions.
            TestDb.AddNhanVien("An", "an", "pass");
            TestDb.AddNhanVien("Ba", "ba", "pass", active: false);
            TestDb.AddNhanVien("Chi", "chi", "pass", state: (byte)eStateEntity.Unactive);

            Assert.Equal("An", repo.Login("an", "pass").HoTen);
            Assert.Null(repo.Login("an", "wrong"));
            Assert.Null(repo.Login("ba", "pass"));
            Assert.Null(repo.Login("chi", "pass"));
        }

        [Fact]
        public async Task Rows_are_written_updated_and_deleted_by_state()
        {
            var repo = new NhanVienRepository();
            var an = TestDb.AddNhanVien("An", "an", "1");
            var ba = TestDb.AddNhanVien("Ba", "ba", "1");
            var chi = TestDb.AddNhanVien("Chi", "chi", "1");

            an.HoTen = "An Nguyễn";
            an.NgaySinh = new DateTime(1990, 5, 1);
            // The object-valued ChucVuObject and UserRole are set before the update, and it must
            // still report exactly one row.
            an.ChucVuObject = new DanhMucEntity { ID = 1 };
            an.UserRole = new List<UserRoleEntity>();
            Assert.Equal(1, await repo.UpdateAsync(an));
            var read = repo.GetFirst("ID = @ID", an);
            Assert.Equal("An Nguyễn", read.HoTen);
            Assert.Equal(new DateTime(1990, 5, 1), read.NgaySinh);
            // Ba is unchanged, so the update touched only An's row by ID.
            Assert.Equal("Ba", repo.GetFirst("ID = @ID", ba).HoTen);

            // Deleting by state sets State to 0 rather than removing rows, so all three rows
            // remain, each with State 0.
            Assert.Equal(1, repo.DeleteByState(an));
            Assert.Equal(2, repo.DeleteListByState(new[] { ba.ID, chi.ID }));
            Assert.Equal(new byte?[] { 0, 0, 0 }, repo.Query("SELECT * FROM dbo.NhanVien").Select(q => q.State));
        }

        [Fact]
        public void UseTransaction_commits_only_when_the_function_returns_true()
        {
            var repo = new NhanVienRepository();
            // Builds a step that inserts one name inside the given transaction and returns true
            // when exactly one row was written.
            Func<string, Func<IDbTransaction, bool>> insert = hoTen => tran => repo.Execute("INSERT INTO dbo.NhanVien (HoTen) VALUES (@hoTen)", new { hoTen }, tran) == 1;

            IDbConnection used = null;
            // The connection is captured inside the step and must be Closed once UseTransaction
            // returns.
            Assert.True(repo.UseTransaction(tran => (used = tran.Connection) != null && insert("An")(tran)));
            Assert.Equal(ConnectionState.Closed, used.State);
            // A false result rolls back Ba's insert; in the next call the insert into a table that
            // does not exist throws, UseTransaction returns false instead of rethrowing, rolls
            // back Chi, and writes the error to log.txt.
            Assert.False(repo.UseTransaction(tran => insert("Ba")(tran) && false));
            Assert.False(repo.UseTransaction(tran => insert("Chi")(tran) && repo.Execute("INSERT INTO dbo.Missing (A) VALUES (1)", null, tran) == 1));

            Assert.Equal(new[] { "An" }, repo.Query("SELECT * FROM dbo.NhanVien").Select(q => q.HoTen));
            Assert.Contains("no such table: Missing", File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "log.txt")));
        }

        [Fact]
        public void BeginExecuteMulti_commits_every_step_or_none()
        {
            var repo = new NhanVienRepository();
            var later = false;
            IDbConnection used = null;

            // Steps share one transaction and run in order. The generic step returns a (continue,
            // value) tuple whose value is handed to the next step, so the Ba insert's row count of
            // 1 reaches the int step, which returns true.
            var done = repo.BeginExecuteMulti()
                .Execute(tran => (used = tran.Connection) != null && repo.Execute("INSERT INTO dbo.NhanVien (HoTen) VALUES ('An')", null, tran) == 1)
                .Execute<object>((tran, last) => Tuple.Create<bool, object>(true, repo.Execute("INSERT INTO dbo.NhanVien (HoTen) VALUES ('Ba')", null, tran)))
                .Execute<int>((tran, rows) => rows == 1)
                .CommitSuccess();
            // The second step throws, so the third never runs (later stays false), Chi is rolled
            // back, and Commit returns the exception instead of throwing.
            var failed = repo.BeginExecuteMulti()
                .Execute(tran => repo.Execute("INSERT INTO dbo.NhanVien (HoTen) VALUES ('Chi')", null, tran) == 1)
                .Execute(tran => repo.Execute("INSERT INTO dbo.Missing (A) VALUES (1)", null, tran) == 1)
                .Execute(tran => later = true)
                .Commit();

            Assert.True(done);
            Assert.Equal(ConnectionState.Closed, used.State);
            Assert.False(failed.Sucess);
            Assert.Contains("no such table: Missing", failed.Exception.Message);
            Assert.False(later);
            Assert.Equal(new[] { "An", "Ba" }, repo.Query("SELECT * FROM dbo.NhanVien ORDER BY HoTen").Select(q => q.HoTen));
        }

        [Fact]
        public void GetCommands_reports_the_last_command_without_the_password()
        {
            // Login is the last command, so the report must show its text, its parameters in
            // Name:value, form, its command type and the connection's catalog, and must not
            // contain the text "secret".
            new NhanVienRepository().Login("an", "pass");

            var report = DatabaseConnectionBase.GetCommands();

            Assert.Contains("CommandText: SELECT TOP 1 * FROM [NhanVien] WHERE  System_Username = @Username", report);
            Assert.Contains("Username:an,", report);
            Assert.Contains("Password:pass,", report);
            Assert.Contains("CommandType: Text", report);
            Assert.Contains("Initial Catalog=dbChamCong", report, StringComparison.OrdinalIgnoreCase);
            Assert.DoesNotContain("secret", report);
        }

        [Fact]
        public async Task Client_doors_and_employees_keep_the_columns_of_the_client_schema()
        {
            // The dbClient repositories use the client database, whose schema adds PORT,
            // TimeToReset, Quet_PhatSinh and Syc_ID; each must survive an update and read-back.
            var repo = new dbClient.CuaRaVaoRepository();
            repo.Execute("INSERT INTO dbo.CuaRaVao (Code, PORT) VALUES ('Cua05', 4370)");
            var door = repo.GetFirst("Code = 'Cua05'");
            door.TimeToReset = new TimeSpan(5, 30, 0);
            door.Quet_PhatSinh = "PS1";

            await repo.UpdateAsync(door);

            var back = repo.GetFirst("Code = 'Cua05'");
            Assert.Equal(4370, back.PORT);
            Assert.Equal(new TimeSpan(5, 30, 0), back.TimeToReset);
            Assert.Equal("PS1", back.Quet_PhatSinh);

            var employees = new dbClient.NhanVienRepository();
            employees.Execute("INSERT INTO dbo.NhanVien (HoTen) VALUES ('Client')");
            var employee = employees.GetFirst("HoTen = 'Client'");
            employee.Syc_ID = Guid.NewGuid();
            await employees.UpdateAsync(employee);
            Assert.Equal(employee.Syc_ID, employees.GetFirst("HoTen = 'Client'").Syc_ID);
        }

        [Fact]
        public void UpdateDb_runs_the_statements_in_order_on_the_client_database()
        {
            var client = new dbClient.NhanVienRepository();

            // The statements run in list order, so the table is created, filled with A and then
            // changed to B.
            client.UpdateDb(new List<string>
            {
                "CREATE TABLE dbo.Sync (ID INT IDENTITY(1,1) PRIMARY KEY, Name NVARCHAR(50))",
                "INSERT INTO dbo.Sync (Name) VALUES ('A')",
                "UPDATE dbo.Sync SET Name = 'B'",
            });

            Assert.Equal(new[] { "B" }, client.Query<string>("SELECT Name FROM dbo.Sync"));
            // Sync exists only in the client database, so the dbChamCong connection does not see
            // it.
            Assert.False(new NhanVienRepository().NewConnection.ExistTable("Sync"));
            // GetCount rounds the division up: 101 rows in groups of 50 need 3 groups, while 100
            // need exactly 2.
            Assert.Equal(3, NhanVienRepository.GetCount(101, 50));
            Assert.Equal(2, NhanVienRepository.GetCount(100, 50));
        }
    }
}
