/*
 * Maps a UserRole row pairing a NhanVien ID with a DM_Role value; NhanVienEntity holds the related
 * row beside IDNhanVien.
 */
namespace ChamCong.Database.dbChamCong
{
    using System;
    using Dapper;
    [Table("UserRole")]
    public class UserRoleEntity
    {

        [Key]
        public virtual int ID { get; set; }
        public virtual Nullable<int> IDNhanVien { get; set; }
        public virtual Nullable<int> DM_Role { get; set; }
    
        public virtual NhanVienEntity NhanVienEntity { get; set; }
    }
}
