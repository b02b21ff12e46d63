/*
 * Maps a ThongKe row holding a nullable SoLuong count for each Date, IDKhuVuc and IDCuaRaVao;
 * every column except the ID key accepts null.
 */
namespace ChamCong.Database.dbChamCong
{
    using System;
    using Dapper;
    [Table("ThongKe")]
    public class ThongKeEntity
    {

        [Key]
        public virtual int ID { get; set; }
        public virtual Nullable<System.DateTime> Date { get; set; }
        public virtual Nullable<int> IDKhuVuc { get; set; }
        public virtual Nullable<int> IDCuaRaVao { get; set; }
        public virtual Nullable<int> SoLuong { get; set; }
    }
}
