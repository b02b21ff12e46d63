/*
 * Dapper row model for the DanhMuc table, keyed by ID; rows are grouped by Key and identified
 * within a Key by Value.
 */
using Dapper;
using System;

namespace ChamCong.Database.dbChamCong
{
    /// <summary>
    /// MODEL CỦA DANH MỤC
    /// </summary>
    [Table("DanhMuc")]
    public class DanhMucEntity
    {

        /// <summary>
        /// Returns Value, so string conversion of an entry shows its Value, and a null Value yields
        /// null.
        /// </summary>
        public override string ToString()
        {
            return this.Value;
        }

        [Key]
        public virtual Int32 ID { get; set; }
        public virtual String Key { get; set; }
        public virtual String Value { get; set; }
        public virtual String Value2 { get; set; }
        public virtual Byte? State { get; set; }
        public virtual Int32? IDNhomThongKe { get; set; }
        public virtual NhomThongKeEntity NhomThongKeEntity { get; set; }
    }

}
