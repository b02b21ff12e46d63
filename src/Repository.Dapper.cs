using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using Dapper;

namespace ChamCong.Database
{
    /// <summary>
    /// Dapper calls of the repository: each runs on the transaction's connection when one is
    /// given, else on a new connection, which Dapper opens and closes.
    /// </summary>
    public abstract partial class Repository<T>
    {
        #region Dapper
        public virtual IEnumerable<Y> Query<Y>(string sql, object param = null, IDbTransaction transaction = null, bool buffered = true, int? commandTimeout = null, CommandType? commandType = null)
        {
            return (transaction?.Connection ?? NewConnection).Query<Y>(sql, param, transaction, buffered, commandTimeout, commandType);
        }
        public virtual IEnumerable<T> Query(string sql, object param = null, IDbTransaction transaction = null, bool buffered = true, int? commandTimeout = null, CommandType? commandType = null)
        {
            return Query<T>(sql, param, transaction, buffered, commandTimeout, commandType);
        }
        /// <summary>
        /// Returns the rows affected.
        /// </summary>
        public virtual int Execute(string sql, object param = null, IDbTransaction transaction = null, int? commandTimeout = null, CommandType? commandType = null)
        {
            return (transaction?.Connection ?? NewConnection).Execute(sql, param, transaction, commandTimeout, commandType);
        }
        public virtual async Task<int> UpdateAsync<Y>(Y entityToUpdate, IDbTransaction transaction = null, int? commandTimeout = null, CancellationToken? token = null)
        {
            if (transaction != null)
            {
                return await transaction.Connection.UpdateAsync(entityToUpdate, transaction, commandTimeout, token);
            }
            using (var connection = NewConnection)
            {
                // Dapper runs async calls on a connection that is not a DbConnection only when it
                // is open.
                connection.Open();
                return await connection.UpdateAsync(entityToUpdate, null, commandTimeout, token);
            }
        }
        /// <summary>
        /// Updates only the ColumnState column of the row with the entity's key.
        /// </summary>
        public virtual int UpdateOnlyFieldState(T entity, IDbTransaction transaction = null, int? commandTimeout = null)
        {
            var key = typeof(T).GetProperties().First(IsKey);
            var sql = $"UPDATE {TableName} SET {ColumnState} = @state WHERE {GetColumnName(key)} = @key";
            return Execute(sql, new { state = typeof(T).GetProperty(ColumnState).GetValue(entity), key = key.GetValue(entity) }, transaction, commandTimeout);
        }
        /// <summary>
        /// The rows whose ColumnState is not Delete or is null; where is a condition, with or
        /// without WHERE, and orderBy an ORDER BY clause.
        /// </summary>
        public virtual IEnumerable<T> GetListNotDelete(string where = null, object param = null, IDbTransaction transaction = null, string orderBy = null)
        {
            var parameters = new DynamicParameters(param);
            parameters.Add("stateDelete", (byte)eStateEntity.Delete);
            var condition = string.IsNullOrWhiteSpace(where) ? "" : $" AND ({Regex.Replace(where, @"^\s*WHERE\s", "", RegexOptions.IgnoreCase)})";
            var sql = $"SELECT * FROM {TableName} WHERE ({ColumnState} <> @stateDelete OR {ColumnState} IS NULL){condition} {orderBy}";
            return Query(sql, parameters, transaction);
        }
        #endregion
    }
}
