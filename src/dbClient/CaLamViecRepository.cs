using Dapper;

using System;

namespace ChamCong.Database.dbClient
{
    public class CaLamViecRepository : Repository<CaLamViecEntity>
    {
        public override string NameConnectionStringConfig => dbChamCong_Client_NameConnectionStringConfig
            .NameConnectionStringConfig;
    }


    /// <summary>
    /// Work period with paired Start/End times of day for each action listed in eCaLamViec_Action.
    /// </summary>
    [Table("CaLamViec")]
    public class CaLamViecEntity
    {
        [Key]
        public virtual int ID { get; set; }
        public virtual string Name { get; set; }

        public virtual string Code { get; set; }

        public virtual TimeSpan? VaoLo_Start { get; set; }
        public virtual TimeSpan? VaoLo_End { get; set; }

        public virtual TimeSpan? RaLo_Start { get; set; }
        public virtual TimeSpan? RaLo_End { get; set; }

        public virtual TimeSpan? LayDen_Start { get; set; }
        public virtual TimeSpan? LayDen_End { get; set; }

        public virtual TimeSpan? TraDen_Start { get; set; }
        public virtual TimeSpan? TraDen_End { get; set; }

        public virtual TimeSpan? BaoCom_Start { get; set; }
        public virtual TimeSpan? BaoCom_End { get; set; }

        public virtual byte? State { get; set; }

        public virtual int? Index { get; set; }

        public virtual int? Quet_PhatSinh { get; set; }

        /// <summary>
        ///     Tham chiếu đến ID của đối tượng nhóm thong ke
        /// </summary>
        public virtual int? Ca1 { get; set; }

        /// <summary>
        ///     Tham chiếu đến ID của đối tượng nhóm thong ke
        /// </summary>
        public virtual int? Ca2 { get; set; }

        /// <summary>
        ///     Tham chiếu đến ID của đối tượng nhóm thong ke
        /// </summary>
        public virtual int? Ca3 { get; set; }
    }
}
