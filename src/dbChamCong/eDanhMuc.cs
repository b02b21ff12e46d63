/*
 * Lists category kinds as integers: DM_Role is fixed at 0 and each later member counts up by one,
 * so reordering renumbers them.
 */
namespace ChamCong.Database.dbChamCong
{
    public enum eDanhMuc
    {
        DM_Role = 0,
        DM_AppLog,
        DM_ChucVu,
        DM_ChuyenMon,
        DM_DanToc,
        DM_HocVan,
        DM_NgoaiNgu,
        DM_PhongBan,
        DM_QuocTich,
        DM_SucKhoe,
        DM_TinHoc,
        DM_TonGiao,
        DM_TrangThaiLamViec,
        DM_ViTriCheckIn
        
    }
}
