/*
 * Scalar copy of a NhomThongKe row, made by an implicit conversion from NhomThongKeEntity. Null
 * converts to null, and anything else fills a new instance through CopyDeepOnlyValue.
 */
using System;
using ClassLibraryHelper;

namespace ChamCong.Database.dbChamCong
{
    /// <summary>
    /// MODEL TTIN NHOM THONG KE API
    /// </summary>
    public class NhomThongKeApiEntity
    {
        public virtual Int32 ID { get; set; }
        public virtual String Code { get; set; }
        public virtual String Name { get; set; }
        public virtual Int32? SoLuong { get; set; }
        public virtual Int32? IDCa { get; set; }
        public virtual DateTime? Date { get; set; }

        public static implicit operator NhomThongKeApiEntity(NhomThongKeEntity e)
        {
            if (e == null) return null;
            return new NhomThongKeApiEntity().CopyDeepOnlyValue(e);
        }
    }

}
