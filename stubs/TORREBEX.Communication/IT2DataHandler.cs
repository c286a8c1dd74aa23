// Stand-in for the maker's T2 message library (TORREBEX.Communication), which can't be had: the
// recorder of sent and received messages that a caller hands to the log and trace windows.
// The caller implements it; this stand-in holds none.
using System.Collections.Generic;

namespace TORREBEX.Communication
{
    public interface IT2DataHandler
    {
        /// <summary>While true, no new message is recorded.</summary>
        bool PauseRecord { get; set; }

        void ClearRecord();

        /// <summary>The recorded messages, oldest first.</summary>
        List<IT2ESBMessage> GetLastRecordMsg();
    }
}
