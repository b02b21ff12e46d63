/*
 * Binds the generic Repository to CaKipEntity, using the connection string name from
 * dbChamCong_NameConnectionStringConfig.
 */
namespace ChamCong.Database.dbChamCong
{
    public class CaKipRepository : Repository<CaKipEntity>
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
