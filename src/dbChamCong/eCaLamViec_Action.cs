namespace ChamCong.Database.dbChamCong
{
    /// <summary>
    /// Members carry implicit values from 0 upward; inserting one in the middle shifts the later
    /// values.
    /// </summary>
    public enum eCaLamViec_Action
    {
        /// <summary>
        ///     | VaoLo đến | VaoLo đi
        ///     | RaLo đến | RaLo đi
        ///     | LayDen đến | LayDen đi
        ///     | TraDen đến | TraDen đi
        ///     | BaoCom đến | BaoCom đi
        /// </summary>
        VaoLo,

        RaLo,
        LayDen,
        TraDen,

        /// <summary>
        ///     Nhà ăn
        /// </summary>
        NhaAn
    }
}
