using System;

namespace ChamCong.Entity
{
    /// <summary>
    /// One scan read from the terminal: who scanned and when.
    /// </summary>
    public class RTLogRecord
    {
        public int IDEmployee { get; set; }
        public DateTime Time { get; set; }
    }
}
