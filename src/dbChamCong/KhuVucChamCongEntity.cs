/*
 * Maps a KhuVuc_ChamCong row that links a NhanVien, a KhuVuc and a ChamCong entry on a given day;
 * each of the three nullable foreign keys has its own navigation property.
 */
namespace ChamCong.Database.dbChamCong
{
    using System;
    using Dapper;
    [Table("KhuVuc_ChamCong")]
    public class KhuVucChamCongEntity
    {

        [Key]
        public virtual int ID { get; set; }
        public virtual Nullable<int> IDNhanVien { get; set; }
        public virtual Nullable<int> IDKhuVuc { get; set; }
        /// <summary>
        /// IDChamCong is a long, unlike the int keys beside it, so it must line up with a 64-bit
        /// key column.
        /// </summary>
        public virtual Nullable<long> IDChamCong { get; set; }
        public virtual Nullable<System.DateTime> ngay { get; set; }
    
        public virtual NhanVienEntity NhanVienEntity { get; set; }
        public virtual KhuVucEntity KhuVucEntity { get; set; }
        public virtual ChamCongEntity ChamCongEntity { get; set; }
    }
}
