using System.Collections.Generic;
using TORREBEX.Communication;

namespace TORREBEX.Tools.Tests
{
    /// <summary>
    /// A caller's in-memory recorder: it keeps the messages, honours PauseRecord and ClearRecord,
    /// and announces each message that it records through CommonFunction.AddLogRecord.
    /// </summary>
    internal class Recorder : IT2DataHandler
    {
        public readonly List<IT2ESBMessage> Record = new List<IT2ESBMessage>();

        public int Clears;

        /// <summary>While true, fetching the record fails as a lost connection does.</summary>
        public bool Fail;

        public bool PauseRecord { get; set; }

        public void ClearRecord()
        {
            Clears++;
            Record.Clear();
        }

        public List<IT2ESBMessage> GetLastRecordMsg()
        {
            if (Fail) throw new T2CommunicationException("no connection");
            return new List<IT2ESBMessage>(Record);
        }

        public IT2ESBMessage Add(byte[] raw)
        {
            var message = new T2ESBMessage { MsgBuffer = raw };
            if (PauseRecord) return message;
            Record.Add(message);
            CommonFunction.OnAddLogRecord(message);
            return message;
        }
    }
}
