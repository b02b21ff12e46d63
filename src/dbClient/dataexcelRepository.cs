/*
 * Maps the data_excel table to rows of text fields plus one non-nullable integer, SSL.
 */
using Dapper;


namespace ChamCong.Database.dbClient
{
    public class dataexcelRepository : Repository<dataexcelEntity>
    {
        public override string NameConnectionStringConfig => dbChamCong_Client_NameConnectionStringConfig
            .NameConnectionStringConfig;
    }

    [Table("data_excel")]
    public class dataexcelEntity
    {
        /// <summary>
        /// No property carries the Key attribute, unlike the other entities in this folder.
        /// </summary>
        public virtual string STT { get; set; }
        public virtual int SSL { get; set; }
        public virtual string HoTen { get; set; }
        public virtual string DonVi { get; set; }
        public virtual string ChucVu { get; set; }
        public virtual string GhiChu { get; set; }

    }
}
