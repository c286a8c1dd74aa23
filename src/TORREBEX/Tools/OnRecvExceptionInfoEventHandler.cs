namespace TORREBEX.Tools
{
    /// <summary>
    /// Receives the details of a native exception after its dump is written.
    /// </summary>
    public delegate void OnRecvExceptionInfoEventHandler(ExceptionInfo exceptionInfo);
}
