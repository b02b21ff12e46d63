/*
 * Repository for UserRoleEntity; the override supplies the dbChamCong connection string name and
 * nothing else changes.
 */
namespace ChamCong.Database.dbChamCong
{
    public class UserRoleRepository : Repository<UserRoleEntity>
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
