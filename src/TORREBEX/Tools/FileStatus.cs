namespace TORREBEX.Tools
{
    /// <summary>
    /// What is to be done with a file offered for download.
    /// </summary>
    public enum FileStatus
    {
        Update = 0
    }
}
