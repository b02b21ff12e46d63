/*
 * Repository for KhuVucChamCongEntity; its only override points it at the shared dbChamCong
 * connection string name.
 */
namespace ChamCong.Database.dbChamCong
{
    public class KhuVucChamCongRepository : Repository<KhuVucChamCongEntity>
    {
        public override string NameConnectionStringConfig
        {
            get
            {
                return dbChamCong_NameConnectionStringConfig.NameConnectionStringConfig;
            }
        }
    }
}
