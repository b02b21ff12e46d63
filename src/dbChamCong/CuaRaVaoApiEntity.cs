/*
 * Scalar-only copy of a CuaRaVao row, built from CuaRaVaoEntity by an implicit conversion. The
 * conversion maps null to null and otherwise fills a new instance through CopyDeepOnlyValue.
 */
using System;
using ClassLibraryHelper;

namespace ChamCong.Database.dbChamCong
{
    /// <summary>
    /// Carries no Table or Key attribute, and it has none of the KhuVucEntity or ManHinhEntity
    /// navigation members of CuaRaVaoEntity.
    /// </summary>
    public class CuaRaVaoApiEntity
    {
        public virtual Int32 ID { get; set; }
        public virtual String Name { get; set; }
        public virtual String Code { get; set; }
        public virtual Byte? State { get; set; }
        public virtual Int32? IDKhuVuc { get; set; }
        public virtual String MoTa { get; set; }
        public virtual Boolean? IsCheckIn { get; set; }
        public virtual Int32? Quet_count { get; set; }
        public virtual DateTime? Quet_date { get; set; }
        public virtual Int32? Quet_IDCa { get; set; }
        public virtual DateTime? Quet_LastTime { get; set; }
        /// <summary>
        /// CuaRaVaoEntity declares no Ca1, Ca2, Ca3 or Quet_PhatSinh, so the conversion has no
        /// same-named source for these four.
        /// </summary>
        public virtual Int32? Ca1 { get; set; }
        public virtual Int32? Ca2 { get; set; }
        public virtual Int32? Ca3 { get; set; }
        public virtual Int32? Quet_PhatSinh { get; set; }

        public static implicit operator CuaRaVaoApiEntity(CuaRaVaoEntity e)
        {
            if (e == null) return null;
            return new CuaRaVaoApiEntity().CopyDeepOnlyValue(e);
        }
    }

}
