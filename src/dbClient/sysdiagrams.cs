/*
 * Maps the sysdiagrams table through the same repository base and client connection string as the
 * other tables.
 */
using Dapper;

namespace ChamCong.Database.dbClient
{
    public class sysdiagramsRepository : Repository<sysdiagramEntity>
    {
        public override string NameConnectionStringConfig => dbChamCong_Client_NameConnectionStringConfig
            .NameConnectionStringConfig;
    }


    [Table("sysdiagrams")]
    public class sysdiagramEntity
    {
        /// <summary>
        /// The key is diagram_id rather than ID, and definition holds each diagram as a raw byte
        /// array.
        /// </summary>
        [Key]
        public virtual int diagram_id { get; set; }
        public virtual string name { get; set; }
        public virtual int principal_id { get; set; }
        public virtual int? version { get; set; }
        public virtual byte[] definition { get; set; }
    }
}
