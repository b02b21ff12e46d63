/*
 * Repository for RoleDefaultEntity that differs from the base only in reading the dbChamCong
 * connection string name.
 */
namespace ChamCong.Database.dbChamCong
{
    public class RoleDefaultRepository : Repository<RoleDefaultEntity>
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
