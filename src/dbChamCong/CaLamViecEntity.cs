/*
 * Dapper row model for the CaLamViec table, keyed by ID. EnsureReset in KhuVucRepository takes the
 * ID of the CaLamViecEntity that CacheHelper.GetCaLamViec returns and writes it into
 * CuaRaVao.Quet_IDCa.
 */
using System;
using Dapper;
using ClassLibraryHelper;
namespace ChamCong.Database.dbChamCong
{
	/// <summary>
	/// MODEL CỦA CA LÀM VIỆC
	/// </summary>
	[Table("CaLamViec")]
	public class CaLamViecEntity
	{
		[Key]
		public virtual Int32 ID { get; set; }
		public virtual String Name { get; set; }
		public virtual String Code { get; set; }
		/// <summary>
		/// VaoLo, RaLo, LayDen, TraDen and BaoCom each have a nullable Start and End time of day,
		/// and null means the column held no value.
		/// </summary>
		public virtual TimeSpan? VaoLo_Start { get; set; }
		public virtual TimeSpan? VaoLo_End { get; set; }
		public virtual TimeSpan? RaLo_Start { get; set; }
		public virtual TimeSpan? RaLo_End { get; set; }
		public virtual TimeSpan? LayDen_Start { get; set; }
		public virtual TimeSpan? LayDen_End { get; set; }
		public virtual TimeSpan? TraDen_Start { get; set; }
		public virtual TimeSpan? TraDen_End { get; set; }
		public virtual TimeSpan? BaoCom_Start { get; set; }
		public virtual TimeSpan? BaoCom_End { get; set; }
		public virtual Byte? State { get; set; }
		public virtual Int32? Index { get; set; }
		public virtual Int32? Quet_PhatSinh { get; set; }
		public virtual Int32? Ca1 { get; set; }
		public virtual Int32? Ca2 { get; set; }
		public virtual Int32? Ca3 { get; set; }
	}
}
