using ChamCong.Entity;

using ClassLibraryHelper;

using Dapper;

using System;
using System.Collections.Generic;
using System.Linq;

namespace ChamCong.Database.dbClient
{
    public class ChamCongRepository : Repository<ChamCongEntity>
    {
        public override string NameConnectionStringConfig => dbChamCong_Client_NameConnectionStringConfig
            .NameConnectionStringConfig;

        /// <summary>
        ///     Lưu thông tin CheckIn CheckOut
        /// </summary>
        /// <param name="rtlog"></param>
        /// <param name="IDCuaRaVao"></param>
        public CheckInOutResult CheckInOut(RTLogRecord rtlog, int IDCuaRaVao)
        {
            try
            {
                var time = DateTime.Now;
                // The anonymous object's property names become the stored procedure's parameter
                // names, so renaming one breaks the call. IDNhanVien is sent as a string, and the
                // same DateTime.Now value fills both CheckIn_Time and ngay so they never differ.
                var param = new {IDNhanVien = rtlog.IDEmployee.ToString(), CheckIn_Time = time, ngay = time, Message = (string)null, IDCuaRaVao, IDKhuVuc = (int?)null};

                param.LogToDebug();
            
                // QueryMultiple reads result sets in order: first the employee row, then a single
                // code string. Reading them in another order or skipping one would misalign the
                // mapping.
                using (var r = NewConnection.QueryMultiple("SP_ChamCong_Checkin", param,
                    commandType: System.Data.CommandType.StoredProcedure))
                {

                    // FirstOrDefault leaves nv null when the procedure returns no employee row.
                    var nv = r.Read<NhanVienEntity>()?.FirstOrDefault();
                    // CodePs is null if the second result set is empty.
                    var codePs = r.Read<string>()?.FirstOrDefault();

                    return new CheckInOutResult{NhanVien = nv, CodePs = codePs};
                }


            }
            catch (Exception ex)
            {
                // Any failure, including connection or procedure errors, is logged and swallowed;
                // callers get an empty result with both fields null rather than an exception.
                ex.LogToDebugAndFile();

                return new CheckInOutResult();
            }
        }
    }


    /// <summary>
    /// One attendance record; check-in and check-out columns sit in the same row, with Done and
    /// ngay describing the day it belongs to.
    /// </summary>
    [Table("ChamCong")]
    public class ChamCongEntity
    {
        /// <summary>
        /// The key is long, unlike the int keys of the other tables, and
        /// KhuVucChamCongEntity.IDChamCong matches it as long?.
        /// </summary>
        [Key]
        public virtual long ID { get; set; }

        public virtual int? IDNhanVien { get; set; }

        /// <summary>
        ///     Lưu ID của Cửa Ra Vào sử dụng để CheckIn
        /// </summary>
        public virtual int? CheckIn_IDCuaRaVao { get; set; }

        /// <summary>
        ///     Lưu ID của Ca Làm Việc sau khi thực hiện CheckIn
        /// </summary>
        public virtual int? CheckIn_IDCaLamViec { get; set; }

        /// <summary>
        ///     Chỉ tồn tại thời điểm hiện tại
        /// </summary>
        public virtual TimeSpan? CheckIn_RangeTime { get; set; }

        public virtual DateTime? CheckIn_Time { get; set; }
        public virtual int? DM_PhongBan { get; set; }
        public virtual int? DM_ChucVu { get; set; }

        public virtual string CheckIn_PhatSinh { get; set; }

        /// <summary>
        ///     Lưu ID của Cửa Ra Vào sử dụng để CheckOut
        /// </summary>
        public virtual int? CheckOut_IDCuaRaVao { get; set; }

        /// <summary>
        ///     Lưu ID của Ca Làm Việc sau khi thực hiện CheckOut
        /// </summary>
        public virtual int? CheckOut_IDCaLamViec { get; set; }

        /// <summary>
        ///     Chỉ tồn tại thời điểm hiện tại
        /// </summary>
        public virtual TimeSpan? CheckOut_RangeTime { get; set; }

        public virtual DateTime? CheckOut_Time { get; set; }

        public virtual bool? Done { get; set; }
        public virtual int? IDKhuVuc { get; set; }

        /// <summary>
        ///     Lưu dữ liệu của thông báo
        /// </summary>
        public virtual string Message { get; set; }

        public virtual string CheckOut_PhatSinh { get; set; }

        public virtual DateTime? ngay { get; set; }

        public virtual Guid? Syc_ID { get; set; }

        public virtual bool? Syc_State { get; set; }

        public virtual NhanVienEntity NhanVienEntity { get; set; }
        public virtual KhuVucEntity KhuVucEntity { get; set; }

        public virtual List<KhuVucChamCongEntity> KhuVucChamCong { get; set; }
    }

    /// <summary>
    /// Both properties may be null, either when the procedure returns nothing or when the call
    /// fails.
    /// </summary>
    public class CheckInOutResult
    {
        public NhanVienEntity NhanVien { get; set; }

        public string CodePs { get; set; }
    }
}
