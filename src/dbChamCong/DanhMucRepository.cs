/*
 * Brings tables in line with lists supplied by the caller, each time in a single SQL batch built
 * as text. Check_DM_ViTriCheckIn makes the DanhMuc rows with Key DM_ViTriCheckIn mirror a list of
 * pairs, switching rows off through State instead of deleting them. MergeKhuVuc_CuaRaVao writes
 * areas to dbo.KhuVuc, reads back their IDs by Code, and then writes their CuaRaVao rows with
 * those IDs, so the statements must keep that order.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Dapper;
using ClassLibraryHelper;
namespace ChamCong.Database.dbChamCong
{
    /// <summary>
    /// REPOSITORY CUA DANH MUC
    /// </summary>
    public class DanhMucRepository : Repository<DanhMucEntity>
    {
        public override string NameConnectionStringConfig => dbChamCong_NameConnectionStringConfig.NameConnectionStringConfig;

        /// <summary>
        /// HÀM CHECK ĐANH SÁCH VỊ TRÍ
        /// </summary>
        /// <param name="lstViTri">DANH SÁCH VỊ TRÍ</param>
        /// <returns>THÀNH CÔNG HAY THẤT BẠI</returns>
        public bool Check_DM_ViTriCheckIn(List<KeyValuePair<string, string>> lstViTri)
        {
            // lstViTri must not be null, since Any throws on a null source.
            if (!lstViTri.Any())
            {
                // No place left: the merge would set every check-in place inactive.
                return this.Execute("UPDATE dbo.DanhMuc SET State = 0 WHERE [Key] = @Key", new { Key = "DM_ViTriCheckIn" }) > 0;
            }
            // Matched rows get the new Value2 and State 1. DM_ViTriCheckIn rows missing from the
            // list get State 0, rows of other Keys are untouched, and new pairs are inserted with
            // State 1. Example: with rows A and B present and the list (B, x), (C, y), B gets
            // Value2 x, A goes to 0, and C is inserted. Quotes are doubled and literals carry the
            // N prefix. A null Key or Value becomes an empty string.
            string sql =
            $@"
DECLARE @vitricheckin TABLE
    (
      K NVARCHAR(500) ,
      Value NVARCHAR(500) ,
      Value2 NVARCHAR(500)
    )

INSERT  @vitricheckin
        ( K, Value, Value2 )
VALUES  {string.Join(",", lstViTri.Select(q => $"( 'DM_ViTriCheckIn', N'{q.Key?.Replace("'", "''")}', N'{q.Value?.Replace("'", "''")}' )"))}

MERGE dbo.DanhMuc T
USING @vitricheckin S
ON S.K = T.[Key] AND S.Value = T.[Value]
WHEN MATCHED THEN
    UPDATE SET T.Value = S.Value ,
               T.Value2 = S.Value2 ,
               T.State = 1
WHEN NOT MATCHED BY SOURCE AND T.[Key] = N'DM_ViTriCheckIn' THEN
    UPDATE SET T.State = 0
WHEN NOT MATCHED BY TARGET THEN
    INSERT ( [Key] ,
             Value ,
             Value2 ,
             State
           )
    VALUES ( S.K, S.Value, S.Value2, 1 );
";
            // True when the MERGE reports at least one affected row.
            return this.Execute(sql) > 0;
        }

        /// <summary>
        /// HÀM THÊM CỬA RA VÀO VÀ KHU VỰC
        /// </summary>
        /// <param name="lstKhuVucWithCuaRaVao">DANH SÁCH KHU VỰC CÓ CÔNG (CỬA RA VÀO)</param>
        /// <returns></returns>
        public int MergeKhuVuc_CuaRaVao(List<KhuVucEntity> lstKhuVucWithCuaRaVao)
        {
            List<string> lstKhuVuc = new List<string>();
            List<string> lstCuaRaVao = new List<string>();
            // tmpIDKhuVuc is a 1-based position that links each gate to its area inside the batch
            // before database IDs are known.
            var tmpIDKhuVuc = 0;
            // The list and each area's CuaRaVao list must be non-null, since foreach throws on
            // null.
            foreach (var item in lstKhuVucWithCuaRaVao)
            {
                ++tmpIDKhuVuc;
                // Each area row carries its batch position, SoLuongNguoi 0 and State 1.
                lstKhuVuc.Add($"( {tmpIDKhuVuc.SQLValueFormated()}, {item.Name.SQLValueFormated()}, 0, 1, {item.Code.SQLValueFormated()}, {item.NeedCheckOut.SQLValueFormated()} )");
                foreach (var itemItem in item.CuaRaVao)
                {
                    // Each gate row carries State 1, Quet_count 0 and the position of its owning
                    // area.
                    lstCuaRaVao.Add($"( {itemItem.Name.SQLValueFormated()}, {itemItem.Code.SQLValueFormated()}, 1, {tmpIDKhuVuc.SQLValueFormated()}, {itemItem.MoTa.SQLValueFormated()}, {itemItem.IsCheckIn.SQLValueFormated()}, 0 )");
                }
            }
            // When a list is empty its INSERT becomes a SQL comment, since VALUES needs a row. The
            // KhuVuc MERGE runs before dbID is read back so that new areas have IDs. Example:
            // areas A (G1, G2) and B (G3) get positions 1 and 2; if A gets ID 7 and B ID 9, the
            // gates get IDKhuVuc 7, 7 and 9. Both MERGEs set State 0 on every row absent from the
            // batch, so an empty list switches off all areas and gates.
            var sql =
                    $@"
DECLARE @tmp_khuvuc TABLE
    (
      tmpID INT ,
      dbID INT ,
      [Name] [NVARCHAR](50) NULL ,
      [SoLuongNguoi] [INT] NULL ,
      [State] [TINYINT] NULL ,
      [Code] [NVARCHAR](50) NULL ,
      [NeedCheckOut] [BIT] NULL
    )

DECLARE @tmp_cuaravao TABLE
    (
      tmpIDKhuVuc INT ,
      [Name] [NVARCHAR](50) NULL ,
      [Code] [NVARCHAR](50) NULL ,
      [State] [TINYINT] NULL ,
      [IDKhuVuc] [INT] NULL ,
      [MoTa] [NVARCHAR](50) NULL ,
      [IsCheckIn] [BIT] NULL ,
      [Quet_count] [INT] NULL ,
      [Quet_date] [DATE] NULL ,
      [Quet_IDCa] [INT] NULL ,
      [Quet_LastTime] [DATETIME] NULL
    )

{(lstKhuVuc.Any() ? $@"
INSERT  @tmp_khuvuc
        ( tmpID, Name, SoLuongNguoi, State, Code, NeedCheckOut )
VALUES  {string.Join(",", lstKhuVuc)}
" : "---empty tmp_khuvuc")}

{(lstCuaRaVao.Any() ? $@"
INSERT  @tmp_cuaravao
        ( Name, Code, State, tmpIDKhuVuc, MoTa, IsCheckIn, Quet_count )
VALUES {string.Join(",", lstCuaRaVao)}
" : "---empty tmp_cuaravao")}



---------------------------------------

MERGE dbo.KhuVuc T
USING @tmp_khuvuc S
ON S.Code = T.Code
WHEN MATCHED THEN
    UPDATE SET T.Name = S.Name ,
               T.State = S.State ,
               T.NeedCheckOut = S.NeedCheckOut 
WHEN NOT MATCHED BY SOURCE THEN
    UPDATE SET T.State = 0
WHEN NOT MATCHED BY TARGET THEN
    INSERT ( Name ,
             SoLuongNguoi ,
             State ,
             Code ,
             NeedCheckOut
           )
    VALUES ( S.Name ,
             S.SoLuongNguoi ,
             S.State ,
             S.Code ,
             S.NeedCheckOut
           );

UPDATE  tmp
SET     tmp.dbID = kv.ID
FROM    @tmp_khuvuc tmp
        JOIN dbo.KhuVuc kv ON kv.Code = tmp.Code

UPDATE  tmp
SET     tmp.IDKhuVuc = kv.dbID
FROM    @tmp_cuaravao tmp
        JOIN @tmp_khuvuc kv ON kv.tmpID = tmp.tmpIDKhuVuc

MERGE dbo.CuaRaVao T
USING @tmp_cuaravao S
ON S.Code = T.Code
WHEN MATCHED THEN
    UPDATE SET T.Name = S.Name ,
               T.State = S.State ,
               T.IDKhuVuc = S.IDKhuVuc ,
               T.MoTa = S.MoTa ,
               T.IsCheckIn = S.IsCheckIn
WHEN NOT MATCHED BY TARGET THEN
    INSERT ( Name ,
             Code ,
             State ,
             IDKhuVuc ,
             MoTa ,
             IsCheckIn ,
             Quet_count
           )
    VALUES ( S.Name ,
             S.Code ,
             S.State ,
             S.IDKhuVuc ,
             S.MoTa ,
             S.IsCheckIn ,
             S.Quet_count
           )
WHEN NOT MATCHED BY SOURCE THEN
    UPDATE SET T.State = 0;
";
            // Returns the affected-row count that Execute reports for the whole batch.
            return this.Execute(sql);
        }
    }
}
