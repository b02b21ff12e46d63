/*
 * Maps the CaKip table to CaKipEntity, and its repository takes the same client connection string
 * name as the other dbClient repositories.
 */
using Dapper;

using System;

namespace ChamCong.Database.dbClient
{
    public class CaKipRepository : Repository<CaKipEntity>
    {
        public override string NameConnectionStringConfig => dbChamCong_Client_NameConnectionStringConfig
            .NameConnectionStringConfig;
    }


    [Table("CaKip")]
    public class CaKipEntity
    {
        [Key]
        public virtual int ID { get; set; }
        public virtual string Name { get; set; }
        public virtual string Code { get; set; }

        public virtual int? IDKhuVuc { get; set; }

        public virtual int? STT { get; set; }
        
        /// <summary>
        /// Start, End and RangeToWarningCheckout are nullable TimeSpan values, so a missing
        /// database value stays null rather than becoming zero.
        /// </summary>
        public virtual TimeSpan? Start { get; set; }
        
        public virtual TimeSpan? End { get; set; }
        
        public virtual TimeSpan? RangeToWarningCheckout { get; set; }
        
        /// <summary>
        /// State is a nullable byte, the same underlying type as eStateEntity, but it is not
        /// declared as that enum.
        /// </summary>
        public virtual byte? State { get; set; }

        /// <summary>
        ///     Số lần có thể check in
        /// </summary>
        public virtual int CheckIn_count { get; set; }

        /// <summary>
        ///     Trong ngày
        /// </summary>
        public virtual int? CheckIn_date { get; set; }

        /// <summary>
        ///     Số lần có thể check out
        /// </summary>
        public virtual int? CheckOut_count { get; set; }

        /// <summary>
        ///     Trong ngày
        /// </summary>
        public virtual int? CheckOut_date { get; set; }

        /// <summary>
        /// Holds the KhuVuc row for IDKhuVuc; no initializer is given, so it stays null until
        /// something assigns it, even when IDKhuVuc has a value.
        /// </summary>
        public virtual KhuVucEntity KhuVucEntity { get; set; }
    }
}
