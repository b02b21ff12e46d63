/*
 * Maps a data_excel row with no Key attribute, unlike the other entities here; SSL is its only int
 * column and the rest are strings.
 */
namespace ChamCong.Database.dbChamCong
{
    using Dapper;
    [Table("data_excel")]
    public class dataexcelEntity
    {

        public virtual string STT { get; set; }
        public virtual int SSL { get; set; }
        public virtual string HoTen { get; set; }
        public virtual string DonVi { get; set; }
        public virtual string ChucVu { get; set; }
        public virtual string GhiChu { get; set; }
    }
}
