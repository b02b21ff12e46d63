/*
 * Dapper row model for the NhomThongKe_ChucVu link table; save_settingnhom matches its rows on the
 * pair IDNhomThongKe and DM_ChucVu.
 */
using Dapper;
using System;

namespace ChamCong.Database.dbChamCong
{
    /// <summary>
    /// MODEL NHÓM THỐNG KÊ CHỨC VỤ
    /// </summary>
    [Table("NhomThongKe_ChucVu")]
    public class NhomThongKeChucVuEntity
    {
        [Key]
        public virtual Int32 ID { get; set; }
        public virtual Int32? IDNhomThongKe { get; set; }
        public virtual Int32? DM_ChucVu { get; set; }
        public virtual NhomThongKeEntity NhomThongKeEntity { get; set; }
    }

}
