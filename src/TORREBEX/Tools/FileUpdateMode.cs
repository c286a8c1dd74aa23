namespace TORREBEX.Tools
{
    /// <summary>
    /// How a file is updated; None is the value that a new FileVersion holds.
    /// </summary>
    public enum FileUpdateMode
    {
        None = 0,

        Update = 1,

        ForceUpdate = 2
    }
}
