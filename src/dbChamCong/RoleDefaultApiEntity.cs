/*
 * Exposes DM_Role for API output. Converting a RoleDefaultEntity gives null for null, and
 * otherwise a CopyDeepOnlyValue copy.
 */
using ClassLibraryHelper;
using Dapper;

namespace ChamCong.Database.dbChamCong
{
    public class RoleDefaultApiEntity
    {
        public static implicit operator RoleDefaultApiEntity(RoleDefaultEntity e)
        {
            return e == null ? null : new RoleDefaultApiEntity().CopyDeepOnlyValue(e);
        }

        public virtual int? DM_Role{ set; get; }
        
    }
}
