/*
 * Binds sysdiagramEntity to the generic Repository and points it at the connection string named by
 * dbChamCong_NameConnectionStringConfig.
 */
using System;
using Dapper;
using ClassLibraryHelper;
namespace ChamCong.Database.dbChamCong
{
	/// <summary>
	/// REPOSITORY CUA BIEU DO
	/// </summary>
	public class sysdiagramsRepository : Repository<sysdiagramEntity>
	{
		public override String NameConnectionStringConfig { get { return dbChamCong_NameConnectionStringConfig.NameConnectionStringConfig; } }
		
	}
}
