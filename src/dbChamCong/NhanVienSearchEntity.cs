/*
 * Search result row with plain settable fields. ID, DM_ChucVu, DM_PhongBan and State are
 * non-nullable value types, so each row needs a value for them.
 */
using Dapper;

namespace ChamCong.Database.dbChamCong
{
    public class NhanVienSearchEntity
    {
        public int ID { get; set; }
        public string HoTen { get; set; }
        public string DiaChi { get; set; }
        public string HinhAnh { get; set; }
        public string SoSoLuong { get; set; }
        public string MCC_UserID { get; set; }
        public string MCC_CardNumber { get; set; }
        public int DM_ChucVu { get; set; }
        public int DM_PhongBan { get; set; }
        public byte State { get; set; }
    }
}
