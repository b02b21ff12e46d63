/*
 * Repository for NhanVienEntity on the shared dbClient connection.
 */
using ChamCong.Database.dbChamCong;
using ClassLibraryHelper;
using System.Collections.Generic;
using System.Linq;

namespace ChamCong.Database.dbClient
{
    public class NhanVienRepository : Repository<NhanVienEntity>
    {
        public bool SyncDbFromXML(string xml)
        {
            var lst = ExecuteProcData<int?>("SP_Sync_NhanVien_DanhMuc", new { xml });
            
            // Returns true only when the procedure's first value is above 0. A null list, an empty
            // result or a null first value all give false.
            return (lst?.FirstOrDefault() > 0);
        }

        public void UpdateDb(List<string> sqls)
        {
            // Runs each statement in its own call, in list order, so a failure leaves the earlier
            // ones applied.
            foreach (var item in sqls)
            {
                this.Execute(item);
            }
        }

        public override string NameConnectionStringConfig => dbChamCong_Client_NameConnectionStringConfig.NameConnectionStringConfig;
    }
}
