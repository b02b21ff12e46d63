using System;
using System.Collections.Generic;
using System.Data;
using Dapper;
using System.Linq;
using System.Linq.Expressions;
using static Dapper.SimpleCRUD;
using System.Threading;
using System.Threading.Tasks;
using System.Collections.Concurrent;
using System.Reflection;
using ClassLibraryHelper;

namespace ChamCong.Database
{
    /// <summary>
    /// Super SimpleCRUD Repository to support all basic CRUD as well as RecordCount, and Retrieving first, last and single
    /// records by a key.
    /// </summary>
    /// <typeparam name="T">typoof(entity)</typeparam>
    public abstract partial class Repository<T> : DatabaseConnectionBase where T : class
    {
        #region Update Async
        /// <summary>
        /// Updates entity in table "Ts", checks if the entity is modified if the entity is tracked by the Get() call.
        /// </summary>
        /// <param name="entityToUpdate"></param>
        /// <param name="transaction"></param>
        /// <param name="commandTimeout"></param>
        /// <param name="token"></param>
        public virtual async Task<int> UpdateAsync(T entityToUpdate, IDbTransaction transaction = null, int? commandTimeout = null, CancellationToken? token = null)
        {
            // Forwards to the generic UpdateAsync overload with T as the type argument; the
            // caller's transaction and timeout pass through unchanged.
            return await UpdateAsync<T>( entityToUpdate, transaction, commandTimeout, token);
        }
        #endregion
        /// <summary>
        /// Writes the same object to both the debug output and the log file, in that order.
        /// </summary>
        public virtual void _log(object obj)
        {
            LogExtention.LogToDebug(obj);
            this.LogToFile(obj);
        }
        #region SqlBuilder
        /// <summary>
        /// Returns a new builder on each read, so appended text never carries over between callers.
        /// </summary>
        public virtual SqlStringBuilder<T> NewSqlStringBuilder
        {
            get
            {
                return new SqlStringBuilder<T>();
            }
        }
        #endregion
        #region Get
        /// <summary>
        /// Return the first entity filtered by a SQL WHERE clause
        /// Entity name is dynamically determined by the ITableNameResolver
        /// </summary>
        /// <param name="where">SQL WHERE clause, "WHERE" is added if missing. You may include "ORDER BY" or "GROUP BY" if desired</param>
        /// <param name="param">Anonymous object representing your named parameters, optional</param>
        /// <param name="transaction">Optional transaction to be part of</param>
        /// <returns>First entity record or null</returns>
        public virtual T GetFirst(string where = null, object param = null, IDbTransaction transaction = null, params Expression<Func<T, object>>[] FieldSelected)
        {
            // A null or blank clause is left as is, so the query then selects the first row of the
            // whole table.
            if (!string.IsNullOrWhiteSpace(where))
            {
                // check Starts With WHERE
                if (!where.Trim().ToUpper().StartsWith("WHERE "))
                {
                    where = "WHERE " + where;
                }
            }

            // With no selectors every column is read; otherwise each expression supplies one
            // property name. For example, (x => x.ID, x => x.Name) gives "SELECT TOP 1 ID,Name
            // FROM ...".
            var sql = $"SELECT TOP 1 {(FieldSelected == null || FieldSelected.Length == 0 ? "*" : String.Join(",", FieldSelected.Select(q => q.GetPropertyName())))} FROM {GetTableName(typeof(T))} {where}";
            var fn = new Func<string, object, IDbTransaction, bool, int?, CommandType?, IEnumerable<T>>(Query<T>);
            // Runs the query through MethodHelper.CatchFunction, passing GetCommands so the last
            // command text can be reported; the result may be null.
            var result = MethodHelper.CatchFunction(fn, sql, param, transaction, true, null, null, GetCommands);
            return result?.FirstOrDefault();
        }
        #endregion
        #region SQLExecuteResult
        /// <summary>
        /// Tạo một Transaction chờ func thực hiện hoặc dừng.
        /// </summary>
        /// <param name="func">Hàm thực hiện trên Transaction</param>
        /// <returns> 
        ///     <para>True - func trả về True và không xảy Exception</para>
        ///     <para>False - ngược lại</para>
        /// </returns>
        public virtual bool UseTransaction(Func<IDbTransaction, bool> func)
        {
            // Opens a fresh connection for this transaction; the finally block closes it whatever
            // the outcome.
            var tran = CreateTransaction();
            // Kept here: a committed or rolled back transaction no longer gives its connection.
            var connection = tran.Connection;
            try
            {
                var result = func(tran);
                // A false return from func rolls back every statement it ran on tran.
                if (result)
                {
                    tran.Commit();
                    return true;
                }
                else
                {
                    tran.Rollback();
                    return false;
                }
            }
            catch (Exception ex)
            {
                // On an exception the transaction is rolled back and the error is logged rather
                // than rethrown, so the caller only sees false. After a failed Commit that Rollback
                // throws too, and is passed over.
                try { tran.Rollback(); } catch { }
                ex.LogToFile();
            }
            finally
            {
                connection?.Close();
            }
            return false;
        }
        /// <summary>
        /// Tạo một Transaction đã được mở.
        /// </summary>
        /// <param name="IsolationLevel"></param>
        /// <returns></returns>
        public virtual IDbTransaction CreateTransaction(IsolationLevel? IsolationLevel = null)
        {
            // The connection is opened here and is not closed by this method; the caller must
            // close it, taken from the transaction's Connection before Commit or Rollback.
            var connection = NewConnection;
            connection.Open();
            if (IsolationLevel == null)
            {
                return connection.BeginTransaction();
            }
            return connection.BeginTransaction(IsolationLevel.Value);
        }
        #endregion

