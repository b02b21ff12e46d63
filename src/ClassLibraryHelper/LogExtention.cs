using System;
using System.Diagnostics;
using System.IO;

namespace ClassLibraryHelper
{
    /// <summary>
    /// Writes messages to the debug output and to a plain text log under the program's base
    /// directory.
    /// </summary>
    public static class LogExtention
    {
        static readonly object lockFile = new object();

        /// <summary>
        /// Appends the message with the time to the file, log.txt when no file name is given.
        /// </summary>
        public static void LogToFile(this object message, string fileName = null)
        {
            lock (lockFile)
            {
                File.AppendAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, fileName ?? "log.txt"), $"{DateTime.Now:yyyy-MM-dd HH:mm:ss} {message}{Environment.NewLine}");
            }
        }

        public static void LogToDebug(this object message)
        {
            Debug.WriteLine(message);
        }

        public static void LogToDebugAndFile(this object message)
        {
            LogToDebug(message);
            LogToFile(message);
        }

        /// <summary>
        /// Writes the message to the file when the condition holds.
        /// </summary>
        public static void AssertToFile(bool condition, object message)
        {
            if (condition)
            {
                LogToFile(message);
            }
        }
    }
}
