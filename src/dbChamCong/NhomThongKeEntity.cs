/*
 * Maps a NhomThongKe row holding a Code, a Name, a nullable SoLuong count, an IDCa reference and a
 * Date; the NhomThongKeChucVu and DanhMuc lists hold related rows.
 */
namespace ChamCong.Database.dbChamCong
{
    using System;
    using System.Collections.Generic;
    using Dapper;
    [Table("NhomThongKe")]
    public class NhomThongKeEntity
    {

        [Key]
        public virtual int ID { get; set; }
        public virtual string Code { get; set; }
        public virtual string Name { get; set; }
        public virtual Nullable<int> SoLuong { get; set; }
        public virtual Nullable<int> IDCa { get; set; }
        public virtual Nullable<System.DateTime> Date { get; set; }
    
        public virtual List<NhomThongKeChucVuEntity> NhomThongKeChucVu { get; set; }
        public virtual List<DanhMucEntity> DanhMuc { get; set; }
    }
}
