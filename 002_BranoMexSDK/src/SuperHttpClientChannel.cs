using System;
using System.IO;
using System.Threading;
using BranoMex.SDK;

namespace BranoMex.SDK
{
    /// <summary>
    /// A request waiting for its reply: the waiting caller blocks on WaitHandle, and another thread
    /// fills Response or Error and then signals it.
    /// </summary>
    public class SuperHttpClientWaitingRequest
    {
        private int fId;
        private AutoResetEvent fWaitHandle;
        private MemoryStream fResponse;
        private int fError;

        public SuperHttpClientWaitingRequest(int aId)
        {
            fId = aId;
            // AutoResetEvent starts unsignalled and each Set releases only one waiter.
            fWaitHandle = new AutoResetEvent(false);
        }

        public MemoryStream Response
        {
            get { return fResponse; }
            set { fResponse = value; }
        }

        /// <summary>
        /// Used to pass an error (e.g. 404) from the thread to the sync operation
        /// </summary>
        public int Error
        {
            get { return fError; }
            set { fError = value; }
        }

        public AutoResetEvent WaitHandle
        {
            get { return fWaitHandle; }
        }
    }

    /// <summary>
    /// Lets a handler choose whether a call rejected for an invalid client id is retried after
    /// reconnecting.
    /// </summary>
    public class InvalidClientIdHandlerArgs : EventArgs
    {
        private bool fReconnect;

        /// <summary>
        /// If set, will tell the server to reconnect and process the call.
        /// If not set, the call will fail with an exception
        /// </summary>
        public bool Reconnect
        {
            get { return fReconnect; }
            set { fReconnect = value; }
        }
    }
}
