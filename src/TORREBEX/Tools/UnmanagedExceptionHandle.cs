/*
 * Installs a process-wide Windows unhandled-exception filter that, when a crash reaches it,
 * carries out each configured HandleType action in turn: ending the process's child tree, or
 * writing call-stack, machine and dump records into a dump folder. The folder is resolved once
 * from the DumpPath app setting or a DumpRecord folder under the base directory, and cached in a
 * static field. StartUnmanagedMonitor must run before any crash for anything to be recorded. An
 * optional overload also starts a background sweep that deletes old .dmp files. Callers receive
 * the parsed exception details through the static OnRecvExceptionInfo event.
 */
using System;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading.Tasks;

namespace TORREBEX.Tools
{
    /// <summary>
    /// UnmanagedExceptionHandle。
    /// </summary>
    public sealed class UnmanagedExceptionHandle
    {
        #region field prop

        /// <summary>
        /// 非托管异常处理类型。
        /// </summary>
        static HandleType[] handleTypes;

        /// <summary>
        /// DumpTypeRecord。
        /// </summary>
        public static DumpType DumpTypeRecord { get; set; }

        /// <summary>
        /// dumpPath。
        /// </summary>
        static string dumpPath = string.Empty;

        #endregion

        #region SetUnhandledExceptionFilter
        /// <summary>
        /// SetUnhandledExceptionFilter。
        /// </summary>
        private delegate int ExceptionFilterCallback(IntPtr expPtr);

        /// <summary>
        /// ExceptionFilterCallback。
        /// </summary>
        private static ExceptionFilterCallback dgTopLevelExceptinFilter = new ExceptionFilterCallback(RecordCrachProcess);

        /// <summary>
        /// SetUnhandledExceptionFilter。
        /// </summary>
        /// <param name="handler"></param>
        /// <returns></returns>
        [DllImport("kernel32", EntryPoint = "SetUnhandledExceptionFilter")]
        static extern int SetUnhandledExceptionFilter(ExceptionFilterCallback handler);

        #endregion

        /// <summary>
        /// UnmanagedExceptionHandle。
        /// </summary>
        static UnmanagedExceptionHandle()
        {
            // Full-memory dumps are the default until a caller assigns another DumpType.
            DumpTypeRecord = DumpType.MiniDumpWithFullMemory;
        }

        #region Handle UnManaged Expcetion

        /// <summary>
        /// 监控非托管异常。
        /// </summary>
        /// <param name="handleTypes"></param>
        public static void StartUnmanagedMonitor(params HandleType[] handleTypes)
        {
            // Stored before the filter is installed, because RecordCrachProcess reads this array
            // when a crash arrives. Passing no types leaves an empty array, so the filter records
            // nothing.
            UnmanagedExceptionHandle.handleTypes = handleTypes;

            // Passes the static delegate field, which stays reachable for the GC while the native
            // side holds its function pointer.
            SetUnhandledExceptionFilter(dgTopLevelExceptinFilter);
        }

        /// <summary>
        /// 监控非托管异常。
        /// </summary>
        /// <param name="dumpExpireDate"></param>
        /// <param name="handleTypes"></param>
        public static void StartUnmanagedMonitor(int dumpExpireDate, params HandleType[] handleTypes)
        {
            StartUnmanagedMonitor(handleTypes);
            // The sweep starts only after the filter is in place, so startup is not delayed
            // waiting for it.
            ExpireDumpRecord(dumpExpireDate);
        }

