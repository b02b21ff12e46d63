/*
 * Wraps a SqlConnection as an IDbConnection and forwards every member to it, so that the commands
 * created through it can be described later. CreateCommand stores each new command in a static
 * property shared by all instances. The static GetCommand turns the command created last into
 * readable text: its SQL, parameters, command type and connection string. That text reflects the
 * latest command from any wrapper, not one tied to a particular instance or thread.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq.Expressions;
using System.Text;
using Dapper;

namespace ChamCong.Database
{
    public class CustomSqlConnection : IDbConnection
    {
        SqlConnection sqlConnection;
        /// <summary>
        /// Static, so all instances share one slot, and each CreateCommand call on any wrapper
        /// overwrites it.
        /// </summary>
        public static SqlCommand command { get; protected set; }

        public CustomSqlConnection(SqlConnection sqlConnection)
        {
            this.sqlConnection = sqlConnection;
        }
        #region IDbConnection
        public string ConnectionString
        {
            get => sqlConnection.ConnectionString;
            set => sqlConnection.ConnectionString = value;
        }

        public int ConnectionTimeout => sqlConnection.ConnectionTimeout;

        public string Database => sqlConnection.Database;

        public ConnectionState State => sqlConnection.State;

        public IDbTransaction BeginTransaction() => sqlConnection.BeginTransaction();

        public IDbTransaction BeginTransaction(IsolationLevel il) => sqlConnection.BeginTransaction(il);

        public void ChangeDatabase(string databaseName) => sqlConnection.ChangeDatabase(databaseName);

        public void Close() => sqlConnection.Close();

        public IDbCommand CreateCommand()
        {
            command = sqlConnection.CreateCommand();
            return command;
        }

        public void Dispose() => sqlConnection.Dispose();
        #region GetCommand
        public static string GetCommand()
        {
            if (command != null)
            {
                StringBuilder stringBuilder = new StringBuilder();
                foreach (SqlParameter param in command.Parameters)
                {
                    // Each parameter goes on its own tab-indented line as name:value with a
                    // trailing comma, so a parameter @id of 5 gives a line ending in "@id:5,".
                    stringBuilder.Append(string.Format("{0} {1}:{2},", Environment.NewLine + "\t", param.ParameterName, param.Value));
                }
                string param_all = stringBuilder.ToString();
                stringBuilder.Clear();

                stringBuilder.Append(Environment.NewLine + "CommandText: " + command.CommandText);
                stringBuilder.Append(Environment.NewLine + "Parameters: " + param_all);
                stringBuilder.Append(string.Format("{0}CommandType: {1}", Environment.NewLine, command.CommandType));
                var connectionString = new SqlConnectionStringBuilder(command.Connection.ConnectionString);
                // The Password entry is removed from the connection string before the string is
                // added to the text.
                connectionString.Remove("Password");
                stringBuilder.Append(Environment.NewLine + "ConnectionString: " + connectionString.ConnectionString);
                return stringBuilder.ToString();
            }
            // Null when no command has been created through a wrapper yet.
            return null;
        }
        #endregion

        public void Open() => sqlConnection.Open();
        #endregion IDbConnection
    }
}
