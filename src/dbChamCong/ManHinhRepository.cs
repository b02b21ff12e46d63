/*
 * Binds ManHinhEntity to the generic Repository and points it at the connection string named by
 * dbChamCong_NameConnectionStringConfig.
 */
using System;
using Dapper;
using ClassLibraryHelper;
namespace ChamCong.Database.dbChamCong
{
    /// <summary>
    /// Repository MODEL MÀN HÌNH
    /// </summary>
	public class ManHinhRepository : Repository<ManHinhEntity>
	{
		public override String NameConnectionStringConfig { get { return dbChamCong_NameConnectionStringConfig.NameConnectionStringConfig; } }
		
	}
}
