/*
 * Gives derived classes two things: a connection string read from the application configuration
 * under the name they supply, and new wrapped SQL connections built from that string. The static
 * GetCommands methods return the text of the last command recorded by the connection wrapper.
 */
using System;
using System.Configuration;
using Dapper;

using System.Data.SqlClient;

namespace ChamCong.Database
{
    public abstract class DatabaseConnectionBase
    {
        public abstract string NameConnectionStringConfig { get; }
        public string ConnectionString
        {
            get
            {
                var colections = ConfigurationManager.ConnectionStrings;
                // The string is read from configuration on every access, and a missing entry
                // throws instead of returning null.
                if(colections[NameConnectionStringConfig] != null)
                {
                    return colections[NameConnectionStringConfig].ConnectionString;
                }
                throw new Exception("Chưa config "+ NameConnectionStringConfig + " ConnectionStrings trong App.config/Web.config");
            }
        }
        public CustomSqlConnection NewConnection
        {
            get
            {
                // Each access builds a new, unopened connection, which the caller must open and
                // dispose.
                return new CustomSqlConnection(new SqlConnection(ConnectionString));
            }
        }
        public static string GetCommands()
        {
            return CustomSqlConnection.GetCommand();
        }
        public static string GetCommands(Exception ex, object[] data)
        {
            return CustomSqlConnection.GetCommand();
        }
        public void LogToFile(object message)
        {
            ClassLibraryHelper.LogExtention.LogToFile(message);
        }
    }
}
