/*
 * Flat result row that holds one record's own fields plus columns from other records under the
 * prefixes nv_, cuavao_, cuara_, phongban_, chucvu_, ca_checkin_ and ca_checkout_, so a single
 * joined query can fill one object. Every field except ChamCong_ID is nullable, so a row can carry
 * no match for any prefixed part.
 */
using System;

namespace ChamCong.Database.dbChamCong
{
    public class ChamCongEntityReport
    {
        public int ChamCong_ID { get; set; }

        public DateTime? ChecIn_Time { get; set; }
        public DateTime? CheckOut_Time { get; set; }
        public string Message { get; set; }
        public bool? Done { get; set; }

        public int? nv_ID { get; set; }
        public string nv_SoSoLuong { get; set; }
        public string nv_HinhAnh { get; set; }
        public string nv_HoTen { get; set; }

        /// <summary>
        /// The cuavao_ and cuara_ groups carry the same five fields, so one row can hold two
        /// records of that kind.
        /// </summary>
        public int? cuavao_ID { get; set; }
        public bool? cuavao_IsCheckIn { get; set; }
        public string cuavao_Code { get; set; }
        public string cuavao_Name { get; set; }
        public string cuavao_MoTa { get; set; }

        public int? cuara_ID { get; set; }
        public bool? cuara_IsCheckIn { get; set; }
        public string cuara_MoTa { get; set; }
        public string cuara_Code { get; set; }
        public string cuara_Name { get; set; }

        public int? phongban_ID { get; set; }
        public string phongban_Value { get; set; }
        
        public int? chucvu_ID { get; set; }
        public string chucvu_Value { get; set; }

        public int? ca_checkin_ID { get; set; }
        public string ca_checkin_Name { get; set; }
        public string ca_checkin_Code { get; set; }

        public int? ca_checkout_ID { get; set; }
        public string ca_checkout_Name { get; set; }
        public string ca_checkout_Code { get; set; }
    }
}
