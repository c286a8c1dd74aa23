using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Management;
using System.Runtime.InteropServices;

namespace TORREBEX.Tools
{
    /// <summary>
    /// 进程相关辅助类。
    /// </summary>
    public class ProcessHelper
    {
        #region 通过系统Api查询引用进程路径

        /// <summary>
        /// 创建快照
        /// </summary>
        /// <param name="flags"></param>
        /// <param name="processid"></param>
        /// <returns></returns>
        [DllImport("KERNEL32.DLL ", EntryPoint = "CreateToolhelp32Snapshot")]
        public static extern IntPtr CreateToolhelp32Snapshot(uint flags, uint processid);

        /// <summary>
        /// 关闭快照
        /// </summary>
        /// <param name="handle"></param>
        /// <returns></returns>
        [DllImport("KERNEL32.DLL ", EntryPoint = "CloseHandle")]
        public static extern int CloseHandle(IntPtr handle);

        /// <summary>
        /// 枚举进程
        /// </summary>
        /// <param name="handle"></param>
        /// <param name="pe"></param>
        /// <returns></returns>
        [DllImport("KERNEL32.DLL ", EntryPoint = "Process32First")]
        public static extern int Process32First(IntPtr handle, ref ProcessEntry32 pe);

        /// <summary>
        /// 枚举进程下一个
        /// </summary>
        /// <param name="handle"></param>
        /// <param name="pe"></param>
        /// <returns></returns>
        [DllImport("KERNEL32.DLL ", EntryPoint = "Process32Next")]
        public static extern int Process32Next(IntPtr handle, ref ProcessEntry32 pe);

        /// <summary>
        /// 枚举进程信息
        /// </summary>
        /// <param name="handle"></param>
        /// <param name="me"></param>
        /// <returns></returns>
        [DllImport("KERNEL32.DLL ", EntryPoint = "Module32First")]
        public static extern int Module32First(IntPtr handle, ref ModuleEntry32 me);

        /// <summary>
        /// 枚举进程信息下一个
        /// </summary>
        /// <param name="handle"></param>
        /// <param name="me"></param>
        /// <returns></returns>
        [DllImport("KERNEL32.DLL ", EntryPoint = "Module32Next")]
        public static extern int Module32Next(IntPtr handle, ref ModuleEntry32 me);
        #endregion

        #region method
        /// <summary>
        /// 获取进程信息。
        /// </summary>
        /// <returns></returns>
        public static List<UcfProcessInfo> GetProcessInfos()
        {
            List<UcfProcessInfo> processInfos = new List<UcfProcessInfo>();
            // Flag 2 asks ToolHelp for a snapshot of every process; process id 0 is ignored for
            // that flag. A failed call returns an invalid handle, which the check below treats as
            // "no results".
            IntPtr snapshot = CreateToolhelp32Snapshot(2, 0);
            // Casting to int and testing <= 0 covers the invalid-handle value of -1 as well as a
            // zero handle; on failure an empty list is returned, never null.
            if((int)snapshot <= 0)
            {
                return processInfos;
            }
            ProcessEntry32 proc = new ProcessEntry32();
            // dwSize must be set before Process32First or the call fails; the struct layout must
            // match the native PROCESSENTRY32, so field order and the 260-character name buffer
            // must not change.
            proc.dwSize = (uint)Marshal.SizeOf(proc);
            int next = Process32First(snapshot, ref proc);

            while (next > 0)
            {
                // Process id 0 is the idle pseudo-process, which has no modules to enumerate, so
                // it is skipped.
                if (proc.th32ProcessID != 0)
                {
                    IntPtr moduleSnapshot;
                    // Flag 8 asks for a module snapshot of one process; this fails for processes
                    // the caller cannot open, and those processes are then left out of the result.
                    moduleSnapshot = CreateToolhelp32Snapshot(8, proc.th32ProcessID);
                    if ((int)moduleSnapshot > 0)
                    {
                        ModuleEntry32 mod;
                        mod = new ModuleEntry32();
                        mod.dwSize = (uint)Marshal.SizeOf(mod);

                        // The first module of a process is its executable, so its path is used as
                        // ExePath; a process with no readable first module is not added at all.
                        if (Module32First(moduleSnapshot, ref mod) > 0)
                        {
                            UcfProcessInfo info = new UcfProcessInfo();
                            info.ProcessID = (int)proc.th32ProcessID;
                            info.ParentProcessID = (int)proc.th32ParentProcessID;
                            info.ProcessName = string.Copy(proc.szExeFile);
                            info.ExePath = string.Copy(mod.szExePath);
                            processInfos.Add(info);
                        }
                        // The module snapshot is closed on every path after a successful open, so
                        // one handle is not leaked per process.
                        CloseHandle(moduleSnapshot);
                    }
                }

                next = Process32Next(snapshot, ref proc);
            }
            // The process snapshot is only closed when enumeration ends normally; an exception
            // thrown inside the loop would skip this line.
            CloseHandle(snapshot);
            return processInfos;
        }
        
