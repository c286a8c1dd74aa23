// Stand-in for the maker's T2 message library (TORREBEX.Communication), which can't be had: its
// exceptions. A recorder throws T2CommunicationException; a missing body T2EsbMessageException,
// and a malformed one T2UnPackerException.
using System;

namespace TORREBEX.Communication
{
    public class T2CommunicationException : Exception
    {
        public T2CommunicationException(string message) : base(message)
        {
        }
    }

    public class T2EsbMessageException : Exception
    {
        public T2EsbMessageException(string message) : base(message)
        {
        }
    }

    public class T2UnPackerException : Exception
    {
        public T2UnPackerException(string message) : base(message)
        {
        }
    }
}
