/*
 * Updates the four CSS style columns of existing CuaRaVao rows in one MERGE matched on Code. It
 * never inserts rows and leaves every other column as it was.
 */
using ClassLibraryHelper;
using Dapper;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ChamCong.Database.dbChamCong
{
    /// <summary>
    /// Repository MODEL CỬA RA VÀO
    /// </summary>
    public class CuaRaVaoRepository : Repository<CuaRaVaoEntity>
    {
        public override string NameConnectionStringConfig => dbChamCong_NameConnectionStringConfig.NameConnectionStringConfig;

        /// <summary>
        /// HÀM COPY COT STYLE CSS
        /// </summary>
        /// <param name="cuaRaVaos">DANH SÁCH MODEL CỬA RA VÀO</param>
        /// <returns>THÀNH CÔNG HAY THẤT BẠI</returns>
        public bool Merge(IEnumerable<CuaRaVaoEntity> cuaRaVaos)
        {
            // A null or empty list returns false without a query, because the UNION needs at least
            // one SELECT.
            if (cuaRaVaos?.Any() != true) return false;
            // Each entity becomes one SELECT, and UNION drops exactly identical rows. Name is
            // selected but not written. A null Code or a Code with no row in dbo.CuaRaVao matches
            // nothing. One existing Code given with two different style sets makes SQL Server
            // reject the MERGE.
            String sql =
$@"
WITH    tmp
          AS ( {cuaRaVaos.Select(q => $@"
SELECT  Code = {q.Code.SQLValueFormated()} ,
        Name = {q.Name.SQLValueFormated()} ,
        stylecss_count = {q.stylecss_count.SQLValueFormated()} ,
        stylecss_connection = {q.stylecss_connection.SQLValueFormated()} ,
        stylecss_button = {q.stylecss_button.SQLValueFormated()} ,
        stylecss_another = {q.stylecss_another.SQLValueFormated()}
").JoinWrap(" UNION ")}
             )
    MERGE dbo.CuaRaVao T
    USING tmp S
    ON T.Code = S.Code
    WHEN MATCHED THEN
        UPDATE SET
               stylecss_count = S.stylecss_count ,
               stylecss_connection = S.stylecss_connection ,
               stylecss_button = S.stylecss_button ,
               stylecss_another = S.stylecss_another ;
";
            // True when at least one row was updated.
            return this.Execute(sql) > 0;
        }
    }
}
