/*
 * Binds AppLogEntity to the generic Repository and points it at the connection string named by
 * dbChamCong_NameConnectionStringConfig.
 */
using System;
using Dapper;
using ClassLibraryHelper;
namespace ChamCong.Database.dbChamCong
{
	/// <summary>
	/// REPOSITORY CUA NHAT KY
	/// </summary>
	public class AppLogRepository : Repository<AppLogEntity>
	{
		public override String NameConnectionStringConfig { get { return dbChamCong_NameConnectionStringConfig.NameConnectionStringConfig; } }
		
	}
}
