using System;
using ClassLibraryHelper;
using Dapper;

namespace ChamCong.Database.dbChamCong
{
    public class CaLamViecApiEntity
    {
        public static implicit operator CaLamViecApiEntity(CaLamViecEntity e)
        {
            // A null entity maps to null; the shift name and its start and end times are copied by
            // value.
            return e == null ? null : Extentions.CopyDeepOnlyValue<CaLamViecEntity, CaLamViecApiEntity>(new CaLamViecApiEntity(), e);
        }

        public virtual string Name { set; get; }
        public virtual DateTime? TimeStart { set; get; }
        public virtual DateTime? TimeEnd { set; get; }
    }
}
