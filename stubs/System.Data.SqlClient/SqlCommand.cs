// SQL Server stand-in: a command that runs its text on SQLite after rewriting the T-SQL spellings
// of the project's plain statements (SELECT TOP n, the dbo. prefix, INFORMATION_SCHEMA.TABLES and
// IDENTITY key columns), and refuses stored procedures, which run only on SQL Server.
using System.Data;
using System.Data.Common;
using System.Text.RegularExpressions;
using Microsoft.Data.Sqlite;

namespace System.Data.SqlClient
{
    public sealed class SqlCommand : DbCommand
    {
        readonly SqliteCommand sqlite = new SqliteCommand();

        public override string CommandText { get; set; }

        public override int CommandTimeout { get; set; } = 30;

        /// <summary>
        /// StoredProcedure is accepted here, so the call can be built and reported, and refused
        /// when it runs.
        /// </summary>
        public override CommandType CommandType { get; set; } = CommandType.Text;

        public override bool DesignTimeVisible { get; set; }

        public override UpdateRowSource UpdatedRowSource { get; set; }

        protected override DbConnection DbConnection { get; set; }

        protected override DbTransaction DbTransaction { get; set; }

        /// <summary>
        /// Holds the SqlParameter objects that CreateParameter makes.
        /// </summary>
        protected override DbParameterCollection DbParameterCollection => sqlite.Parameters;

        protected override DbParameter CreateDbParameter() => new SqlParameter();

        public override void Cancel() => sqlite.Cancel();

        public override void Prepare()
        {
        }

        public override int ExecuteNonQuery() => Sqlite().ExecuteNonQuery();

        public override object ExecuteScalar() => Sqlite().ExecuteScalar();

        protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior) => new SqlDataReader(Sqlite().ExecuteReader(behavior));

        SqliteCommand Sqlite()
        {
            if (CommandType == CommandType.StoredProcedure)
            {
                throw new NotSupportedException("Stored procedure " + CommandText + ": stored procedures run only on SQL Server, not on this SQLite stand-in.");
            }
            sqlite.Connection = ((SqlConnection)Connection).Sqlite;
            sqlite.Transaction = (Transaction as SqlTransaction)?.Sqlite;
            sqlite.CommandTimeout = CommandTimeout;
            sqlite.CommandText = Rewrite(CommandText);
            return sqlite;
        }

        static string Rewrite(string sql)
        {
            var top = Regex.Match(sql, @"^\s*SELECT\s+TOP\s*\(?\s*(\d+)\s*\)?", RegexOptions.IgnoreCase);
            if (top.Success)
            {
                sql = "SELECT " + sql.Substring(top.Length).TrimEnd().TrimEnd(';') + " LIMIT " + top.Groups[1].Value;
            }
            sql = Regex.Replace(sql, @"\bdbo\.", "", RegexOptions.IgnoreCase);
            sql = Regex.Replace(sql, @"\bINFORMATION_SCHEMA\.TABLES\b", "(SELECT name AS TABLE_NAME, 'dbo' AS TABLE_SCHEMA FROM sqlite_master WHERE type = 'table')", RegexOptions.IgnoreCase);
            return Regex.Replace(sql, @"\b(BIG)?INT\s+IDENTITY\s*\(\s*1\s*,\s*1\s*\)", "INTEGER", RegexOptions.IgnoreCase);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                sqlite.Dispose();
            }
            base.Dispose(disposing);
        }
    }

    public sealed class SqlParameter : SqliteParameter
    {
    }
}
