/*
 * Repository for ThongKeEntity, tied to the same dbChamCong connection string name as its sibling
 * repositories.
 */
namespace ChamCong.Database.dbChamCong
{
    public class ThongKeRepository : Repository<ThongKeEntity>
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
