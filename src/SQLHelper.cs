/*
 * Formats .NET values as SQL literals for query text, checks whether a dbo table exists, and
 * chains steps inside one transaction held by a SQLExecuteResult. The Execute overloads pass each
 * step's result into the next step and record the first failure or exception. Once Sucess is
 * false, every later step is skipped. The bool overloads wrap the tuple form and leave LastResult
 * null.
 */
using Dapper;
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;

namespace ChamCong.Database
{
    public static class SQLHelper
    {
        /// <summary>
        /// <code>GENERIC - đã tối giản hàm convert value của object sang SQL, bạn không cần gọi convertValue cho các kiểu cơ bản</code>
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="value"></param>
        /// <param name="convertValue">Default function for all type:
        /// <code> x => {
        ///     var type = x.GetType();
        ///     if(PairsConvertValueDefault.ContainsKey(type))
        ///     {
        ///         return PairsConvertValueDefault[type](x);
        ///     }
        ///     return Convert.ToString(x, CultureInfo.InvariantCulture);
        /// }</code>
        /// </param>
        /// <returns></returns>
        public static string SQLValueFormated<T>(this T value, Func<T, string> convertValue = null)
        {
            // Null becomes the unquoted keyword NULL before convertValue is considered, so a
            // custom converter never receives null.
            if (value == null)
            {
                return "NULL";
            }
            if (convertValue == null)
            {
                var type = value.GetType();
                // The lookup uses the runtime type, so the string it's becomes N'it''s' and true
                // becomes 1.
                if (PairsConvertValueDefault.ContainsKey(type))
                {
                    return PairsConvertValueDefault[type](value);
                }
                // Types that are not in the table fall back to Convert.ToString, in the invariant
                // culture so that numbers keep SQL's '.' decimal point.
                return Convert.ToString(value, CultureInfo.InvariantCulture);
            }
            // A supplied converter replaces the type table for every value, basic types included.
            return convertValue?.Invoke(value);
        }
        /// <summary>
        /// Strings become Unicode literals with their single quotes doubled, and booleans become 0
        /// or 1. Dates are written as 'yyyy-MM-dd HH:mm:ss', so fractions of a second are dropped.
        /// Time spans are quoted in their default text form, such as '01:30:00' for ninety minutes.
        /// </summary>
        public static Dictionary<Type, Func<object, string>> PairsConvertValueDefault = new Dictionary<Type, Func<object, string>>()
        {
            {typeof(String), x=>string.Format("N'{0}'", Convert.ToString(x).Replace("'", "''"))},
            {typeof(Boolean), x=>string.Format("{0}",Convert.ToInt32(x)) },
            {typeof(Boolean?), x=>string.Format("{0}",Convert.ToInt32(x)) },
            {typeof(DateTime),x=>String.Concat("'",Convert.ToDateTime(x).ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture),"'")},
            {typeof(DateTime?),x=>String.Concat("'",Convert.ToDateTime(x).ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture),"'")},
            {typeof(TimeSpan),x=>String.Format("'{0}'",x)},
            {typeof(TimeSpan?),x=>String.Format("'{0}'",x)},
        };
        /// <summary>
        /// Check if something in database exist or not.
        /// </summary>
        /// <param name="Connection"></param>
        /// <param name="tableName"></param>
        /// <returns></returns>
        public static bool ExistTable(this IDbConnection Connection, string tableName)
        {
            // The connection passed in is disposed when the check ends, so it cannot be used
            // afterwards.
            using (Connection)
            {
                var sql =
               " SELECT    TABLE_NAME" + Environment.NewLine +
               "                  FROM      INFORMATION_SCHEMA.TABLES" + Environment.NewLine +
               "                  WHERE     TABLE_SCHEMA = 'dbo'" + Environment.NewLine +
               "                            AND TABLE_NAME = @tableName ";
                // The table name is sent as a parameter, and only tables in schema dbo are
                // matched.
                var data = Connection.Query<string>(sql, new { tableName });
                return data.Count() > 0;
            }
        }

        #region SqlMapper
        public static SQLExecuteResult Execute<T>(this SQLExecuteResult executeResult, Func<IDbTransaction, T, Tuple<bool, object>> action)
        {
            try
            {
                // A step runs only while Sucess is true and a transaction is present; otherwise
                // the result is returned unchanged.
                if (executeResult.Sucess)
                {
                    if (executeResult.Transaction != null)
                    {
                        // The previous step's LastResult is cast to T, and a mismatched type
                        // throws here and is recorded as a failure.
                        var item = (T)executeResult.LastResult;
                        var data = action?.Invoke(executeResult.Transaction, item);
                        // A null action or a null tuple counts as failure, and Item2 becomes the
                        // input of the next step.
                        executeResult.Sucess = data?.Item1 == true;
                        executeResult.LastResult = data?.Item2;
                    }
                }
            }
            catch (Exception ex)
            {
                // The exception is kept on the result instead of being rethrown; because Sucess is
                // now false, a later Commit rolls back.
                executeResult.Exception = ex;
                executeResult.Sucess = false;
                executeResult.LastResult = null;
            }
            return executeResult;
        }
        public static SQLExecuteResult Execute<T>(this SQLExecuteResult executeResult, Func<IDbTransaction, T, bool> action)
        {
            return executeResult.Execute<T>((tran, o) =>
            {
                var success = action.Invoke(tran, o);
                return Tuple.Create<bool, object>(success, null);
            });
        }
        public static SQLExecuteResult Execute(this SQLExecuteResult executeResult, Func<IDbTransaction, bool> action)
        {
            // Uses object as T, so the cast of LastResult always succeeds.
            return executeResult.Execute<object>((tran, o) =>
            {
                var success = action.Invoke(tran);
                return Tuple.Create<bool, object>(success, null);
            });
        }
        #endregion
    }
}
