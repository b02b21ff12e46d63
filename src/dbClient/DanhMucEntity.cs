/*
 * Record mapped by Dapper attributes to table DanhMuc, with ID as the key. Key and Value are
 * strings, and NhomThongKeEntity sits beside its IDNhomThongKe.
 */
using Dapper;

namespace ChamCong.Database.dbClient
{
    [Table("DanhMuc")]
    public class DanhMucEntity
    {
        [Key()]
        public virtual int ID { get; set; }

        public virtual string Key { get; set; }

        public virtual string Value { get; set; }

        public virtual string Value2 { get; set; }

        public virtual byte? State { get; set; }

        public virtual int? IDNhomThongKe { get; set; }

        public virtual NhomThongKeEntity NhomThongKeEntity { get; set; }
    }
}
