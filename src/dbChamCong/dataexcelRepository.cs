/*
 * Repository for dataexcelEntity whose single override returns the dbChamCong connection string
 * name from the config class.
 */
namespace ChamCong.Database.dbChamCong
{
    public class dataexcelRepository : Repository<dataexcelEntity>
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