        #region GetTableName
        /// <summary>
        /// get name of table for type
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public static string GetTableName(Type type)
        {
            string tableName;
            // Cache lookup first, so the resolver runs only once for each type in normal use.
            if (TableNames.TryGetValue(type, out tableName))
            {
                return tableName;
            }

            tableName = _tableNameResolver.ResolveTableName(type);
            // Two threads may both miss the cache; AddOrUpdate lets the later write win with the
            // same resolved value.
            TableNames.AddOrUpdate(type, tableName, (t, v) => tableName);
            return tableName;
        }
        /// <summary>
        /// extension to types to enable having "ColumnName" attribute
        /// </summary>
        /// <param name="propertyInfo"></param>
        /// <returns></returns>
        public static string GetColumnName(PropertyInfo propertyInfo)
        {
            string columnName;
            // The key is the declaring type plus the property name, so a property name shared by
            // different classes gets its own cache entry.
            var key = string.Format("{0}.{1}", propertyInfo.DeclaringType, propertyInfo.Name);
            if (ColumnNames.TryGetValue(key, out columnName))
            {
                return columnName;
            }

            columnName = _columnNameResolver.ResolveColumnName(propertyInfo);
            ColumnNames.AddOrUpdate(key, columnName, (t, v) => columnName);
            return columnName;
        }
        public static IEnumerable<string> GetColumnName(Type type)
        {
            // Columns whose resolved name is null or blank are left out.
            return type.GetProperties().Select(x => GetColumnName(x)).Where(q => !string.IsNullOrWhiteSpace(q));
        }
        /// <summary>
        /// determines whether property has KeyAttribute (from Dapper.SimpleCRUD)
        /// </summary>
        /// <param name="p"></param>
        /// <returns></returns>
        public static bool IsKey(PropertyInfo p) => p.GetCustomAttributes(typeof(KeyAttribute), true)?.Length != 0;
        /// <summary>
        /// determines whether property has RequiredAttribute (from Dapper.SimpleCRUD)
        /// </summary>
        /// <param name="p"></param>
        /// <returns></returns>
        public static bool IsRequired(PropertyInfo p) => p.GetCustomAttributes(typeof(RequiredAttribute), true)?.Length != 0;
        /// <summary>
        /// determines whether property has EditableAttribute (from Dapper.SimpleCRUD) with AllowEdit = false
        /// </summary>
        /// <param name="p"></param>
        /// <returns></returns>
        public static bool IsEditableFalse(PropertyInfo p) => (p.GetCustomAttributes(true).FirstOrDefault(q => q.GetType().Name == typeof(EditableAttribute).Name) as EditableAttribute)?.AllowEdit == false;
        /// <summary>
        /// determines whether property has ReadOnlyAttribute (from Dapper.SimpleCRUD), for Insert & Update
        /// </summary>
        /// <param name="p"></param>
        /// <returns></returns>
        public static bool IsReadOnly(PropertyInfo p) => p.GetCustomAttributes(typeof(ReadOnlyAttribute), true)?.Length != 0;
        /// <summary>
        /// determines whether property has IgnoreSelectAttribute (from Dapper.SimpleCRUD)
        /// </summary>
        /// <param name="p"></param>
        /// <returns></returns>
        public static bool IsIgnoreSelect(PropertyInfo p) => p.GetCustomAttributes(typeof(IgnoreSelectAttribute), true)?.Length != 0;
        /// <summary>
        /// determines whether property has IgnoreInsertAttribute (from Dapper.SimpleCRUD)
        /// </summary>
        /// <param name="p"></param>
        /// <returns></returns>
        public static bool IsIgnoreInsert(PropertyInfo p) => p.GetCustomAttributes(typeof(IgnoreInsertAttribute), true)?.Length != 0;
        /// <summary>
        /// determines whether property has IgnoreUpdateAttribute (from Dapper.SimpleCRUD)
        /// </summary>
        /// <param name="p"></param>
        /// <returns></returns>
        public static bool IsIgnoreUpdate(PropertyInfo p) => p.GetCustomAttributes(typeof(IgnoreUpdateAttribute), true)?.Length != 0;
        /// <summary>
        /// determines whether property has NotMappedAttribute (from Dapper.SimpleCRUD)
        /// </summary>
        /// <param name="p"></param>
        /// <returns></returns>
        public static bool IsNotMapped(PropertyInfo p) => p.GetCustomAttributes(typeof(NotMappedAttribute), true)?.Length != 0;
        public enum eAttribute { KeyAttribute, RequiredAttribute, EditableAttribute, ReadOnlyAttribute, IgnoreSelectAttribute, IgnoreInsertAttribute, IgnoreUpdateAttribute, NotMappedAttribute }
        /// <summary>
        /// Returns true only when the property carries none of the listed attributes. Matching
        /// compares the enum name with each attribute's type name, so each enum member must spell
        /// an attribute class name exactly.
        /// </summary>
        public static bool IsNot(PropertyInfo p, params eAttribute[] attributes)
        {
            var list = p.GetCustomAttributes(true).Select(q => q.GetType().Name);
            for (int i = 0; i < attributes.Length; i++)
            {
                var name = attributes[i].ToString();
                if (list.Any(q => q == name))
                {
                    return false;
                }
            }
            return true;
        }
        #endregion
        private static readonly ConcurrentDictionary<Type, string> TableNames = new ConcurrentDictionary<Type, string>();
        private static readonly ConcurrentDictionary<string, string> ColumnNames = new ConcurrentDictionary<string, string>();
        private static ITableNameResolver _tableNameResolver = new TableNameResolver();
        private static IColumnNameResolver _columnNameResolver = new ColumnNameResolver();
        #region SQLExecuteResult
        /// <summary>
        /// Starts a chain with Sucess true and an open transaction; it must end with Commit() or
        /// CommitSuccess() so the connection gets closed.
        /// </summary>
        public virtual SQLExecuteResult BeginExecuteMulti(IsolationLevel? IsolationLevel = null)
        {
            return new SQLExecuteResult
            {
                LastResult = null,
                Sucess = true,
                Transaction = this.CreateTransaction(IsolationLevel),
                Exception = null
            };
        }
        #endregion
        #region Extentions
        #region ExecuteProc
        /// <summary>
        /// The sql argument is the stored procedure name, not a statement.
        /// </summary>
        public virtual int ExecuteProc(string sql, object param = null, IDbTransaction transaction = null, int? commandTimeout = null)
        {
            return this.Execute(sql, param, transaction, commandTimeout, CommandType.StoredProcedure);
        }
        public virtual List<Y> ExecuteProcData<Y>(string sql, object param = null, IDbTransaction transaction = null, bool buffered = true, int? commandTimeout = null)
        {
            var data = this.Query<Y>(sql, param, transaction, buffered, commandTimeout, CommandType.StoredProcedure);
            return data?.ToList();
        }
        #endregion
        #region JoinSqlString:
        /// <summary>
        /// A null entity is replaced by a new default instance, so Y needs a public parameterless
        /// constructor. For example, {A=1,B="x"} gives " [A] = 1 , [B] = N'x' ".
        /// </summary>
        public static string JoinSqlValue<Y>(Y entity, string separator = ",", string format = " [{0}] = {1} ")
        {
            if (entity == null)
            {
                entity = Activator.CreateInstance<Y>();
            }
            var properties = entity.GetType().GetProperties().Where(q => q.CanRead).ToList();
            return String.Join(separator, properties.Select(q => string.Format(format, q.Name, q.GetValue(entity).SQLValueFormated())));
        }
        #endregion
        #region Delete By State
        public virtual string DeleteByStateSql
        {
            get
            {
                // Yields a fragment such as " State = 0", because false formats as 0.
                return string.Format(" {0} = {1}", ColumnState, false.SQLValueFormated());
            }
        }
        public virtual string DeleteByStateAll
        {
            get
            {
                // Has no WHERE clause, so running it marks every row of the table as deleted.
                return string.Format(" update dbo.{0} SET {1} = {2}"
                    , GetTableName(typeof(T))
                    , ColumnState
                    , false.SQLValueFormated()
                    );
            }
        }
        public virtual string TableName
        {
            get
            {
                return GetTableName(typeof(T));
            }
        }

