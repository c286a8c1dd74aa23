using System;
using System.Runtime.InteropServices;
using System.Text;

namespace TORREBEX.Tools
{
    /// <summary>
    /// kernel32 functions used by the native exception analysis.
    /// </summary>
    internal static class NativeMethods
    {
        [DllImport("kernel32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        internal static extern IntPtr LoadLibrary(string lpFileName);

        [DllImport("kernel32.dll", CharSet = CharSet.Ansi, ExactSpelling = true, SetLastError = true)]
        internal static extern IntPtr GetProcAddress(IntPtr hModule, string procName);

        [DllImport("kernel32.dll", SetLastError = true)]
        [return: MarshalAs(UnmanagedType.Bool)]
        internal static extern bool FreeLibrary(IntPtr hModule);

        /// <summary>
        /// Returns the number of bytes written to lpBuffer, or 0 on failure.
        /// </summary>
        [DllImport("kernel32.dll", SetLastError = true)]
        internal static extern int VirtualQuery(IntPtr lpAddress, ref ModuleEntry lpBuffer, int dwLength);

        [DllImport("kernel32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        internal static extern int GetModuleFileName(IntPtr hModule, StringBuilder lpFilename, int nSize);

        [DllImport("kernel32.dll")]
        internal static extern IntPtr GetCurrentProcess();
    }

    /// <summary>
    /// EXCEPTION_POINTERS.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    internal struct ExceptionPointers
    {
        public IntPtr ExceptionRecord;

        public IntPtr ContextRecord;
    }

    /// <summary>
    /// EXCEPTION_RECORD.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    internal struct ExceptionRecordBlock
    {
        public uint ExceptionCode;

        public uint ExceptionFlags;

        public IntPtr ExceptionRecord;

        public IntPtr ExceptionAddress;

        public uint NumberParameters;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 15)]
        public IntPtr[] ExceptionInformation;
    }

    /// <summary>
    /// MEMORY_BASIC_INFORMATION.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    internal struct ModuleEntry
    {
        public IntPtr BaseAddress;

        public IntPtr AllocationBase;

        public uint AllocationProtect;

        public UIntPtr RegionSize;

        public uint State;

        public uint Protect;

        public uint Type;
    }
}
