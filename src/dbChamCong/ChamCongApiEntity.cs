/*
 * Carries a record for API output: check-in and check-out fields, DM_PhongBan and DM_ChucVu codes,
 * a Done flag and nested related objects. The implicit conversion from ChamCongEntity gives null
 * for null. Otherwise it fills a new instance with CopyDeepOnlyValue, then sets the nested objects
 * from the entity's own properties.
 */
using System;
using ClassLibraryHelper;
using Dapper;

namespace ChamCong.Database.dbChamCong
{
    public class ChamCongApiEntity
    {
        public static implicit operator ChamCongApiEntity(ChamCongEntity e)
        {
            if (e == null) return null;
            var api = new ChamCongApiEntity().CopyDeepOnlyValue(e);
            // These are assigned after the copy, so they replace whatever the copy left in the
            // same properties. NhanVienEntity is taken from the entity's property of the same
            // name.
            api.ViTriCheckInEntity = e.ViTriCheckInObject;
            api.ViTriCheckOutEntity = e.ViTriCheckOutObject;
            api.PhongBanEntity = e.PhongBanObject;
            api.ChucVuEntity = e.ChucVuObject;
            api.PhatSinhEntity = e.PhatSinhObject;
            api.NhanVienEntity = e.NhanVienEntity;
            return api;
        }

        public virtual int? IDNhanVien { set; get; }

        #region Check In
        public virtual int? CheckIn_DM_ViTri { set; get; }
        public virtual int? CheckIn_IDCaLamViec { set; get; }
        public virtual TimeSpan? CheckIn_RangeTime { set; get; }
        public virtual DateTime? ChecIn_Time { set; get; }
        #endregion

        #region Check Job
        public virtual int? DM_PhongBan { set; get; }
        public virtual int? DM_ChucVu { set; get; }
        #endregion

        #region Check Out
        public virtual int? DM_PhatSinh { set; get; }
        public virtual int? CheckOut_DM_ViTri { set; get; }
        public virtual int? CheckOut_IDCaLamViec { set; get; }
        public virtual TimeSpan? CheckOut_RangeTime { set; get; }
        public virtual DateTime? CheckOut_Time { set; get; }
        public virtual bool? Done { set; get; }
        #endregion
        public virtual NhanVienApiEntity NhanVienEntity { set; get; }
        public virtual CaLamViecApiEntity CaLamViecEntity { set; get; }
        
        #region DanhMuc
        public DanhMucApiEntity ViTriCheckInEntity { set; get; }
        public DanhMucApiEntity ViTriCheckOutEntity { set; get; }
        public DanhMucApiEntity PhongBanEntity { set; get; }
        public DanhMucApiEntity ChucVuEntity { set; get; }
        public DanhMucApiEntity PhatSinhEntity { set; get; }
        #endregion
    }
}
