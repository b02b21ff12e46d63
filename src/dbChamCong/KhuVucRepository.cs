/*
 * Reads area statistics through a stored procedure and keeps the scan counters of CuaRaVao rows
 * aligned with the current shift. EnsureReset builds one MERGE from the gates in
 * CacheHelper.CacheCuaRaVao and the shifts that CacheHelper.GetCaLamViec gives for now. It zeroes
 * Quet_count only where the stored date or shift differs, and reports whether anything changed.
 */
using ClassLibraryHelper;
using Dapper;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace ChamCong.Database.dbChamCong
{
    /// <summary>
    /// Repository  MODEL KHU VỰC
    /// </summary>
    public class KhuVucRepository : Repository<KhuVucEntity>
    {
        public override string NameConnectionStringConfig => dbChamCong_NameConnectionStringConfig.NameConnectionStringConfig;

        /// <summary>
        /// HÀM THỰC HIỆN LẤY THÔNG TIN THỐNG KÊ KẾT HỢP VỚI VỊ TRÍ CHECKIN
        /// </summary>
        /// <returns></returns>
        public Tuple<List<NhomThongKeEntity>,List<CuaRaVaoEntity>> GetListJoinViTriCheckIn()
        {
            var sql = "SP_KhuVuc_ThongKe";
            using (var rs = NewConnection.QueryMultiple(sql,null,commandType: CommandType.StoredProcedure))
            {
                // Result sets are read in the order SP_KhuVuc_ThongKe returns them, CuaRaVao rows
                // first; the tuple still puts NhomThongKe first as Item1.
                var lstCheckIn = rs.Read<CuaRaVaoEntity>().ToList();
                var lstNhomThongKe = rs.Read<NhomThongKeEntity>().ToList();
                return new Tuple<List<NhomThongKeEntity>, List<CuaRaVaoEntity>>(lstNhomThongKe, lstCheckIn);
            }
        }

        /// <summary>
        /// HÀM ĐẶT LẠI COUNT NHỮNG VỊ TRÍ ĐÃ SANG NGÀY MỚI | EnsureReset
        /// </summary>
        /// <returns>THÀNH CÔNG HAY THẤT BẠI</returns>
        public bool EnsureReset()
        {
            // With a null or empty cache no query runs and the result is false.
            if(CacheHelper.CacheCuaRaVao?.Any() == true)
            {
                var dt_Now = DateTime.Now;
                // Quet_IDCa is always taken from ca_vaolo.
                var ca_vaolo = CacheHelper.GetCaLamViec(eCaLamViec_Action.VaoLo, dt_Now, out var Quet_date_ca_vaolo);
                var ca_ralo = CacheHelper.GetCaLamViec(eCaLamViec_Action.RaLo, dt_Now, out var Quet_date_ca_ralo);
                // Example: a check-in gate stored with the previous day's Quet_date gets the VaoLo
                // shift date, that shift's ID and Quet_count 0. A second call within the same
                // shift finds nothing to change.
                var sqlSelectDate = $@"
WITH    cte
          AS ({CacheHelper.CacheCuaRaVao.Values.Select(q =>
                                $@" SELECT   Code = {q.Code.SQLValueFormated()} , Quet_date = {((q.IsCheckIn == true ? Quet_date_ca_vaolo : Quet_date_ca_ralo).SQLValueFormated())} , Quet_IDCa = {(ca_vaolo.CaLamViecEntity.ID.SQLValueFormated())} ").JoinWrap(" UNION ")} )
    MERGE dbo.CuaRaVao T
    USING cte S
    ON S.Code = T.Code
     WHEN MATCHED AND ( T.Quet_date <> S.Quet_date
                       OR T.Quet_date IS NULL
                       OR T.Quet_IDCa IS NULL
                       OR T.Quet_IDCa <> S.Quet_IDCa
                     ) THEN
        UPDATE SET
               T.Quet_date = S.Quet_date ,
               T.Quet_IDCa = S.Quet_IDCa ,
               T.Quet_count = 0
    OUTPUT
        Inserted.ID
        INTO @tmp ;

SELECT TOP 1
       change = 1
FROM    @tmp

";
                // @tmp is declared ahead of the MERGE whose OUTPUT fills it. The semicolon after
                // the declaration is needed because the CTE's WITH must follow a terminated
                // statement.
                var is_can_reset = this.Query<bool>($@"
DECLARE @tmp TABLE ( ID INT );
{sqlSelectDate}
");
                // True only when the final SELECT returned a row, meaning at least one gate was
                // updated.
                return is_can_reset?.Any() == true;
            }
            return false;
        }

    }
}
