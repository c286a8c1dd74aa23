namespace TORREBEX.Tools
{
    /// <summary>
    /// What UnmanagedExceptionHandle does on a native crash: Procss ends the child processes, Dump
    /// logs the exception and writes a dump.
    /// </summary>
    public enum HandleType
    {
        Procss,

        Dump
    }
}
