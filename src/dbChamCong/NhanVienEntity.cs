/*
 * Describes one NhanVien table row for Dapper's attribute mapping, keyed by an int ID. It holds
 * personal and contact details, identity-card data, system login fields, MCC fields and a set of
 * DM_ integer codes. List properties hold the employee's roles, KhuVucChamCong entries and
 * ChamCong records, and DanhMucEntity properties hold category rows beside the codes.
 * ChamCongEntity refers back to this type through IDNhanVien and its NhanVienEntity property.
 */
using Dapper;
using System;
using System.Collections.Generic;

namespace ChamCong.Database.dbChamCong
{
    [Table("NhanVien")]
    public class NhanVienEntity
    {
        /// <summary>
        /// [Key] marks ID as the primary key for Dapper's attribute-based mapping;
        /// ChamCongEntity.IDNhanVien holds this value as an int?.
        /// </summary>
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
        public virtual int? DM_SucKhoe { get; set; }
        public virtual string System_Username { get; set; }
        public virtual string System_Password { get; set; }
        public virtual bool? System_Active { get; set; }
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
        /// State is a nullable byte, so its values range from 0 to 255, and null means no value is
        /// stored.
        /// </summary>
        public virtual byte? State { get; set; }
        public virtual bool? MCC_Sync { get; set; }
        public virtual string MCC_IDSync { get; set; }
        public virtual List<UserRoleEntity> UserRole { get; set; }
        public virtual List<KhuVucChamCongEntity> KhuVucChamCong { get; set; }
        public virtual List<ChamCongEntity> ChamCong { get; set; }
        /// <summary>
        /// Unlike the properties above, these DanhMucEntity objects are not virtual; each sits
        /// beside a DM_ integer code of the same category.
        /// </summary>
        public DanhMucEntity ChucVuObject { get; set; }
        public DanhMucEntity PhongBanObject { get; set; }
        public DanhMucEntity ChuyenMonObject { get; set; }
        public DanhMucEntity DanTocObject { get; set; }
        public DanhMucEntity HocVanObject { get; set; }
        public DanhMucEntity NgoaiNguObject { get; set; }
        public DanhMucEntity QuocTichObject { get; set; }
        public DanhMucEntity SucKhoeObject { get; set; }
        public DanhMucEntity TinHocObject { get; set; }
        public DanhMucEntity TonGiaoObject { get; set; }
        public DanhMucEntity TrangThaiLamViecObject { get; set; }
        /// <summary>
        /// Holds sync IDs as a list of ints, while MCC_IDSync above is a single string.
        /// </summary>
        public List<int> IDSyncs { get; set; }

    }
}
