/*
 * Repository for NhomThongKeEntity; its one override returns the dbChamCong connection string name
 * from the shared config class.
 */
namespace ChamCong.Database.dbChamCong
{
    public class NhomThongKeRepository : Repository<NhomThongKeEntity>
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
