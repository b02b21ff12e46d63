/*
 * Maps the ManHinh table: each row is tied to one ViTri through IDViTri and holds a list of
 * CuaRaVao entries.
 */
using Dapper;

using System.Collections.Generic;

namespace ChamCong.Database.dbClient
{
    public class ManHinhRepository : Repository<ManHinhEntity>
    {
        public override string NameConnectionStringConfig => dbChamCong_Client_NameConnectionStringConfig
            .NameConnectionStringConfig;
    }


    [Table("ManHinh")]
    public class ManHinhEntity
    {
        [Key]
        public virtual int ID { get; set; }

        public virtual string Name { get; set; }

        public virtual string Code { get; set; }
        public virtual byte? State { get; set; }
        /// <summary>
        /// IDViTri is the stored key, and ViTriEntity below is the object for the same row.
        /// </summary>
        public virtual int? IDViTri { get; set; }

        #region Foreign key

        public virtual ViTriEntity ViTriEntity { get; set; }
        /// <summary>
        /// Has no initializer, so it is null until assigned.
        /// </summary>
        public virtual List<CuaRaVaoEntity> CuaRaVao { get; set; }

        #endregion
    }
}
