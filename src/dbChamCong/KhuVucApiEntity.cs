/*
 * Scalar-only copy of a KhuVuc row, made from KhuVucEntity by an implicit conversion. Null
 * converts to null, and anything else fills a new instance through CopyDeepOnlyValue. The ViTri,
 * CaKip, CuaRaVao, KhuVucChamCong and ChamCong lists are left out.
 */
using System;
using ClassLibraryHelper;

namespace ChamCong.Database.dbChamCong
{
    /// <summary>
    ///  MODEL THONG TIN KHU VUC API
    /// </summary>
    public class KhuVucApiEntity
    {
        public virtual Int32 ID { get; set; }
        public virtual String Name { get; set; }
        public virtual Int32? SoLuongNguoi { get; set; }
        public virtual Byte? State { get; set; }
        public virtual String Code { get; set; }
        public virtual Boolean? NeedCheckOut { get; set; }
        
        public static implicit operator KhuVucApiEntity(KhuVucEntity e)
        {
            if (e == null) return null;
            return new KhuVucApiEntity().CopyDeepOnlyValue(e);
        }
    }

}
