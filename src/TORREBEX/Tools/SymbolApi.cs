using System;
using System.Runtime.InteropServices;

namespace TORREBEX.Tools
{
    /// <summary>
    /// dbghelp symbol functions used to name the code at an exception address.
    /// </summary>
    internal static class SymbolApi
    {
        [DllImport("dbghelp.dll", CharSet = CharSet.Ansi, SetLastError = true)]
        [return: MarshalAs(UnmanagedType.Bool)]
        internal static extern bool SymInitialize(IntPtr hProcess, string userSearchPath, [MarshalAs(UnmanagedType.Bool)] bool fInvadeProcess);

        [DllImport("dbghelp.dll", CharSet = CharSet.Ansi, SetLastError = true)]
        [return: MarshalAs(UnmanagedType.Bool)]
        internal static extern bool SymFromAddr(IntPtr hProcess, ulong address, out ulong displacement, ref SymbolInfo symbol);

        [DllImport("dbghelp.dll", CharSet = CharSet.Ansi, SetLastError = true)]
        [return: MarshalAs(UnmanagedType.Bool)]
        internal static extern bool SymGetLineFromAddr64(IntPtr hProcess, ulong qwAddr, out uint pdwDisplacement, ref StackFrameInfo line64);
    }

    /// <summary>
    /// SYMBOL_INFO, with room for a name of MaxNameLength characters.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
    internal struct SymbolInfo
    {
        private const int MaxNameLength = 1024;

        public uint SizeOfStruct;

        public uint TypeIndex;

        public ulong Reserved1;

        public ulong Reserved2;

        public uint Index;

        public uint Size;

        public ulong ModBase;

        public uint Flags;

        public ulong Value;

        public ulong Address;

        public uint Register;

        public uint Scope;

        public uint Tag;

        public uint NameLen;

        public uint MaxNameLen;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = MaxNameLength)]
        public string Name;

        /// <summary>
        /// SizeOfStruct is the size of SYMBOL_INFO without the name buffer (88 bytes), as dbghelp
        /// requires.
        /// </summary>
        public static SymbolInfo Create()
        {
            return new SymbolInfo { SizeOfStruct = 88, MaxNameLen = MaxNameLength };
        }
    }

    /// <summary>
    /// IMAGEHLP_LINE64.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    internal struct StackFrameInfo
    {
        public uint SizeOfStruct;

        public IntPtr Key;

        public uint LineNumber;

        public IntPtr FileName;

        public ulong Address;

        public StackFrameInfo()
        {
            SizeOfStruct = (uint)Marshal.SizeOf(typeof(StackFrameInfo));
        }

        public string GetFileName()
        {
            return Marshal.PtrToStringAnsi(FileName);
        }
    }
}
