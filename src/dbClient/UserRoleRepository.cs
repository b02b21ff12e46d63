/*
 * Maps the UserRole table, linking an employee ID to a DM_Role value; NhanVienEntity.UserRole
 * lists these rows from the employee side.
 */
using ChamCong.Entity;


using Dapper;

namespace ChamCong.Database.dbClient
{
    public class UserRoleRepository : Repository<UserRoleEntity>
    {
        public override string NameConnectionStringConfig => dbChamCong_Client_NameConnectionStringConfig
            .NameConnectionStringConfig;
    }


    [Table("UserRole")]
    public class UserRoleEntity
    {
        [Key]
        public virtual int ID { get; set; }
        public virtual int? IDNhanVien { get; set; }
        public virtual int? DM_Role { get; set; }


        #region FOrienKey

        /// <summary>
        /// Stays null until assigned, even when IDNhanVien is set.
        /// </summary>
        public virtual NhanVienEntity NhanVienEntity { get; set; }

        #endregion
    }
}
