/*
 * Maps one CaKip row for Dapper, with nullable time-of-day bounds and check-in and check-out
 * counters, and a KhuVucEntity property that sits beside the IDKhuVuc foreign key.
 */
namespace ChamCong.Database.dbChamCong
{
    using System;
    using Dapper;
    [Table("CaKip")]
    public class CaKipEntity
    {

        [Key]
        public virtual int ID { get; set; }
        public virtual string Name { get; set; }
        public virtual string Code { get; set; }
        public virtual Nullable<int> IDKhuVuc { get; set; }
        public virtual Nullable<int> STT { get; set; }
        /// <summary>
        /// Start and End are TimeSpan values, so they hold a time of day with no date; null means
        /// the bound is not set.
        /// </summary>
        public virtual Nullable<System.TimeSpan> Start { get; set; }
        public virtual Nullable<System.TimeSpan> End { get; set; }
        public virtual Nullable<System.TimeSpan> RangeToWarningCheckout { get; set; }
        public virtual Nullable<byte> State { get; set; }
        /// <summary>
        /// CheckIn_count is the only counter that cannot be null; the other three count and date
        /// fields accept null.
        /// </summary>
        public virtual int CheckIn_count { get; set; }
        public virtual Nullable<int> CheckIn_date { get; set; }
        public virtual Nullable<int> CheckOut_count { get; set; }
        public virtual Nullable<int> CheckOut_date { get; set; }
    
        public virtual KhuVucEntity KhuVucEntity { get; set; }
    }
}
