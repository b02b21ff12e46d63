/*
 * Dapper row model for the ViTri table, keyed by ID, with an optional KhuVucEntity and a ManHinh
 * list beside the IDKhuVuc column.
 */
using System;
using System.Collections.Generic;
using Dapper;
using ClassLibraryHelper;
namespace ChamCong.Database.dbChamCong
{
	/// <summary>
	/// MODEL CỦA VỊ TRÍ
	/// </summary>
	[Table("ViTri")]
	public class ViTriEntity
	{
		[Key]
		public virtual Int32 ID { get; set; }
		public virtual String Name { get; set; }
		public virtual String Code { get; set; }
		public virtual Byte? State { get; set; }
		public virtual Int32? IDKhuVuc { get; set; }
        public virtual KhuVucEntity KhuVucEntity { get; set; }
        public virtual List<ManHinhEntity> ManHinh  { get; set; }
    }

}
