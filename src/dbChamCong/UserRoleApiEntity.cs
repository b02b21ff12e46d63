/*
 * Declares UserRoleApiEntity as an empty class with no members.
 */
using ClassLibraryHelper;
using Dapper;

namespace ChamCong.Database.dbChamCong
{
    public class UserRoleApiEntity
    {
    }
}
