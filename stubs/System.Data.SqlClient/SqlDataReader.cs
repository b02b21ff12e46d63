// SQL Server stand-in: a reader over SQLite's that types each value as SQL Server types it by the
// column's declared type (TIME, DATE/DATETIME, BIT, TINYINT, INT, BIGINT, FLOAT,
// UNIQUEIDENTIFIER); other columns keep SQLite's types.
using System.Collections;
using System.Collections.Generic;
using System.Data.Common;
using Microsoft.Data.Sqlite;

namespace System.Data.SqlClient
{
    public sealed class SqlDataReader : DbDataReader
    {
        /// <summary>
        /// Only these exact names are mapped: an ID column rewritten from INT IDENTITY(1,1) to
        /// INTEGER reads as Int64 here, where SQL Server gives Int32.
        /// </summary>
        static readonly Dictionary<string, Type> DeclaredTypes = new Dictionary<string, Type>(StringComparer.OrdinalIgnoreCase)
        {
            { "TIME", typeof(TimeSpan) },
            { "DATE", typeof(DateTime) },
            { "DATETIME", typeof(DateTime) },
            { "BIT", typeof(bool) },
            { "TINYINT", typeof(byte) },
            { "INT", typeof(int) },
            { "BIGINT", typeof(long) },
            { "FLOAT", typeof(double) },
            { "UNIQUEIDENTIFIER", typeof(Guid) },
        };

        readonly SqliteDataReader sqlite;

        internal SqlDataReader(SqliteDataReader sqlite)
        {
            this.sqlite = sqlite;
        }

        Type DeclaredType(int ordinal)
        {
            // Drops any size, e.g. NVARCHAR(50) to NVARCHAR; a computed column such as COUNT(*)
            // has no declared type and keeps SQLite's Int64, where SQL Server gives Int32.
            var name = sqlite.GetDataTypeName(ordinal).Split('(')[0].Trim();
            return DeclaredTypes.TryGetValue(name, out var type) ? type : null;
        }

        public override Type GetFieldType(int ordinal) => DeclaredType(ordinal) ?? sqlite.GetFieldType(ordinal);

        public override object GetValue(int ordinal)
        {
            if (sqlite.IsDBNull(ordinal))
            {
                return DBNull.Value;
            }
            var type = DeclaredType(ordinal);
            if (type == typeof(TimeSpan)) return sqlite.GetTimeSpan(ordinal);
            if (type == typeof(DateTime)) return sqlite.GetDateTime(ordinal);
            if (type == typeof(bool)) return sqlite.GetBoolean(ordinal);
            if (type == typeof(byte)) return sqlite.GetByte(ordinal);
            if (type == typeof(int)) return sqlite.GetInt32(ordinal);
            if (type == typeof(long)) return sqlite.GetInt64(ordinal);
            if (type == typeof(double)) return sqlite.GetDouble(ordinal);
            if (type == typeof(Guid)) return sqlite.GetGuid(ordinal);
            return sqlite.GetValue(ordinal);
        }

        public override int GetValues(object[] values)
        {
            var count = Math.Min(values.Length, FieldCount);
            for (int i = 0; i < count; i++)
            {
                values[i] = GetValue(i);
            }
            return count;
        }

        public override object this[int ordinal] => GetValue(ordinal);

        public override object this[string name] => GetValue(GetOrdinal(name));

        public override int Depth => sqlite.Depth;

        public override int FieldCount => sqlite.FieldCount;

        public override bool HasRows => sqlite.HasRows;

        public override bool IsClosed => sqlite.IsClosed;

        public override int RecordsAffected => sqlite.RecordsAffected;

        public override bool Read() => sqlite.Read();

        public override bool NextResult() => sqlite.NextResult();

        public override void Close() => sqlite.Close();

        public override string GetName(int ordinal) => sqlite.GetName(ordinal);

        public override int GetOrdinal(string name) => sqlite.GetOrdinal(name);

        public override string GetDataTypeName(int ordinal) => sqlite.GetDataTypeName(ordinal);

        public override bool IsDBNull(int ordinal) => sqlite.IsDBNull(ordinal);

        public override bool GetBoolean(int ordinal) => sqlite.GetBoolean(ordinal);

        public override byte GetByte(int ordinal) => sqlite.GetByte(ordinal);

        public override long GetBytes(int ordinal, long dataOffset, byte[] buffer, int bufferOffset, int length) => sqlite.GetBytes(ordinal, dataOffset, buffer, bufferOffset, length);

        public override char GetChar(int ordinal) => sqlite.GetChar(ordinal);

        public override long GetChars(int ordinal, long dataOffset, char[] buffer, int bufferOffset, int length) => sqlite.GetChars(ordinal, dataOffset, buffer, bufferOffset, length);

        public override DateTime GetDateTime(int ordinal) => sqlite.GetDateTime(ordinal);

        public override decimal GetDecimal(int ordinal) => sqlite.GetDecimal(ordinal);

        public override double GetDouble(int ordinal) => sqlite.GetDouble(ordinal);

        public override float GetFloat(int ordinal) => sqlite.GetFloat(ordinal);

        public override Guid GetGuid(int ordinal) => sqlite.GetGuid(ordinal);

        public override short GetInt16(int ordinal) => sqlite.GetInt16(ordinal);

        public override int GetInt32(int ordinal) => sqlite.GetInt32(ordinal);

        public override long GetInt64(int ordinal) => sqlite.GetInt64(ordinal);

        public override string GetString(int ordinal) => sqlite.GetString(ordinal);

        public override IEnumerator GetEnumerator() => new DbEnumerator(this);

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                sqlite.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