        /// <summary>
        /// Expire Dump Record。
        /// </summary>
        /// <param name="dumpExpireDate"></param>
        private static void ExpireDumpRecord(int dumpExpireDate)
        {
            // Zero or a negative value turns the sweep off.
            if (dumpExpireDate <= 0) return;
            // The days value goes in as the task's state object and is unboxed inside, and the
            // directory scan runs on the thread pool.
            Task.Factory.StartNew(t =>
            {
                if (t == null) return;
                int expireDate = (int)t;

                var files = Directory.GetFiles(AppDomain.CurrentDomain.BaseDirectory, "*.dmp", SearchOption.AllDirectories);
                // Only files under a path segment named DumpRecord are candidates, which matches
                // the default folder from GetDumpPath.
                var queryFiles = files?.Where(l => l.Contains(@"DumpRecord\") && l.EndsWith(@".dmp"));
                if (queryFiles == null || queryFiles.Count() <= 0) return;

                try
                {
                    foreach (var f in queryFiles)
                    {
                        var info = new FileInfo(f);
                        // With expireDate 7, a dump last written 8 days ago (8 >= 7) is deleted,
                        // and one written 6.5 days ago is kept.
                        if ((DateTime.Now - info.LastWriteTime).TotalDays >= expireDate)
                        {
                            // A locked or read-only dump is skipped, so the rest are still deleted.
                            try
                            {
                                File.Delete(f);
                            }
                            catch (Exception)
                            {
                            }
                        }
                    }
                }
                catch (Exception)
                {
                }

            }, dumpExpireDate);
        }
        #endregion

        #region Handle DgFilter
        /// <summary>
        /// 处理非托管异常抛出结果。
        /// </summary>
        /// <param name="ptrException"></param>
        /// <returns></returns>
        static int RecordCrachProcess(IntPtr ptrException)
        {
            //获取崩溃文件保存路径。
            GetDumpPath(ref dumpPath);
            //监听非托管异常抛出类型。
            foreach (HandleType ht in handleTypes)
            {
                // Actions run in array order, so {Procss, Dump} ends the child processes before
                // the dump is written.
                UnmanagedLog.WriteLog(string.Format("接收到非托管异常监控类型：{0}", ht));
                // Process ends every descendant process and leaves the current process running.
                if (ht.Equals(HandleType.Procss))
                    ProcessHelper.KillProcessWithoutMain();
                else if (ht.Equals(HandleType.Dump))
                {
                    try
                    {
                        //记录调用堆栈。
                        ExceptionInfo exceptionInfo = new ExceptionInfo();
                        // exceptionInfo is filled by reference here and later handed to the event
                        // subscribers.
                        ExceptionHandle.DumpAnalyze(ptrException, ref exceptionInfo);
                        ExceptionHandle.StackTraceRecord(ptrException);
                        ExceptionHandle.PCInfoRecord();
                        CopyDllCrashFile(dumpPath);
                        // Seven fractional-second digits keep two crashes in the same second from
                        // overwriting each other's file.
                        string dumpFileName = string.Format(@"CrashDump-{0}.dmp", DateTime.Now.ToString(@"yyyy-MM-dd-HH-mm-ss-fffffff"));
                        //记录Dump文件。
                        CrashDumpRecord.Write(dumpPath + dumpFileName, DumpTypeRecord, ptrException);
                        //获得异常信息。
                        if (OnRecvExceptionInfo != null)
                        {
                            // Subscribers run only after the dump file is written. An exception
                            // they throw is caught and logged below.
                            OnRecvExceptionInfo(exceptionInfo);
                        }
                    }
                    catch (Exception ex)
                    {
                        // Any failure in the dump steps is logged, so the filter still returns and
                        // the loop moves on to the next HandleType.
                        UnmanagedLog.WriteLog(@"非托管异常信息写入与解析出错：" + ex.Message + "\n" + ex.StackTrace);
                    }
                }
            }
            // Zero means continue the search, so Windows goes on with its default
            // unhandled-exception handling after recording.
            return 0;
        }

        /// <summary>
        /// 获取dmp文件保存地址。
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        public static void GetDumpPath(ref string path)
        {
            // Only the first call resolves the path, and later crashes reuse the cached value.
            if (!string.IsNullOrEmpty(path)) return;
            path = ConfigurationManager.AppSettings["DumpPath"];
            //若未配置保存Dump文件目录。
            if (string.IsNullOrEmpty(path))
            {
                // The base directory already ends with a separator, so this becomes
                // <base>\DumpRecord\.
                path = AppDomain.CurrentDomain.BaseDirectory + @"DumpRecord\";
            }
            //若目录不存在则新建。
            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }
            // Ends the path with a separator so file names can be appended directly. A configured
            // "D:\dumps" becomes "D:\dumps\".
            path = path + "\\";
        }

        /// <summary>
        /// 复制分析dmp文件。
        /// </summary>
        /// <param name="path"></param>
        static void CopyDllCrashFile(string path)
        {
            if (string.IsNullOrEmpty(path)) return;
            // The CLR install directory, with a trailing separator that the concatenations below
            // rely on.
            string runTimePath = System.Runtime.InteropServices.RuntimeEnvironment.GetRuntimeDirectory();
            string clrExcptionPath = runTimePath + @"clretwrc.dll";
            string clrCRCExcptionPath = runTimePath + @"clrchkrc.dll";

            // The DLLs are copied only when both exist, so the dump folder never gets just one of
            // them.
            if (File.Exists(clrExcptionPath) && File.Exists(clrCRCExcptionPath))
            {
                try
                {
                    // The overwrite flag replaces copies left by an earlier crash instead of
                    // throwing.
                    File.Copy(clrExcptionPath, path + @"clretwrc.dll", true);
                    File.Copy(clrCRCExcptionPath, path + @"clrchkrc.dll", true);
                }
                catch (Exception ex)
                {
                    UnmanagedLog.WriteLog(@"崩溃复制非托管Dump分析错误信息：" + ex.ToString());
                }
            }
            else
            {
                UnmanagedLog.WriteLog(string.Format(@"未查询到分析错误dll：{0}", runTimePath));
            }
        }
        #endregion

        #region RecvException
        /// <summary>
        /// OnRecvExceptionInfo。
        /// </summary>
        public static event OnRecvExceptionInfoEventHandler OnRecvExceptionInfo;

        #endregion
    }
}
