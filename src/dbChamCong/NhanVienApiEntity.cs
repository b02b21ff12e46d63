/*
 * Flat record built from NhanVienEntity by an implicit conversion. Null converts to null;
 * otherwise CopyDeepOnlyValue fills a new instance, and then PhongBanEntity and ChucVuEntity are
 * set from PhongBanObject and ChucVuObject.
 */
using System;
using ClassLibraryHelper;

namespace ChamCong.Database.dbChamCong
{
    /// <summary>
    ///  MODEL TTIN NHAN VIEN API
    /// </summary>
    public class NhanVienApiEntity
    {
        //THONG TIN NHAN VIEN
        public virtual String HoTen { get; set; }
        public virtual String HinhAnh { get; set; }
        public virtual String SoSoLuong { get; set; }
        public virtual Boolean? Nu { get; set; }
        public virtual DateTime? NgaySinh { get; set; }
        public virtual String MCC_CardNumber { get; set; }
        public virtual Int32? DM_ChucVu { get; set; }
        public virtual Int32? DM_PhongBan { get; set; }
        public DanhMucApiEntity PhongBanEntity { get; set; }
        public DanhMucApiEntity ChucVuEntity { get; set; }
        public static implicit operator NhanVienApiEntity(NhanVienEntity e)
        {
            if (e == null) return null;
            var o = new NhanVienApiEntity().CopyDeepOnlyValue(e);
            // These assignments run after CopyDeepOnlyValue, so they decide the final values of
            // the two properties.
            o.PhongBanEntity = e.PhongBanObject;
            o.ChucVuEntity = e.ChucVuObject;
            return o;
        }
    }

}