        public virtual string ColumnState
        {
            get
            {
                return "State";
            }
        }
        public virtual string ColumnOrder
        {
            get
            {
                return "Order";
            }
        }

        #region DeleteByState
        public virtual int DeleteByState(T entityDelete, IDbTransaction transaction = null, int? commandTimeout = null)
        {
            // The property is looked up by the ColumnState name, so an override of ColumnState
            // must match a real property on T.
            var prop = typeof(T)
                .GetProperty(this.ColumnState);
            if (prop == null)
            {
                throw new Exception($"Object {typeof(T)} not have property {this.ColumnState}!");
            }
            // The value is boxed as byte, so the State property must be of type byte or SetValue
            // throws.
            prop.SetValue(entityDelete, (byte)eStateEntity.Delete);
            return this.UpdateOnlyFieldState(entityDelete, transaction, commandTimeout);
        }
        public virtual int DeleteListByState(IEnumerable<int> id_delete, IDbTransaction transaction = null, int? commandTimeout = null)
        {
            var prop = typeof(T)
                .GetProperty(this.ColumnState);
            if (prop == null)
            {
                throw new Exception($"Object {typeof(T)} not have property {this.ColumnState}!");
            }

            // The ids are written into the SQL text. An empty list deletes nothing, as "IN ()" is
            // not SQL.
            if (!id_delete.Any())
            {
                return 0;
            }
            string sql =
            "UPDATE dbo." + GetTableName(typeof(T)) + Environment.NewLine +
            "SET " + this.ColumnState + " = 0" + Environment.NewLine +
            "WHERE ID IN (" + String.Join(",", id_delete) + ")";
            return Execute(sql, null, transaction, commandTimeout);
        }
        #endregion
        #endregion
        #region CreateSearchParam
        public static string CreateSearchParam<Y>(IEnumerable<Y> values, string sperator = "+")
        {
            if (values != null && values.Any())
            {
                // Surrounds each value with the separator so a LIKE '%+5+%' search matches whole
                // items. For example, [5,12] gives "+5+12+".
                return sperator + string.Join(sperator, values) + sperator;
            }
            return null;
        }
        #endregion
        #endregion
    }
}
