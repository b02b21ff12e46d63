/*
 * Maps the AppLog table to AppLogEntity through the generic Repository base, which takes its
 * connection string name from the shared client configuration holder.
 */
using ChamCong.Entity;

using ClassLibraryHelper;

using Dapper;

using System;

namespace ChamCong.Database.dbClient
{
    public class AppLogRepository : Repository<AppLogEntity>
    {
        public override string NameConnectionStringConfig => dbChamCong_Client_NameConnectionStringConfig
            .NameConnectionStringConfig;
    }

    [Table("AppLog")]
    public class AppLogEntity
    {
        /// <summary>
        /// Key marks ID as the row key for the Dapper table mapping.
        /// </summary>
        [Key]
        public virtual int ID { get; set; }
        public virtual DateTime? Time { get; set; }
        public virtual int? DM_AppLog { get; set; }
        public virtual string Log { get; set; }
    }
}