        /// <summary>
        /// 查找进程信息。
        /// </summary>
        /// <param name="processInfos"></param>
        /// <param name="processID"></param>
        /// <returns></returns>
        public static UcfProcessInfo FindProcessInfo(List<UcfProcessInfo> processInfos,int processID)
        {
            // A null or empty list gives null, the same as a missing id, so callers cannot tell
            // these two cases apart.
            if (processInfos == null || processInfos.Count == 0)
                return null;
            foreach (UcfProcessInfo p in processInfos)
            {
                if (p.ProcessID == processID)
                    return p;
            }
            return null;
        }
        #endregion

        #region 杀掉本进程

        /// <summary>
        /// 杀掉本进程。不Kill主线程。
        /// </summary>
        public static void KillProcessWithoutMain()
        {
            using Process currentProcess = Process.GetCurrentProcess();
            // The current process is passed both as the root and as the id to ignore, so all its
            // descendants are ended while the process itself keeps running.
            KillProcesses(currentProcess.Id, currentProcess.Id);
        }

        /// <summary>
        /// KillProcesses。
        /// </summary>
        /// <param name="processId"></param>
        /// <param name="ignoreprocessid"></param>
        private static void KillProcesses(int processId, int ignoreprocessid)
        {
            // The id comes from an int, so the query text can only hold a number.
            using ManagementObjectSearcher searcher = new ManagementObjectSearcher("Select * From Win32_Process Where ParentProcessID=" + processId);
            using ManagementObjectCollection moc = searcher.Get();
            // Children are handled before the parent, depth first, so every level of descendants
            // is found through its parent before that parent is ended.
            foreach (ManagementObject mo in moc)
            {
                KillProcesses(Convert.ToInt32(mo["ProcessID"]), ignoreprocessid);
            }
            try
            {
                using Process proc = Process.GetProcessById(processId);
                // Only the ignored id is spared; every other process reached through the tree is
                // killed.
                if (processId != ignoreprocessid)
                {
                    UnmanagedLog.WriteLog(string.Format("解决非托管异常，尝试Kill进程[ProcessID:{0}]", processId));
                    proc.Kill();
                }

            }
            catch (Exception)
            {
                // GetProcessById throws ArgumentException when the process has already exited, and
                // Kill throws when it is ending or may not be ended. Either way the walk goes on
                // with the siblings and the parent.
            }
        }
        #endregion

        /// <summary>
        /// Module32 info。
        /// </summary>
        public struct ModuleEntry32
        {
            /// <summary>
            /// dw
            /// </summary>
            public uint dwSize;

            /// <summary>
            /// th
            /// </summary>
            public uint th32ModuleID;

            /// <summary>
            /// th3
            /// </summary>
            public uint th32ProcessID;

            /// <summary>
            /// Glb
            /// </summary>
            public uint GlblcntUsage;

            /// <summary>
            /// Pro
            /// </summary>
            public uint ProccntUsage;

            /// <summary>
            /// mod
            /// </summary>
            public IntPtr modBaseAddr;

            /// <summary>
            /// mod
            /// </summary>
            public uint modBaseSize;

            /// <summary>
            /// h
            /// </summary>
            public IntPtr hModule;

            /// <summary>
            /// sz
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
            public string szModule;

            /// <summary>
            /// sz
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
            public string szExePath;

            /// <summary>
            /// d
            /// </summary>
            public uint dwFlags;
        }

        /// <summary>
        /// 进程info。
        /// </summary>
        public struct ProcessEntry32
        {
            /// <summary>
            /// d
            /// </summary>
            public uint dwSize;

            /// <summary>
            /// cnt
            /// </summary>
            public uint cntUsage;

            /// <summary>
            /// th32
            /// </summary>
            public uint th32ProcessID;

            /// <summary>
            /// th32
            /// </summary>
            public IntPtr th32DefaultHeapID;

            /// <summary>
            /// th32
            /// </summary>
            public uint th32ModuleID;

            /// <summary>
            /// cnt
            /// </summary>
            public uint cntThreads;

            /// <summary>
            /// th32
            /// </summary>
            public uint th32ParentProcessID;

            /// <summary>
            /// pcP
            /// </summary>
            public int pcPriClassBase;

            /// <summary>
            /// d
            /// </summary>
            public uint dwFlags;

            /// <summary>
            /// sz
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
            public string szExeFile;
        }
    }

    /// <summary>
    /// 进程信息。
    /// </summary>
    public class UcfProcessInfo
    {
        /// <summary>
        /// ProcessID。
        /// </summary>
        public int ProcessID { get; set; }

        /// <summary>
        /// ParentProcessID。
        /// </summary>
        public int ParentProcessID { get; set; }

        /// <summary>
        /// ProcessName。
        /// </summary>
        public string ProcessName { get; set; }

        /// <summary>
        /// ExePath。
        /// </summary>
        public string ExePath { get; set; }

        /// <summary>
        /// Threads。
        /// </summary>
        public int Threads { get; set; }
    }
}
