/*
 * Plain data classes for reports: a filter with paging defaults, parameters for a detail query,
 * and several row shapes that mix employee columns with per-day values. They hold no logic, since
 * every property is a settable auto-property. Nothing here converts one class into another or
 * parses the json strings they carry.
 */
using ChamCong.Entity;
using System;
using System.Collections.Generic;

namespace ChamCong.Database.dbChamCong
{
    /// <summary>
    /// Filter input. type, page and row start at 1, 1 and 100 but stay nullable, so a caller can
    /// still set them to null.
    /// </summary>
    public class BaoCaoFilter
    {
        public int? type { get; set; } = 1;
        public int? page { get; set; } = 1;
        public int? row { get; set; } = 100;
        /// <summary>
        /// Dates exist both as strings and as DateTime values, and this class keeps them
        /// independent, so whichever side is read must have been set by the caller.
        /// </summary>
        public string sFromDate { get; set; }
        public string sToDate { get; set; }
        public DateTime FromDate { get; set; }
        public DateTime ToDate { get; set; }
        public int? IDCaLamViec { get; set; }
        public int? IDPhongBan { get; set; }
        public int? IDChucVu { get; set; }
        public string PhatSinh { get; set; }
        public string KhuVuc { get; set; }
        public string CuaRaVao { get; set; }
        public string SoSoLuong { get; set; }
        public string HoTen { get; set; }
        public string SoThe { get; set; }
        public string khuvuc_cuaravao { get; set; }
    }

    /// <summary>
    /// Every field is nullable, so each criterion can be left out.
    /// </summary>
    public class BaoCaoChiTietParam
    {
        public DateTime? FromDate { get; set; }
        public DateTime? ToDate { get; set; }
        public int? IDNhanVien { get; set; }
        public int? IDCaLamViec { get; set; }
        public string PhatSinh { get; set; }
        public string KhuVuc { get; set; }
        public string CuaRaVao { get; set; }
    }



    public class BaoCaoChiTietEntityReport
    {
        public int nv_ID { get; set; }
        public string nv_HoTen { get; set; }
        public string nv_SoSoLuong { get; set; }
        public string nv_CardNumber { get; set; }
        public string nv_PhongBan { get; set; }
        public string nv_ChucVu { get; set; }
        /// <summary>
        /// The raw json text is kept next to the typed BaoCaoChiTietJson list, and the two are
        /// filled separately.
        /// </summary>
        public string json { get; set; }
        public DateTime? thoigian { get; set; }
        public List<BaoCaoChiTietJson> BaoCaoChiTietJson { get; set; }
    }
    public class BaoCaoChiTietJson
    {
        public int IDKhuVuc { get; set; }
        public List<LogCheckInOutJson> json { get; set; }
    }

    public class LogCheckInOutJson
    {
        public string msg_checkin { get; set; }
        public string msg_checkout { get; set; }
        public string Message { get; set; }
    }


    public class BaoCaoEntityReport
    {
        public int? nv_ID { get; set; }
        public string nv_HoTen { get; set; }
        public string nv_SoSoLuong { get; set; }
        public string nv_SoThe { get; set; }
        public string nv_PhongBan { get; set; }
        public string nv_ChucVu { get; set; }
        public DateTime? nv_NgaySinh { get; set; }

        public string ps_checkin { get; set; }
        public string ps_checkout { get; set; }
        public DateTime? checkin { get; set; }
        public DateTime? checkout { get; set; }
        public bool? Done { get; set; }
        public string Message { get; set; }
        public DateTime? thoigian { get; set; }
        public string K { get; set; }

        /// <summary>
        /// Holds pairs of a moment and a text value for the row.
        /// </summary>
        public IEnumerable<Tuple<DateTime, string>> tonghop_DongThoiGian { get; set; }
        public int? tonghop_ca1 { get; set; }
        public int? tonghop_ca2 { get; set; }
        public int? tonghop_ca3 { get; set; }
        public int? tonghop_ngaycong { get; set; }
    }

    /// <summary>
    /// Has the same employee columns as BaoCaoEntityReport, but daily details come as a json string
    /// plus a list of BaoCaoJsonEntity, with sum_ fields in place of tonghop_ ones.
    /// </summary>
    public class BaoCaoEntityReport2
    {
        public int? nv_ID { get; set; }
        public string nv_HoTen { get; set; }
        public string nv_SoSoLuong { get; set; }
        public string nv_SoThe { get; set; }
        public string nv_PhongBan { get; set; }
        public string nv_ChucVu { get; set; }
        public DateTime? nv_NgaySinh { get; set; }


        public string json { get; set; }
        public IEnumerable<BaoCaoJsonEntity> tonghop_DongThoiGian { get; set; }
        public int? sum_ca1 { get; set; }
        public int? sum_ca2 { get; set; }
        public int? sum_ca3 { get; set; }
        public int? sum_ps { get; set; }
        public int? ngaycong { get; set; }
    }

    /// <summary>
    /// One dated entry of that list. The three bit_ fields are strings, not booleans.
    /// </summary>
    public class BaoCaoJsonEntity
    {
        public string bit_ca1 { get; set; }
        public string bit_ca2 { get; set; }
        public string bit_ca3 { get; set; }
        public DateTime? thoigian { get; set; }
    }
}
