/*
 * Summary row per employee with nullable totals, raw json strings for the employee and the days,
 * and typed NhanVien and Ngay fields. Nothing here fills the typed fields from the json.
 */
using System.Collections.Generic;

namespace ChamCong.Database.dbChamCong
{
    public class BCTongHopExcel
    {
        public int? nv_ID { get; set; }
        public int? sum_ngaycong { get; set; }
        public int? sum_ps { get; set; }
        public int? sum_CuaLo { get; set; }
        public int? sum_nhaAn { get; set; }
        public int? sum_nhaDen { get; set; }
        public int? sum_px_matBang { get; set; }
        public int? sum_boiDuong { get; set; }
        public string json_nv { get; set; }
        public string json_ngay { get; set; }

        public NhanVienEntity NhanVien { get; set; }
        public List<BCTongHopNgayJson> Ngay { get; set; }
    }

    /// <summary>
    /// One day entry, where ngay and K are both plain strings.
    /// </summary>
    public class BCTongHopNgayJson
    {
        public string ngay { get; set; }
        public string K { get; set; }
    }
}
