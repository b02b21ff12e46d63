/*
 * Holds a card number, a SoSoLuong value and a Sync flag, with no logic.
 */
using ChamCong.Database.dbClient;
using ClassLibraryHelper;

namespace ChamCong.Database.dbChamCong
{
    public class NhanVienSync
    {
        public string CardNo { get; set; }
        public string SoSoLuong { get; set; }
        public bool Sync { get; set; }
    }
}
