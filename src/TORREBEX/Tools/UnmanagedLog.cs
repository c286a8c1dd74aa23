/*
 * Appends timestamped lines to one log file inside the directory that
 * UnmanagedExceptionHandle.GetDumpPath supplies. The full path is built on the first call and kept
 * in a static field. Every later call writes to that same file, even after the date changes. Any
 * failure is swallowed, so logging never throws to the caller.
 */
using System;
using System.Linq;
using System.Text;
using System.IO;
using System.Windows.Forms;

namespace TORREBEX.Tools
{
    public class UnmanagedLog
    {
        private static String LogFileName;

        static UnmanagedLog()
        {
            // An empty string marks the path as not yet resolved, which is the test WriteLog uses
            // before building the path.
            LogFileName = string.Empty;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void WriteLog(string msg)
        {
            try
            {
                //只记录一个文件
                if (string.IsNullOrEmpty(LogFileName))
                {
                    // GetDumpPath fills LogFileName through ref, and the file name is then
                    // appended to it.
                    UnmanagedExceptionHandle.GetDumpPath(ref LogFileName);
                    LogFileName = LogFileName + "\\" + "Unmanaged_" + DateTime.Now.ToString("yyyyMMdd") + ".log";
                }

                FileStream fs = null;
                try
                {
                    // Append creates the file if it is missing. FileShare.Read lets other readers
                    // open it while this write is in progress.
                    fs = new FileStream(LogFileName, System.IO.FileMode.Append, System.IO.FileAccess.Write, System.IO.FileShare.Read);
                    using (StreamWriter sw = new StreamWriter(fs, Encoding.Default))
                    {
                        string format = "[{0} {1} {2}]";
                        // The bracketed stamp, such as "[yyyyMMdd HH:mm:ss:fff (Monday)]", is
                        // already longer than 21 characters, so PadRight adds nothing. The day
                        // name follows the current culture.
                        string f = string.Format(format, DateTime.Now.ToString("yyyyMMdd"), DateTime.Now.ToString("HH:mm:ss:fff"), DateTime.Now.ToString("(dddd)")).PadRight(21, ' ');
                        sw.Write(f + '|' + msg + System.Environment.NewLine);
                        sw.Close();
                    }
                }
                catch
                {
                }
                finally
                {
                    // This covers the case where the StreamWriter was never created, so fs would
                    // otherwise stay open.
                    if (fs != null)
                    {
                        fs.Close();
                        fs.Dispose();
                    }
                }
            }
            catch (Exception ex)
            {
                // The outer catch covers failures in resolving the path, since the inner catch
                // only handles the file write.
                System.Console.WriteLine(ex.StackTrace);
            }
        }
    }
}
