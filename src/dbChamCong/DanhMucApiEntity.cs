/*
 * Carries ID, Value and Value2 for API output. Converting a DanhMucEntity gives null for null, and
 * otherwise a CopyDeepOnlyValue copy.
 */
using ClassLibraryHelper;
using Dapper;


namespace ChamCong.Database.dbChamCong
{
    public class DanhMucApiEntity
    {
        public static implicit operator DanhMucApiEntity(DanhMucEntity e)
        {
            return e == null ? null : new DanhMucApiEntity().CopyDeepOnlyValue(e);
        }

        public virtual int ID { set; get; }
        public virtual string Value { set; get; }

        public virtual string Value2 { set; get; }
    }
}
