using System;
using ClassLibraryHelper;
using Dapper;

namespace ChamCong.Database.dbChamCong
{
    public class CaLamViecApiEntity
    {
        public static implicit operator CaLamViecApiEntity(CaLamViecEntity e)
        {
            // A null entity maps to null; the shift name is copied by value, and the shift starts at
            // its check-in window (VaoLo_Start) and ends at its check-out window (RaLo_End), today.
            if (e == null) return null;
            var api = new CaLamViecApiEntity().CopyDeepOnlyValue(e);
            api.TimeStart = DateTime.Today + e.VaoLo_Start;
            api.TimeEnd = DateTime.Today + e.RaLo_End;
            return api;
        }

        public virtual string Name { set; get; }
        public virtual DateTime? TimeStart { set; get; }
        public virtual DateTime? TimeEnd { set; get; }
    }
}
