using System;

namespace ClassLibraryHelper
{
    public static class MethodHelper
    {
        /// <summary>
        /// Returns the function's result; on an exception logs the info callback's text with the
        /// exception and returns the default.
        /// </summary>
        public static TResult CatchFunction<T1, T2, T3, T4, T5, T6, TResult>(Func<T1, T2, T3, T4, T5, T6, TResult> func, T1 arg1, T2 arg2, T3 arg3, T4 arg4, T5 arg5, T6 arg6, Func<Exception, object[], string> info = null)
        {
            try
            {
                return func(arg1, arg2, arg3, arg4, arg5, arg6);
            }
            catch (Exception ex)
            {
                LogExtention.LogToFile(info?.Invoke(ex, new object[] { arg1, arg2, arg3, arg4, arg5, arg6 }) + Environment.NewLine + ex);
                return default(TResult);
            }
        }
    }
}
