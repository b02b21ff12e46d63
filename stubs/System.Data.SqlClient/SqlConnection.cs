// SQL Server stand-in: a connection in SQL Server's form whose database, named by Initial Catalog
// (or Database), is the SQLite file <catalog>.db in the working directory.
using System.Data;
using System.Data.Common;
using Microsoft.Data.Sqlite;

namespace System.Data.SqlClient
{
    public sealed class SqlConnection : DbConnection
    {
        string connectionString;
        string database;
        internal SqliteConnection Sqlite { get; } = new SqliteConnection();

        public SqlConnection(string connectionString)
        {
            ConnectionString = connectionString;
        }

        /// <summary>
        /// Gives the string back as it was given; Data Source, User ID, Password and the rest are
        /// accepted and ignored.
        /// </summary>
        public override string ConnectionString
        {
            get => connectionString;
            set
            {
                var builder = new SqlConnectionStringBuilder(value);
                // SqlClient's builder treats Database as a synonym of Initial Catalog; this plain
                // DbConnectionStringBuilder keeps keys as written, so both are looked up.
                database = (builder.TryGetValue("Initial Catalog", out var catalog) ? catalog : builder.TryGetValue("Database", out catalog) ? catalog : null) as string;
                Sqlite.ConnectionString = new SqliteConnectionStringBuilder { DataSource = database + ".db" }.ConnectionString;
                connectionString = value;
            }
        }

        public override string Database => database;

        public override string DataSource => Sqlite.DataSource;

        public override string ServerVersion => Sqlite.ServerVersion;

        public override ConnectionState State => Sqlite.State;

        /// <summary>
        /// SQLite's connection throws NotSupportedException here, where SqlClient switches the
        /// database.
        /// </summary>
        public override void ChangeDatabase(string databaseName) => Sqlite.ChangeDatabase(databaseName);

        public override void Open() => Sqlite.Open();

        public override void Close() => Sqlite.Close();

        public new SqlCommand CreateCommand() => new SqlCommand { Connection = this };

        protected override DbCommand CreateDbCommand() => CreateCommand();

        protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel) => new SqlTransaction(this, Sqlite.BeginTransaction(isolationLevel));

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                Sqlite.Dispose();
            }
            base.Dispose(disposing);
        }
    }

    public sealed class SqlConnectionStringBuilder : DbConnectionStringBuilder
    {
        /// <summary>
        /// Any keyword is accepted here, where SqlClient's builder throws ArgumentException for one
        /// it doesn't know.
        /// </summary>
        public SqlConnectionStringBuilder(string connectionString)
        {
            ConnectionString = connectionString;
        }
    }

    public sealed class SqlTransaction : DbTransaction
    {
        SqlConnection connection;
        internal SqliteTransaction Sqlite { get; }

        internal SqlTransaction(SqlConnection connection, SqliteTransaction sqlite)
        {
            this.connection = connection;
            Sqlite = sqlite;
        }

        protected override DbConnection DbConnection => connection;

        public override IsolationLevel IsolationLevel => Sqlite.IsolationLevel;

        // Like SQL Server's, a committed or rolled back transaction no longer has a connection.
        public override void Commit()
        {
            Sqlite.Commit();
            connection = null;
        }

        public override void Rollback()
        {
            Sqlite.Rollback();
            connection = null;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                Sqlite.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
