/*
 * An empty Class1 plus a public, writable static field naming the connection-string entry that the
 * dbClient repositories read.
 */
using ClassLibraryHelper;
using System.Reflection.Emit;

namespace ChamCong.Database.dbClient
{
    public class Class1
    {
    }

    public class dbChamCong_Client_NameConnectionStringConfig
    {
        public static string NameConnectionStringConfig = "dbChamCong_Client";
    }
}
