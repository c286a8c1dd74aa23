using System;

namespace TORREBEX.Tools
{
    /// <summary>
    /// VertifyingEventArgs。
    /// </summary>
    public class VertifyingEventArgs : EventArgs
    {
        /// <summary>
        /// Passwd。
        /// </summary>
        public string Passwd { get; set; }

        /// <summary>
        /// VertifyingEventArgs。
        /// </summary>
        /// <param name="passwd"></param>
        public VertifyingEventArgs(string passwd)
        {
            // Stored as given, with no null check, so handlers of the verifying event must cope
            // with a null or empty password.
            this.Passwd = passwd;
        }
    }
}
