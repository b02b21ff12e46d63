/*
 * Dapper row model for the KhuVuc table, keyed by ID, with lists of related rows attached.
 */
using System;
using System.Collections.Generic;
using Dapper;
using ClassLibraryHelper;
namespace ChamCong.Database.dbChamCong
{
    /// <summary>
    /// MODEL CỦA KHU VỰC
    /// </summary>
	[Table("KhuVuc")]
	public class KhuVucEntity
	{
		[Key]
		public virtual Int32 ID { get; set; }
		public virtual String Name { get; set; }
		public virtual Int32? SoLuongNguoi { get; set; }
		public virtual Byte? State { get; set; }
		/// <summary>
		/// MergeKhuVuc_CuaRaVao matches areas on Code and uses it to read back each area's database
		/// ID.
		/// </summary>
		public virtual String Code { get; set; }
		public virtual Boolean? NeedCheckOut { get; set; }
        public virtual List<ViTriEntity> ViTri { get; set; }
        public virtual List<CaKipEntity> CaKip { get; set; }
        /// <summary>
        /// MergeKhuVuc_CuaRaVao reads this list for each area and needs it non-null.
        /// </summary>
        public virtual List<CuaRaVaoEntity> CuaRaVao { get; set; }
        public virtual List<KhuVucChamCongEntity> KhuVucChamCong { get; set; }
        public virtual List<ChamCongEntity> ChamCong { get; set; }
    }

}
