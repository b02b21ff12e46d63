/*
 * Record mapped to table CuaRaVao and keyed by ID. It holds a code, an IsCheckIn flag, Quet_
 * fields, IP and PORT, TimeSpan settings, style strings, and two navigation properties. Every
 * property is virtual, so a derived class can override them.
 */
using Dapper;
using System;

namespace ChamCong.Database.dbClient
{
    [Table("CuaRaVao")]
    public class CuaRaVaoEntity
    {
        /// <summary>
        /// String constants for two code values. Nothing in the class ties them to Code.
        /// </summary>
        public const string Cua01 = "Cua01";
        public const string Cua02 = "Cua02";

        [Key]
        public virtual int ID { get; set; }

        public virtual string Name { get; set; }

        public virtual string Code { get; set; }

        public virtual byte? State { get; set; }

        public virtual int? IDKhuVuc { get; set; }

        public virtual string MoTa { get; set; }

        public virtual bool? IsCheckIn { get; set; }

        public virtual int? Quet_count { get; set; }

        public virtual DateTime? Quet_date { get; set; }

        public virtual int? Quet_IDCa { get; set; }

        public virtual DateTime? Quet_LastTime { get; set; }

        public virtual string NameDisplay { get; set; }

        public virtual int? IDManHinh { get; set; }

        public virtual int? IDViTri { get; set; }

        public virtual int? Index { get; set; }
        public virtual string stylecss_count { get; set; }
        public virtual string stylecss_connection { get; set; }
        public virtual string stylecss_button { get; set; }
        public virtual string stylecss_another { get; set; }
        public virtual string IP { get; set; }
        public virtual int? PORT { get; set; }
        public virtual TimeSpan? TimeToReset { get; set; }
        public virtual TimeSpan? TimeToClear { get; set; }
        public virtual string Quet_PhatSinh { get; set; }

        /// <summary>
        /// Navigation objects sit next to the IDKhuVuc and IDManHinh keys, and this class does not
        /// load them itself.
        /// </summary>
        public virtual KhuVucEntity KhuVucEntity { get; set; }

        public virtual ManHinhEntity ManHinhEntity { get; set; }
    }
}
