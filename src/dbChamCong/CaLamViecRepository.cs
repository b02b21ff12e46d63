using System;
using Dapper;
using ClassLibraryHelper;
namespace ChamCong.Database.dbChamCong
{
	/// <summary>
	/// REPOSITORY CUA CA LAM VIEC
	/// </summary>
	public class CaLamViecRepository : Repository<CaLamViecEntity>
	{
		/// <summary>
		/// Uses the shared dbChamCong connection string name.
		/// </summary>
		public override String NameConnectionStringConfig { get { return dbChamCong_NameConnectionStringConfig.NameConnectionStringConfig; } }
		
	}
}
