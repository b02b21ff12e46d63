/*
 * Carries one nullable Time value for API output.
 */
using System;
using ClassLibraryHelper;
using Dapper;

namespace ChamCong.Database.dbChamCong
{
    public class ThoiGianApiEntity
    {
        public virtual DateTime? Time{ set; get; }
    }
}
