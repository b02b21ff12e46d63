using System;
using System.Data;

namespace ChamCong.Database
{
    /// <summary>
    /// Kết quả thực hiện transaction
    /// </summary>
    public class SQLExecuteResult
    {
        #region Property
        /// <summary>
        /// <para>True - Không xảy Exception,</para>
        /// <para>False - Exception != null</para>
        /// </summary>
        public bool Sucess { set; get; }

        /// <summary>
        /// : Exception xảy ra khi thực hiện
        /// </summary>
        public Exception Exception { set; get; }
        /// <summary>
        /// : Object kết quả của lần cuối được thực hiện
        /// </summary>
        public object LastResult { set; get; }
        /// <summary>
        /// : Giao dịch chứa kết nối đến Database
        /// </summary>
        public IDbTransaction Transaction { set; get; }
        #endregion

        #region function
        /// <summary>
        /// Commit transaction nếu thành công
        /// <para>Rollback transaction nếu thất bại</para>
        /// <para>Đóng kết nối nếu có</para>
        /// </summary>
        /// <returns>Kết quả đối tượng giữ lại trạng thái.</returns>
        public SQLExecuteResult Commit()
        {
            // Commit or Rollback is chosen from Sucess; the connection is closed in every case. It is
            // kept here, as a committed or rolled back transaction no longer gives it.
            var connection = Transaction?.Connection;
            try
            {
                if (Sucess)
                {
                    //ThanhCong_KetThuc
                    Transaction.Commit();
                }
                else
                {
                    //ThatBai_KetThuc
                    Transaction.Rollback();
                }
            }
            catch (Exception ex)
            {
                // If Commit itself threw, the transaction is rolled back; that Rollback may throw as
                // well, and the Commit exception is the one kept. After a failed Rollback no second
                // attempt is made.
                if (Sucess)
                {
                    try { Transaction.Rollback(); } catch { }
                }
                Sucess = false;
                Exception = ex;
            }
            finally
            {
                connection?.Close();
            }
            return this;
        }
        /// <summary>
        /// Commit transaction và kiểm tra kết quả
        /// </summary>
        /// <returns><para>True - Tốt</para><para>False - Exception != null</para></returns>
        public bool CommitSuccess()
        {
            return Commit().Sucess;
        }
        #endregion
    }
}
