/*
 * Maps the KhuVuc table. KhuVucEntity holds lists for the shifts, attendance rows, link rows,
 * positions and doors that refer back to an area.
 */
using Dapper;

using System.Collections.Generic;

namespace ChamCong.Database.dbClient
{
    public class KhuVucRepository : Repository<KhuVucEntity>
    {
        public override string NameConnectionStringConfig => dbChamCong_Client_NameConnectionStringConfig
            .NameConnectionStringConfig;
    }


    [Table("KhuVuc")]
    public class KhuVucEntity
    {
        [Key]
        public virtual int ID { get; set; }

        /// <summary>
        /// Tên của Khu vực
        /// </summary>
        public virtual string Name { get; set; }

        /// <summary>
        /// Số lượng người trong khu vực
        /// </summary>
        public virtual int? SoLuongNguoi { get; set; }

        public virtual byte? State { get; set; }
        public virtual string Code { get; set; }
        /// <summary>
        /// NeedCheckOut is nullable, so callers must handle null as well as true and false.
        /// </summary>
        public virtual bool? NeedCheckOut { get; set; }

        #region Foreign key

        /// <summary>
        /// These lists have no initializer, so they are null rather than empty until assigned;
        /// check for null before iterating.
        /// </summary>
        public virtual List<CaKipEntity> CaKip { get; set; }

        public virtual List<ChamCongEntity> ChamCong { get; set; }

        public virtual List<KhuVucChamCongEntity> KhuVucChamCong { get; set; }

        public virtual List<ViTriEntity> ViTri { get; set; }

        public virtual List<CuaRaVaoEntity> CuaRaVao { get; set; }

        #endregion
    }
}
