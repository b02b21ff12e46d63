/*
 * Dapper row model for the AppLog table, keyed by ID; Time and DM_AppLog are nullable, so absent
 * column values stay null.
 */
using System;
using Dapper;
using ClassLibraryHelper;
namespace ChamCong.Database.dbChamCong
{
	/// <summary>
	/// MODEL CỦA NHẬT KÝ
	/// </summary>
	[Table("AppLog")]
	public class AppLogEntity
	{
		[Key]
		public virtual Int32 ID { get; set; }
		public virtual DateTime? Time { get; set; }
		public virtual Int32? DM_AppLog { get; set; }
		public virtual String Log { get; set; }
	}
}
