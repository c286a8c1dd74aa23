namespace TORREBEX.Tools
{
    /// <summary>
    /// The update description received from the server.
    /// </summary>
    public class WebUpdateInfo
    {
    }
}
