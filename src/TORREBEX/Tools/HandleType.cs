namespace TORREBEX.Tools
{
    /// <summary>
    /// 非托管异常处理类型：Procss ends the child processes, Dump logs the exception and writes a
    /// dump.
    /// </summary>
    public enum HandleType
    {
        Procss,

        Dump
    }
}
