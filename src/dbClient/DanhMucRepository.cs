/*
 * Repository for DanhMucEntity whose only addition selects the shared dbClient connection-string
 * name.
 */
using ChamCong.Database.dbChamCong;
using Dapper;

namespace ChamCong.Database.dbClient
{
    public class DanhMucRepository : Repository<DanhMucEntity>
    {
        public override string NameConnectionStringConfig => dbChamCong_Client_NameConnectionStringConfig.NameConnectionStringConfig;
    }
}
