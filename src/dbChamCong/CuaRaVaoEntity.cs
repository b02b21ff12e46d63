/*
 * Dapper row model for the CuaRaVao table, keyed by ID, which the merges in this namespace match
 * on Code. MergeKhuVuc_CuaRaVao writes its Name, State, IDKhuVuc, MoTa and IsCheckIn. EnsureReset
 * rewrites the Quet_ columns, and CuaRaVaoRepository.Merge writes the four stylecss_ columns.
 */
using System;
using Dapper;
using ClassLibraryHelper;
namespace ChamCong.Database.dbChamCong
{
	/// <summary>
	/// MODEL CỦA CỔNG VÀO RA
	/// </summary>
	[Table("CuaRaVao")]
	public class CuaRaVaoEntity
	{
		[Key]
		public virtual Int32 ID { get; set; }
		public virtual String Name { get; set; }
		public virtual String Code { get; set; }
		public virtual Byte? State { get; set; }
		public virtual Int32? IDKhuVuc { get; set; }
		public virtual String MoTa { get; set; }
		/// <summary>
		/// EnsureReset takes Quet_date from the VaoLo shift when this is true and from the RaLo
		/// shift when it is false or null.
		/// </summary>
		public virtual Boolean? IsCheckIn { get; set; }
		/// <summary>
		/// Set to 0 on insert by MergeKhuVuc_CuaRaVao, and set back to 0 by EnsureReset whenever
		/// Quet_date or Quet_IDCa changes.
		/// </summary>
		public virtual Int32? Quet_count { get; set; }
		public virtual DateTime? Quet_date { get; set; }
		public virtual Int32? Quet_IDCa { get; set; }
		public virtual DateTime? Quet_LastTime { get; set; }
		public virtual String NameDisplay { get; set; }
		public virtual Int32? IDManHinh { get; set; }
		public virtual Int32? IDViTri { get; set; }
		public virtual Int32? Index { get; set; }
		public virtual String stylecss_count { get; set; }
		public virtual String stylecss_connection { get; set; }
		public virtual String stylecss_button { get; set; }
		public virtual String stylecss_another { get; set; }
        public virtual string IP { get; set; }
        public virtual string PORT { get; set; }
        public virtual KhuVucEntity KhuVucEntity { get; set; }
        public virtual ManHinhEntity ManHinhEntity { get; set; }
    }

}
