/*
 * Describes one ChamCong table row for Dapper's attribute mapping. Each row has a check-in half
 * and a check-out half, and each half has its own door ID, shift ID, range time, time and PhatSinh
 * text. Alongside these sit the employee, department, position, area, date, message and a nullable
 * Done flag. Navigation properties and DanhMucEntity objects hold related rows next to the
 * columns.
 */
using Dapper;
using System;
using System.Collections.Generic;

namespace ChamCong.Database.dbChamCong
{
    [Table("ChamCong")]
    public class ChamCongEntity
    {
        /// <summary>
        /// ID is a long here, while NhanVienEntity.ID is an int; the int? IDNhanVien below carries
        /// the employee's ID.
        /// </summary>
        [Key]
        public virtual long ID { get; set; }
        public virtual int? IDNhanVien { get; set; }
        public virtual int? CheckIn_IDCuaRaVao { get; set; }
        public virtual int? CheckIn_IDCaLamViec { get; set; }
        public virtual TimeSpan? CheckIn_RangeTime { get; set; }
        /// <summary>
        /// Dapper matches columns to properties by name by default, so this property binds to a
        /// column spelled ChecIn_Time, and renaming it breaks that mapping.
        /// </summary>
        public virtual DateTime? ChecIn_Time { get; set; }
        public virtual int? DM_PhongBan { get; set; }
        public virtual int? DM_ChucVu { get; set; }
        public virtual string CheckIn_PhatSinh { get; set; }
        public virtual int? CheckOut_IDCuaRaVao { get; set; }
        public virtual int? CheckOut_IDCaLamViec { get; set; }
        public virtual TimeSpan? CheckOut_RangeTime { get; set; }
        public virtual DateTime? CheckOut_Time { get; set; }
        public virtual bool? Done { get; set; }
        public virtual int? IDKhuVuc { get; set; }
        public virtual string Message { get; set; }
        public virtual string CheckOut_PhatSinh { get; set; }
        public virtual DateTime? ngay { get; set; }

        public virtual NhanVienEntity NhanVienEntity { get; set; }
        public virtual KhuVucEntity KhuVucEntity { get; set; }
        public virtual List<KhuVucChamCongEntity> KhuVucChamCong { get; set; }


        public DanhMucEntity ViTriCheckInObject { get; set; }
        public DanhMucEntity ViTriCheckOutObject { get; set; }
        public DanhMucEntity PhongBanObject { get; set; }
        public DanhMucEntity ChucVuObject { get; set; }
        public DanhMucEntity PhatSinhObject { get; set; }
    }
}
