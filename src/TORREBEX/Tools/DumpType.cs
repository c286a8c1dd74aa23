namespace TORREBEX.Tools
{
    /// <summary>
    /// The MINIDUMP_TYPE values that MiniDumpWriteDump takes.
    /// </summary>
    public enum DumpType
    {
        MiniDumpNormal = 0x00000000,

        MiniDumpWithFullMemory = 0x00000002
    }
}
