/*
 * Dapper row model for the sysdiagrams table. The key is diagram_id rather than the first member,
 * and definition holds raw bytes.
 */
using System;
using Dapper;
using ClassLibraryHelper;
namespace ChamCong.Database.dbChamCong
{
	/// <summary>
	/// MODEL CỦA BIEU ĐỒ
	/// </summary>
	[Table("sysdiagrams")]
	public class sysdiagramEntity
	{
		public virtual String name { get; set; }
		public virtual Int32 principal_id { get; set; }
		[Key]
		public virtual Int32 diagram_id { get; set; }
		public virtual Int32? version { get; set; }
		public virtual Byte[] definition { get; set; }
	}
}
