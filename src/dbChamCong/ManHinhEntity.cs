/*
 * Maps a ManHinh row with a nullable State byte and an IDViTri foreign key; ViTriEntity and the
 * CuaRaVao list hold related rows for callers that load them.
 */
namespace ChamCong.Database.dbChamCong
{
    using System;
    using System.Collections.Generic;
    using Dapper;
    [Table("ManHinh")]
    public class ManHinhEntity
    {

        [Key]
        public virtual int ID { get; set; }
        public virtual string Name { get; set; }
        public virtual string Code { get; set; }
        public virtual Nullable<byte> State { get; set; }
        public virtual Nullable<int> IDViTri { get; set; }
    
        public virtual ViTriEntity ViTriEntity { get; set; }
        public virtual List<CuaRaVaoEntity> CuaRaVao { get; set; }
    }
}
