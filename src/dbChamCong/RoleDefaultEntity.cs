/*
 * Maps a RoleDefault row: an ID key and one nullable DM_Role value.
 */
namespace ChamCong.Database.dbChamCong
{
    using System;
    using Dapper;
    [Table("RoleDefault")]
    public class RoleDefaultEntity
    {

        [Key]
        public virtual int ID { get; set; }
        public virtual Nullable<int> DM_Role { get; set; }
    }
}
