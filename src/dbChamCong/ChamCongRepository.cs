/*
 * Runs the attendance report and search stored procedures through Dapper, on a connection from the
 * base repository's NewConnection, and returns either typed report rows or one string per row.
 * Most methods copy a BaoCaoFilter into the same eleven named parameters: date range, shift,
 * department, position, PhatSinh, area, door and three text filters. The paged methods add page
 * and row, the detail methods pass their parameter object whole, and Search builds its own
 * parameters from lists. The seven report methods log their inputs, catch every exception, log it
 * and return null, so callers must check for null; Search and BCTongHop_Excel let exceptions reach
 * the caller.
 */
using ClassLibraryHelper;
using Dapper;
using System;
using System.Collections.Generic;
using System.Data;

namespace ChamCong.Database.dbChamCong
{
    /// <summary>
    /// Adds read-only stored procedure calls to the Repository&lt;ChamCongEntity&gt; base, whose
    /// NewConnection and CreateSearchParam the methods below use.
    /// </summary>
    public class ChamCongRepository : Repository<ChamCongEntity>
    {
        #region basic
        /// <summary>
        /// Names the connection-string configuration entry by reading the shared
        /// dbChamCong_NameConnectionStringConfig value instead of repeating a literal here.
        /// </summary>
        public override string NameConnectionStringConfig => Database.dbChamCong.dbChamCong_NameConnectionStringConfig.NameConnectionStringConfig;
        #endregion
        /// <summary>
        /// Maps each row of SP_ChamCong_BaoCao onto BaoCaoEntityReport by column name. The @ on
        /// each anonymous member is C#'s verbatim-identifier prefix, so the members are plain
        /// TuNgay, DenNgay and so on, and Dapper sends each one as a parameter of that name. A null
        /// filter throws at filter.ToJson(), and the catch turns that into a null return.
        /// </summary>
        public IEnumerable<BaoCaoEntityReport> BaoCao(BaoCaoFilter filter)
        {
            try
            {
                string storedProcedureName = "SP_ChamCong_BaoCao";
                // Logs the incoming filter as JSON rather than the parameter object, so the log
                // shows filter names such as FromDate rather than TuNgay.
                LogExtention.LogToDebug(filter.ToJson());
                // Dapper's Query buffers rows by default, so errors raised while reading results
                // surface here, inside the try, before the sequence is returned.
                IEnumerable<BaoCaoEntityReport> result = this.NewConnection.Query<BaoCaoEntityReport>(storedProcedureName,
                        new
                        {
                            @TuNgay = filter.FromDate,
                            @DenNgay = filter.ToDate,
                            @IDCaLamViec = filter.IDCaLamViec,
                            @IDPhongBan = filter.IDPhongBan,
                            @IDChucVu = filter.IDChucVu,
                            @PhatSinh = filter.PhatSinh,
                            @KhuVuc = filter.KhuVuc,
                            @CuaRaVao = filter.CuaRaVao,
                            @SoSoLuong_XHH = filter.SoSoLuong,
                            @HoTen_XHH = filter.HoTen,
                            @MaThe_XHH = filter.SoThe
                        },
                        commandType: CommandType.StoredProcedure);
                return result;
            }
            catch (Exception ex)
            {
                ex.LogToDebugAndFile();
                // Null rather than an empty sequence signals failure; the exception has already
                // been passed to LogToDebugAndFile.
                return null;
            }
        }
        /// <summary>
        /// Sends the same eleven parameters as BaoCao to SP_ChamCong_BaoCao2, maps rows onto
        /// BaoCaoEntityReport2 and returns null on failure in the same way.
        /// </summary>
        public IEnumerable<BaoCaoEntityReport2> BaoCao2(BaoCaoFilter filter)
        {
            try
            {
                string storedProcedureName = "SP_ChamCong_BaoCao2";
                LogExtention.LogToDebug(filter.ToJson());
                IEnumerable<BaoCaoEntityReport2> result = this.NewConnection.Query<BaoCaoEntityReport2>(storedProcedureName,
                        new
                        {
                            @TuNgay = filter.FromDate,
                            @DenNgay = filter.ToDate,
                            @IDCaLamViec = filter.IDCaLamViec,
                            @IDPhongBan = filter.IDPhongBan,
                            @IDChucVu = filter.IDChucVu,
                            @PhatSinh = filter.PhatSinh,
                            @KhuVuc = filter.KhuVuc,
                            @CuaRaVao = filter.CuaRaVao,
                            @SoSoLuong_XHH = filter.SoSoLuong,
                            @HoTen_XHH = filter.HoTen,
                            @MaThe_XHH = filter.SoThe
                        },
                        commandType: CommandType.StoredProcedure);
                return result;
            }
            catch (Exception ex)
            {
                ex.LogToDebugAndFile();
                return null;
            }
        }
        /// <summary>
        /// Builds the parameter object first, so the logged JSON is exactly what goes to
        /// SP_ChamCong_BaoCao3. Query&lt;string&gt; keeps only the first column of each row,
        /// converted to a string.
        /// </summary>
        public IEnumerable<string> BaoCao3(BaoCaoFilter filter)
        {
            try
            {
                string storedProcedureName = "SP_ChamCong_BaoCao3";
                object obj = new
                {
                    @TuNgay = filter.FromDate,
                    @DenNgay = filter.ToDate,
                    @IDCaLamViec = filter.IDCaLamViec,
                    @IDPhongBan = filter.IDPhongBan,
                    @IDChucVu = filter.IDChucVu,
                    @PhatSinh = filter.PhatSinh,
                    @KhuVuc = filter.KhuVuc,
                    @CuaRaVao = filter.CuaRaVao,
                    @SoSoLuong_XHH = filter.SoSoLuong,
                    @HoTen_XHH = filter.HoTen,
                    @MaThe_XHH = filter.SoThe
                };
                LogExtention.LogToDebug(obj.ToJson());
                IEnumerable<string> result = this.NewConnection.Query<string>(storedProcedureName,
                        obj,
                        commandType: CommandType.StoredProcedure);
                return result;
            }
            catch (Exception ex)
            {
                ex.LogToDebugAndFile();
                return null;
            }
        }
        /// <summary>
        /// Passes param itself as the parameter object. For a stored procedure, Dapper sends its
        /// public properties as parameters named after them, so a property added to
        /// BaoCaoChiTietParam becomes a parameter the procedure must accept.
        /// </summary>
        public IEnumerable<BaoCaoChiTietEntityReport> BaoCaoChiTiet(BaoCaoChiTietParam param)
        {
            try
            {
                string storedProcedureName = "SP_ChamCong_BaoCaoChiTiet";
                LogExtention.LogToDebug(param.ToJson());
                IEnumerable<BaoCaoChiTietEntityReport> result = this.NewConnection.Query<BaoCaoChiTietEntityReport>(storedProcedureName,
                        param,
                        commandType: CommandType.StoredProcedure);
                return result;
            }
            catch (Exception ex)
            {
                ex.LogToDebugAndFile();
                return null;
            }
        }
        /// <summary>
        /// Takes the same BaoCaoChiTietParam as BaoCaoChiTiet, but calls SP_ChamCong_BaoCaoByNV and
        /// keeps only the first column of each row as a string.
        /// </summary>
        public IEnumerable<string> BaoCaoChiTietForNV(BaoCaoChiTietParam param)
        {
            try
            {
                string storedProcedureName = "SP_ChamCong_BaoCaoByNV";
                LogExtention.LogToDebug(param.ToJson());
                IEnumerable<string> result = this.NewConnection.Query<string>(storedProcedureName,
                        param,
                        commandType: CommandType.StoredProcedure);
                return result;
            }
            catch (Exception ex)
            {
                ex.LogToDebugAndFile();
                return null;
            }
        }

