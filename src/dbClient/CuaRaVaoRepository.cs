/*
 * Gives repository access to CuaRaVaoEntity rows through the shared client connection string name.
 */
using Dapper;


namespace ChamCong.Database.dbClient
{
    public class CuaRaVaoRepository : Repository<CuaRaVaoEntity>
    {
        public override string NameConnectionStringConfig => dbChamCong_Client_NameConnectionStringConfig
            .NameConnectionStringConfig;
    }
}
