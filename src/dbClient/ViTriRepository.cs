/*
 * Maps the ViTri table: each position sits inside one KhuVuc through IDKhuVuc and lists the
 * ManHinh rows whose IDViTri refers to it.
 */
using Dapper;

using System.Collections.Generic;

namespace ChamCong.Database.dbClient
{
    public class ViTriRepository : Repository<ViTriEntity>
    {
        public override string NameConnectionStringConfig => dbChamCong_Client_NameConnectionStringConfig
            .NameConnectionStringConfig;
    }


    [Table("ViTri")]
    public class ViTriEntity
    {
        [Key]
        public virtual int ID { get; set; }

        public virtual string Name { get; set; }

        public virtual string Code { get; set; }
        public virtual byte? State { get; set; }
        public virtual int? IDKhuVuc { get; set; }

        #region Foreign key

        /// <summary>
        /// KhuVucEntity and ManHinh are null until assigned, and nothing in the entity keeps them
        /// in step with IDKhuVuc.
        /// </summary>
        public virtual KhuVucEntity KhuVucEntity { get; set; }

        public virtual List<ManHinhEntity> ManHinh { get; set; }

        #endregion
    }
}
