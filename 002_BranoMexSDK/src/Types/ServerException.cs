/*
 * Base type for server-side errors; it records whether the message came from the server, can carry
 * a server stack trace, and offers overridable attribute accessors.
 */
using System;

namespace BranoMex.SDK.Types
{
    public class ServerException : Exception
    {
        public ServerException() : base()
        {
            fFromServer = false;
        }

        public ServerException(String iMessage) : base(iMessage)
        {
            fFromServer = false;
        }

        private static string str_ExceptionOnServer = "An exception occurred on the server: ";

        /// <summary>
        /// A from-server message is prefixed with the static text: ("Timeout", true) gives "An
        /// exception occurred on the server: Timeout". The text must be static because an instance
        /// field cannot be used in a base constructor call.
        /// </summary>
        public ServerException(String iMessage, bool iFromServer)
            : base(iFromServer ? str_ExceptionOnServer + iMessage : iMessage)
        {
            fFromServer = iFromServer;
        }

        public ServerException(String iMessage, Exception iInnerException)
            : base(iMessage, iInnerException)
        {
            fFromServer = false;
        }

        private bool fFromServer;
        [DontStream]
        public bool FromServer
        {
            get { return fFromServer; }
        }

        private string fServerStackTrace;
        [DontStream]
        public string ServerStackTrace
        {
            get { return fServerStackTrace; }
            set { fServerStackTrace = value; }
        }
        

        /// <summary>
        /// The base type reports no attributes; subclasses can override these three together to
        /// expose name/value pairs.
        /// </summary>
        public virtual string GetAttributeName(int aIndex)
        {
            return null;
        }

        public virtual int GetAttributeCount()
        {
            return 0;
        }

        public virtual string GetAttributeValue(int aIndex)
        {
            return null;
        }
    }
}