        /// <summary>
        /// Adds filter.page and filter.row to the eleven filter parameters for
        /// SP_ChamCong_BaoCaoForPage2; no check is made on the paging values here.
        /// </summary>
        public IEnumerable<string> BaoCaoForPage2(BaoCaoFilter filter)
        {
            try
            {
                string storedProcedureName = "SP_ChamCong_BaoCaoForPage2";
                object obj = new
                {
                    @TuNgay = filter.FromDate,
                    @DenNgay = filter.ToDate,
                    @IDCaLamViec = filter.IDCaLamViec,
                    @IDPhongBan = filter.IDPhongBan,
                    @IDChucVu = filter.IDChucVu,
                    @PhatSinh = filter.PhatSinh,
                    @KhuVuc = filter.KhuVuc,
                    @CuaRaVao = filter.CuaRaVao,
                    @SoSoLuong_XHH = filter.SoSoLuong,
                    @HoTen_XHH = filter.HoTen,
                    @MaThe_XHH = filter.SoThe,
                    @page = filter.page,
                    @row = filter.row
                };
                LogExtention.LogToDebug(obj.ToJson());
                IEnumerable<string> result = this.NewConnection.Query<string>(storedProcedureName,
                        obj,
                        commandType: CommandType.StoredProcedure);
                return result;
            }
            catch (Exception ex)
            {
                ex.LogToDebugAndFile();
                return null;
            }
        }
        /// <summary>
        /// Sends the same thirteen parameters as BaoCaoForPage2 to SP_ChamCong_BaoCaoForPage
        /// instead; results and failures are handled the same way.
        /// </summary>
        public IEnumerable<string> BaoCaoForPage(BaoCaoFilter filter)
        {
            try
            {
                string storedProcedureName = "SP_ChamCong_BaoCaoForPage";
                object obj = new
                {
                    @TuNgay = filter.FromDate,
                    @DenNgay = filter.ToDate,
                    @IDCaLamViec = filter.IDCaLamViec,
                    @IDPhongBan = filter.IDPhongBan,
                    @IDChucVu = filter.IDChucVu,
                    @PhatSinh = filter.PhatSinh,
                    @KhuVuc = filter.KhuVuc,
                    @CuaRaVao = filter.CuaRaVao,
                    @SoSoLuong_XHH = filter.SoSoLuong,
                    @HoTen_XHH = filter.HoTen,
                    @MaThe_XHH = filter.SoThe,
                    @page = filter.page,
                    @row = filter.row
                };
                LogExtention.LogToDebug(obj.ToJson());
                IEnumerable<string> result = this.NewConnection.Query<string>(storedProcedureName,
                        obj,
                        commandType: CommandType.StoredProcedure);
                return result;
            }
            catch (Exception ex)
            {
                ex.LogToDebugAndFile();
                return null;
            }
        }
        /// <summary>
        /// Searches one day's records. CreateSearchParam collapses each list filter into a single
        /// value, with "+" given as the separator, and a list left null is still handed to it.
        /// There is no try/catch, so connection or procedure errors reach the caller instead of
        /// becoming null.
        /// </summary>
        public IEnumerable<string> Search(
            DateTime ngay,
            IEnumerable<int> IDKhuVuc = null,
            IEnumerable<int> IDCuaRaVao = null,
            IEnumerable<int> IDCaLamViec = null,
            IEnumerable<int> DM_PhongBan = null,
            IEnumerable<int> DM_ChucVu = null,
            IEnumerable<string> DM_PhatSinh = null,

            string SoSoLuong_HoTen_MaThe = null
            )
        {
            string storedProcedureName = "SP_ChamCong_Search";

            // These parameter names (PhongBan, ChucVu, XHH_SoSoLuong) differ from the method
            // arguments and from the report methods' SoSoLuong_XHH; they must match
            // SP_ChamCong_Search.
            var obj = new
            {
                @Ngay = ngay,
                @IDKhuVuc = CreateSearchParam(IDKhuVuc, "+"),
                @IDCuaRaVao = CreateSearchParam(IDCuaRaVao, "+"),
                @IDCaLamViec = CreateSearchParam(IDCaLamViec, "+"),
                @PhongBan = CreateSearchParam(DM_PhongBan, "+"),
                @ChucVu = CreateSearchParam(DM_ChucVu, "+"),
                @PhatSinh = CreateSearchParam(DM_PhatSinh, "+"),
                @XHH_SoSoLuong = SoSoLuong_HoTen_MaThe
            };
            // Logs the parameter object itself, unlike the other methods, which log its JSON form.
            LogExtention.LogToDebug(obj);
            IEnumerable<string> result = this.NewConnection.Query<string>(storedProcedureName,
            obj,
             commandType: CommandType.StoredProcedure);

            return result;
        }
        /// <summary>
        /// Sends the same eleven filter values as BaoCao, listed in a different order, to
        /// SP_ChamCong_BaoCaoExcel and maps the rows onto BCTongHopExcel. Like Search, it has no
        /// try/catch.
        /// </summary>
        public IEnumerable<BCTongHopExcel> BCTongHop_Excel(BaoCaoFilter filter)
        {
            string storedProcedureName = "SP_ChamCong_BaoCaoExcel";
            var obj = new
            {
                @TuNgay = filter.FromDate,
                @DenNgay = filter.ToDate,
                @IDCaLamViec = filter.IDCaLamViec,
                @PhatSinh = filter.PhatSinh,
                @KhuVuc = filter.KhuVuc,
                @CuaRaVao = filter.CuaRaVao,
                @IDPhongBan = filter.IDPhongBan,
                @IDChucVu = filter.IDChucVu,
                @SoSoLuong_XHH = filter.SoSoLuong,
                @HoTen_XHH = filter.HoTen,
                @MaThe_XHH = filter.SoThe
            };

            LogExtention.LogToDebug(obj.ToJson());
            IEnumerable<BCTongHopExcel> result = this.NewConnection.Query<BCTongHopExcel>(storedProcedureName,
                obj,
                 commandType: CommandType.StoredProcedure);

            return result;
        }
    }
}
