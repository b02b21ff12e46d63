/*
 * Maps the ThongKe table, where each row holds a count, SoLuong, for a date, an area ID and a door
 * ID.
 */
using Dapper;

using System;

namespace ChamCong.Database.dbClient
{
    public class ThongKeRepository : Repository<ThongKeEntity>
    {
        public override string NameConnectionStringConfig => dbChamCong_Client_NameConnectionStringConfig
            .NameConnectionStringConfig;
    }


    [Table("ThongKe")]
    public class ThongKeEntity
    {
        [Key]
        public virtual int ID { get; set; }
        /// <summary>
        /// Every column except ID is nullable, so a row may lack any of them.
        /// </summary>
        public virtual DateTime? Date { get; set; }
        public virtual int? IDKhuVuc { get; set; }
        public virtual int? IDCuaRaVao { get; set; }
        public virtual int? SoLuong { get; set; }
    }
}
