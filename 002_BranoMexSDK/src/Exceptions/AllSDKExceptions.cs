using System;
using System.IO;
using BranoMex.SDK.Types;
using BranoMex.SDK.Helpers;

namespace BranoMex.SDK.Exceptions
{
    #region Exceptions

    public class SoapException : Exception
    {
        public SoapException(string iMessage) : base(iMessage) { }
    }

    public class PostSerializationException : Exception
    {
        public PostSerializationException(string iMessage) : base(iMessage) { }
    }

    /// <summary>
    /// Exception to raise when the channel is busy. This is mainly for ClientChannels
    /// to indicate the event cannot be sent as it is currently busy.
    /// </summary>
    public class ChannelBusyException : Exception
    {
        public ChannelBusyException(string iMessage) : base(iMessage) { }
    }

    [Remotable]
    public class InvalidStreamException : Exception
    {
        /// <summary>
        /// The rest of the stream is appended to the message text to help diagnose bad input.
        /// </summary>
        public InvalidStreamException(string aMessage, Stream aStream) :
            base(aMessage + StreamHelpers.RestOfStreamToString(aStream))
        {
        }
    }

    #endregion

}
