/*
 * Maps the NhomThongKe_ChucVu link table, pairing a NhomThongKe ID with a DM_ChucVu value, through
 * the shared client connection string.
 */
using Dapper;


namespace ChamCong.Database.dbClient
{
    public class NhomThongKeChucVuRepository : Repository<NhomThongKeChucVuEntity>
    {
        public override string NameConnectionStringConfig => dbChamCong_Client_NameConnectionStringConfig
            .NameConnectionStringConfig;
    }


    [Table("NhomThongKe_ChucVu")]
    public class NhomThongKeChucVuEntity
    {
        [Key]
        public virtual int ID { get; set; }
        public virtual int? IDNhomThongKe { get; set; }
        public virtual int? DM_ChucVu { get; set; }


        #region Forien

        /// <summary>
        /// Object for the group named by IDNhomThongKe; it stays null until assigned.
        /// </summary>
        public virtual NhomThongKeEntity NhomThongKeEntity { get; set; }

        #endregion
    }
}
