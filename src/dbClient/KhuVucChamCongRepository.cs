/*
 * Maps the KhuVuc_ChamCong table, whose rows link an employee, an area and a ChamCong record on a
 * given day through nullable key columns.
 */
using ChamCong.Entity;

using System;

using Dapper;

namespace ChamCong.Database.dbClient
{
    public class KhuVucChamCongRepository : Repository<KhuVucChamCongEntity>
    {
        public override string NameConnectionStringConfig => dbChamCong_Client_NameConnectionStringConfig
            .NameConnectionStringConfig;
    }


    [Table("KhuVuc_ChamCong")]
    public class KhuVucChamCongEntity
    {
        [Key]
        public virtual int ID { get; set; }
        public virtual int? IDNhanVien { get; set; }
        public virtual int? IDKhuVuc { get; set; }
        /// <summary>
        /// IDChamCong is a nullable long to match the long ID key of ChamCongEntity.
        /// </summary>
        public virtual long? IDChamCong { get; set; }
        public virtual DateTime? ngay { get; set; }

        #region Foreign key

        /// <summary>
        /// These navigation properties have no initializer, so they stay null until assigned.
        /// </summary>
        public virtual NhanVienEntity NhanVienEntity { get; set; }

        public virtual KhuVucEntity KhuVucEntity { get; set; }

        public virtual ChamCongEntity ChamCongEntity { get; set; }

        #endregion
    }
}
