using Dapper;

using System;
using System.Collections.Generic;

namespace ChamCong.Database.dbClient
{
    public class NhomThongKeRepository : Repository<NhomThongKeEntity>
    {
        public override string NameConnectionStringConfig => dbChamCong_Client_NameConnectionStringConfig
            .NameConnectionStringConfig;
    }


    /// <summary>
    /// Statistics group referenced by CaLamViecEntity Ca1 to Ca3.
    /// </summary>
    [Table("NhomThongKe")]
    public class NhomThongKeEntity
    {
        [Key]
        public virtual int ID { get; set; }
        public virtual string Code { get; set; }
        public virtual string Name { get; set; }
        
        /// <summary>
        /// Bằng tổng số chức vụ mà liên kết với nhóm thống kê này
        /// </summary>
        public virtual int? SoLuong { get; set; }

        /// <summary>
        /// Tham chiếu tới Ca từ bảng Ca Làm việc
        /// </summary>
        public virtual int? IDCa { get; set; }

        /// <summary>
        /// Dữ liệu được thống kê trong ngày
        /// </summary>
        public virtual DateTime? Date { get; set; }

        #region Foreign

        public virtual List<DanhMucEntity> DanhMuc { get; set; }
        public virtual List<NhomThongKeChucVuEntity> NhomThongKeChucVu { get; set; }

        #endregion
    }
}
