/*
 * Result holder with two lists of CuaRaVaoEntity and one code string, and no logic.
 */
using System.Collections.Generic;

namespace ChamCong.Database.dbChamCong
{
    public class ChamCongResult
    {
        public List<CuaRaVaoEntity> CuaRaVaos { get; set; }

        public string CodePs { get; set; }

        public List<CuaRaVaoEntity> ThongKes { get; set; }
    }
}
