using ClassLibraryHelper;
using Dapper;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ChamCong.Database.dbChamCong
{
    public class dbChamCong_NameConnectionStringConfig
    {
        /// <summary>
        /// Every repository in this namespace reads its connection string under this one config
        /// name.
        /// </summary>
        public static string NameConnectionStringConfig = "dbChamCong";
    }
}

namespace ChamCong.Database.dbChamCong
{
    /// <summary>
    /// Repository MODEL NHÓM THỐNG KÊ CHỨC VỤ
    /// </summary>
    public class NhomThongKeChucVuRepository : Repository<NhomThongKeChucVuEntity>
    {
        public override string NameConnectionStringConfig => dbChamCong_NameConnectionStringConfig.NameConnectionStringConfig;

        /// <summary>
        /// HÀM LƯU SETTING NHÓM 
        /// </summary>
        /// <param name="selected">DANH SÁCH LỰA CHỌN THEO NHÓM</param>
        /// <returns></returns>
        public bool save_settingnhom(List<NhomThongKeChucVuEntity> selected)
        {
            try
            {
                if (selected?.Any() == true)
                {
                    String sql = $@"
DECLARE @tmp TABLE
    (
      IDChucVu INT ,
      IDNhomThongKe INT
    )

INSERT  @tmp
        ( IDChucVu, IDNhomThongKe )
VALUES  {selected.Select(q => $"( {q.DM_ChucVu.SQLValueFormated()}, {q.IDNhomThongKe.SQLValueFormated()} )").JoinWrap(",")}


MERGE dbo.NhomThongKe_ChucVu T
USING @tmp S
ON S.IDChucVu = T.DM_ChucVu
    AND T.IDNhomThongKe = S.IDNhomThongKe
WHEN NOT MATCHED BY SOURCE THEN
    DELETE
WHEN	NOT MATCHED BY TARGET THEN
    INSERT ( DM_ChucVu ,
             IDNhomThongKe
           )
    VALUES ( S.IDChucVu ,
             S.IDNhomThongKe
           );
";
                    // Returns true when any row was inserted or deleted; resending an unchanged
                    // list gives false.
                    return NewConnection.Execute(sql) > 0;
                }
                else if (selected != null)
                {
                    // Nothing selected: every link goes, as the merge deletes the links missing
                    // from the list.
                    return NewConnection.Execute("DELETE FROM dbo.NhomThongKe_ChucVu") > 0;
                }
            }
            catch (Exception ex)
            {
                ex.LogToDebugAndFile();
            }
            return false;
        }

        /// <summary>
        /// HÀM RELOAD LẠI HỐNG SỐ NHÓM THỐNG KÊ
        /// </summary>
        /// <returns>THÀNH CÔNG HAY THẤT BẠI</returns>
        public bool Recount()
        {
            try
            {
                // The non-short-circuit & makes both procedures run even when the first one
                // reports no rows.
                return this.ExecuteProc("SP_NhomThongKe_Recount") > 0
                    & this.ExecuteProc("SP_CuaRaVao_ReCount") > 0;
            }
            catch (Exception ex)
            {
                ex.LogToDebugAndFile();
            }
            return false;
        }
    }

}
