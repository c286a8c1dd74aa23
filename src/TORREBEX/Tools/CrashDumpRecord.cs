using System;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;
using Microsoft.Win32.SafeHandles;

namespace TORREBEX.Tools
{
    /// <summary>
    /// Writes minidumps of the current process and formats byte counts for the crash log.
    /// </summary>
    internal static class CrashDumpRecord
    {
        [StructLayout(LayoutKind.Sequential, Pack = 4)]
        private struct MinidumpExceptionInformation
        {
            public uint ThreadId;

            public IntPtr ExceptionPointers;

            [MarshalAs(UnmanagedType.Bool)]
            public bool ClientPointers;
        }

        [DllImport("dbghelp.dll", SetLastError = true)]
        [return: MarshalAs(UnmanagedType.Bool)]
        private static extern bool MiniDumpWriteDump(IntPtr hProcess, uint processId, SafeFileHandle hFile, DumpType dumpType,
            ref MinidumpExceptionInformation exceptionParam, IntPtr userStreamParam, IntPtr callbackParam);

        [DllImport("dbghelp.dll", SetLastError = true)]
        [return: MarshalAs(UnmanagedType.Bool)]
        private static extern bool MiniDumpWriteDump(IntPtr hProcess, uint processId, SafeFileHandle hFile, DumpType dumpType,
            IntPtr exceptionParam, IntPtr userStreamParam, IntPtr callbackParam);

        [DllImport("kernel32.dll")]
        private static extern uint GetCurrentThreadId();

        /// <summary>
        /// Writes a dump of the current process to path, overwriting it. Non-zero exception
        /// pointers, which must belong to the current thread, are written into the dump.
        /// </summary>
        public static bool Write(string path, DumpType dumpType, IntPtr exceptionPointers)
        {
            using (FileStream stream = new FileStream(path, FileMode.Create, FileAccess.ReadWrite, FileShare.Write))
            using (Process process = Process.GetCurrentProcess())
            {
                if (exceptionPointers == IntPtr.Zero)
                    return MiniDumpWriteDump(process.Handle, (uint)process.Id, stream.SafeFileHandle, dumpType, IntPtr.Zero, IntPtr.Zero, IntPtr.Zero);

                MinidumpExceptionInformation exception = new MinidumpExceptionInformation
                {
                    ThreadId = GetCurrentThreadId(),
                    ExceptionPointers = exceptionPointers,
                    ClientPointers = false
                };
                return MiniDumpWriteDump(process.Handle, (uint)process.Id, stream.SafeFileHandle, dumpType, ref exception, IntPtr.Zero, IntPtr.Zero);
            }
        }

        /// <summary>
        /// A byte count as text in bytes, KB, MB or GB (1024 to the next unit), two decimals at most.
        /// </summary>
        public static string FormatBytes(ulong bytes)
        {
            string[] units = { "bytes", "KB", "MB", "GB" };
            double size = bytes;
            int unit = 0;
            while (size >= 1024 && unit < units.Length - 1)
            {
                size /= 1024;
                unit++;
            }
            return size.ToString("0.##") + " " + units[unit];
        }
    }
}
