/*
 * Describes one NhanVien table row: personal and identity card details, login fields, MCC fields,
 * DM_ category columns and sync markers, plus lists of related attendance, area-link and role
 * rows. No repository is declared alongside it. ChamCongRepository.CheckInOut reads it from the
 * first result set of its check-in stored procedure and keeps only the first row.
 */
using Dapper;

using System;
using System.Collections.Generic;

namespace ChamCong.Database.dbClient
{
    [Table("NhanVien")]
    public class NhanVienEntity
    {
        [Key]
        public virtual int ID { get; set; }
        public virtual string HoTen { get; set; }
        public virtual string HinhAnh { get; set; }
        public virtual string SoSoLuong { get; set; }
        public virtual bool? Nu { get; set; }
        public virtual DateTime? NgaySinh { get; set; }
        public virtual bool? KetHon { get; set; }
        public virtual string NoiSinh { get; set; }
        public virtual string DiaChi { get; set; }
        public virtual string TenThuongGoi { get; set; }
        public virtual string TamTru { get; set; }
        public virtual string Phone { get; set; }
        public virtual string HomePhone { get; set; }
        public virtual string Email { get; set; }
        public virtual double? ChieuCao { get; set; }
        public virtual double? CanNang { get; set; }
        public virtual string GhiChu { get; set; }
        public virtual string CMND_So { get; set; }
        public virtual DateTime? CMND_NgayCap { get; set; }
        public virtual string CMND_NoiCap { get; set; }
        /// <summary>
        /// Each DM_ column in this class has a member of the same name in eDanhMuc; the values are
        /// stored as plain nullable ints, not as that enum.
        /// </summary>
        public virtual int? DM_SucKhoe { get; set; }
        public virtual string System_Username { get; set; }
        public virtual string System_Password { get; set; }
        public virtual bool? System_Active { get; set; }
        /// <summary>
        /// MCC_UserID and MCC_CardNumber are nullable ints, while MCC_IDSync further down is a
        /// string.
        /// </summary>
        public virtual int? MCC_UserID { get; set; }
        public virtual int? MCC_CardNumber { get; set; }
        public virtual int? DM_ChucVu { get; set; }
        public virtual int? DM_PhongBan { get; set; }
        public virtual int? DM_QuocTich { get; set; }
        public virtual int? DM_DanToc { get; set; }
        public virtual int? DM_HocVan { get; set; }
        public virtual int? DM_TonGiao { get; set; }
        public virtual int? DM_NgoaiNgu { get; set; }
        public virtual int? DM_ChuyenMon { get; set; }
        public virtual int? DM_TinHoc { get; set; }
        public virtual int? DM_TrangThaiLamViec { get; set; }
        /// <summary>
        /// State is a nullable byte like the underlying type of eStateEntity, and no conversion to
        /// that enum happens here.
        /// </summary>
        public virtual byte? State { get; set; }
        public virtual bool? MCC_Sync { get; set; }
        public virtual string MCC_IDSync { get; set; }
        /// <summary>
        /// Syc_ID and Syc_State also appear on ChamCongEntity with the same types.
        /// </summary>
        public virtual Guid? Syc_ID { get; set; }
        public virtual bool? Syc_State { get; set; }
        public virtual string MCC_Face { get; set; }
        public virtual int? MCC_Length { get; set; }
        /// <summary>
        /// These three lists have no initializer, so they are null until assigned.
        /// </summary>
        public virtual List<KhuVucChamCongEntity> KhuVucChamCong { get; set; }
        public virtual List<ChamCongEntity> ChamCong { get; set; }
        public virtual List<UserRoleEntity> UserRole { get; set; }
    }
}
