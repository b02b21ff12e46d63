/*
 * Maps the RoleDefault table, where each row holds one nullable DM_Role value, through the shared
 * client connection string name.
 */
using Dapper;


namespace ChamCong.Database.dbClient
{
    public class RoleDefaultRepository : Repository<RoleDefaultEntity>
    {
        public override string NameConnectionStringConfig => dbChamCong_Client_NameConnectionStringConfig
            .NameConnectionStringConfig;
    }


    [Table("RoleDefault")]
    public class RoleDefaultEntity
    {
        [Key]
        public virtual int ID { get; set; }
        public virtual int? DM_Role { get; set; }
    }
}
