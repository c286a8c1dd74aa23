// Stand-in for the maker's T2 message library (TORREBEX.Communication), which can't be had: the
// event through which a recorder announces each message that it records.
using System;

namespace TORREBEX.Communication
{
    public static class CommonFunction
    {
        /// <summary>Raised with the recorded message as sender.</summary>
        public static event EventHandler AddLogRecord;

        /// <summary>Raises AddLogRecord for a message that was just recorded.</summary>
        public static void OnAddLogRecord(IT2ESBMessage message)
        {
            EventHandler handler = AddLogRecord;
            if (handler != null) handler(message, EventArgs.Empty);
        }
    }
}
