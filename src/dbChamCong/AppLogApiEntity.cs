/*
 * Carries the Time, DM_AppLog and Log values for API output. Converting an AppLogEntity gives null
 * for null, and otherwise a new instance filled by CopyDeepOnlyValue.
 */
using System;
using ClassLibraryHelper;
using Dapper;

namespace ChamCong.Database.dbChamCong
{
    public class AppLogApiEntity
    {
        public static implicit operator AppLogApiEntity(AppLogEntity e)
        {
            return e == null ? null : new AppLogApiEntity().CopyDeepOnlyValue(e);
        }
        public virtual DateTime? Time { set; get; }
        public virtual int? DM_AppLog { set; get; }
        public virtual string Log { set; get; }
    }
}
