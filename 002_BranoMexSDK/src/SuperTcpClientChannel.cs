/*
 * Runs remote calls over one TCP data connection and also receives server-pushed events on it.
 * Setting Active, or the first dispatch through BeforeDispatch, runs DoStart, which connects
 * fTcpClient and hands the connection to an SCClientWorker. Synchronous calls (IntDispatch) and
 * asynchronous calls (BeginDispatch) turn the request stream into bytes, send them with
 * SendPackage and record a WaitingRequest under the returned id in fWaitingRequests. IncomingData
 * queues packages with a negative id onto the event thread pool for the registered receivers; any
 * other id completes the matching WaitingRequest, and UnknownNoAck completes one with an error
 * code instead of data. fWaitingRequests is guarded by locking the list itself, and the receiver
 * list is guarded by fLock.
 */
namespace BranoMex.SDK
{
    #region using directives

    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.IO;
    using System.Runtime.CompilerServices;
    using System.Threading;
    using BranoMex.InternetPack;

    #endregion

    /// <summary>
    /// This is the base class for all connectionless client channels that
    /// communicate via the SuperTCP protocol (like the IpSuperTcpClientChannel).
    /// </summary>
    public class SuperTcpClientChannel : ClientChannel, IRodlAccess, IActiveEventChannel, IMultiThreadAwareChannel
    {
        const int DEFAULT_LOCK_TIMEOUT = 10000;
        const int DEFAULT_PORT = 8095;
        const string DEFAULT_HOSTNAME = "localhost";
        /// <summary>
        /// Default for RequestTimeout in milliseconds, 60000 ms = 60 s, the longest IntDispatch
        /// waits for a reply.
        /// </summary>
        const int DEFAULT_TIMEOUT = 60000;
        /// <summary>
        /// Default for ConnectTimeout, the milliseconds BeforeDispatch waits on the worker's
        /// ConnectEvent before failing with "Timeout".
        /// </summary>
        const int DEFAULT_CONNECT_TIMEOUT = 10000;

        private int fMaxPackageSize = 1048576;
        /// <summary>
        /// Copied onto every outgoing message in BeforeDispatch and given to the worker in DoStart;
        /// BeginDispatch fills it with a new Guid when it is still empty.
        /// </summary>
        private Guid fClientGuid;
        private EventHandler fOnConnected;
        private EventHandler fOnDisconnected;
        /// <summary>
        /// Created once in the constructor and reused by every DoStart to open a new data
        /// connection.
        /// </summary>
        internal BranoMex.InternetPack.TcpClient fTcpClient;
        private int fPort;
        private string fHostname;
        private int fRequestTimeout;
        private bool fAutoReconnect;
        private int fReconnectTimeout;
        private int fIdleTimeoutMinutes;
        /// <summary>
        /// Used only for server-pushed events; DoStart creates a pool when none is assigned.
        /// </summary>
        private ThreadPool fEventThreadPool;
        private bool fSkipAck;
        private bool fActive;
        /// <summary>
        /// Null until DoStart, and set back to null when its Connect fails; readers copy it to a
        /// local first because another thread can replace it.
        /// </summary>
        internal SCClientWorker fWorker;
        /// <summary>
        /// Requests that were sent but not yet answered, matched to replies by the id SendPackage
        /// returned; every access locks this list.
        /// </summary>
        private ArrayList fWaitingRequests;
        /// <summary>
        /// Dispatch order is registration order, because receivers are appended and walked front to
        /// back; guarded by fLock.
        /// </summary>
        private LinkedList<IEventReceiver> fEventReceiverList;
        private int fConnectTimeout = DEFAULT_CONNECT_TIMEOUT;
        /// <summary>
        /// True only when DoStart created the pool itself, which tells Dispose whether to dispose
        /// it.
        /// </summary>
        private bool fOwnsThreadPool;
        /// <summary>
        /// 60 * 1000 = 60000 ms; DoStart copies it into each new worker, so a change takes effect
        /// on the next activation.
        /// </summary>
        private int fAckWaitTimeout = 60 * 1000; // default: 1 min
        /// <summary>
        /// Guards fEventReceiverList during registration changes and during event dispatch in
        /// PooledEvent.
        /// </summary>
        private object fLock = new object();

        public SuperTcpClientChannel()
            :base()
		{
            // The channel starts inactive; no connection is made until Active is set or a call is
            // dispatched.
            fTcpClient = new TcpClient();
            fPort = DEFAULT_PORT;
            fHostname = DEFAULT_HOSTNAME;
            fAutoReconnect = true;
            fReconnectTimeout = 500;
            fRequestTimeout = DEFAULT_TIMEOUT;
            fWaitingRequests = new ArrayList();
            fEventReceiverList = new LinkedList<IEventReceiver>();
        }

        [DefaultValue(1048576), Category("Server")]
        public int MaxPackageSize
        {
            get
            {
                return fMaxPackageSize;
            }
            set
            {
                fMaxPackageSize = value;
            }
        }

        public Guid ClientGuid
        {
            get
            {
                return fClientGuid;
            }
            set
            {
                fClientGuid = value;
            }
        }

        /// <summary>
        /// Fired when the channel was connected.
        /// </summary>
        public event EventHandler OnConnected
        {
            // Synchronized add and remove lock the channel instance, so concurrent subscriptions
            // don't lose each other's handlers.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                fOnConnected += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                fOnConnected -= value;
            }
        }

        /// <summary>
        /// Fired when the channel was disconnected.
        /// </summary>
        public event EventHandler OnDisconnected
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                fOnDisconnected += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                fOnDisconnected -= value;
            }
        }

        /// <summary>
        /// The underlying TCP client used by the channel.
        /// </summary>
        public BranoMex.InternetPack.TcpClient TcpClient
        {
            get
            {
                return fTcpClient;
            }
        }

        /// <summary>
        /// The TCP port to connect to
        /// </summary>
        public int Port
        {
            get
            {
                return fPort;
            }
            set
            {
                fPort = value;
            }
        }

        /// <summary>
        /// The hostname or IP address of the server
        /// </summary>
        public string Hostname
        {
            get
            {
                return fHostname;
            }
            set
            {
                fHostname = value;
            }
        }

        /// <summary>
        /// The time in milliseconds to wait for the server to respond
        /// </summary>
        public int RequestTimeout
        {
            get
            {
                return fRequestTimeout;
            }
            set
            {
                fRequestTimeout = value;
            }
        }

        /// <summary>
        /// Auto-Reconnect channel if connection is lost.
        /// </summary>
        public bool AutoReconnect
        {
            get
            {
                return fAutoReconnect;
            }
            set
            {
                fAutoReconnect = value;
            }
        }

        /// <summary>
        /// How long to wait before reconnecting the channel.
        /// </summary>
        public int ReconnectTimeout
        {
            get
            {
                return fReconnectTimeout;
            }
            set
            {
                fReconnectTimeout = value;
            }
        }

        /// <summary>
        /// The time in minutes before an idle connection is terminated by the server. Idle connection
        /// timeout is disabled when the value is 0.
        /// </summary>
        public int IdleTimeoutMinutes
        {
            get
            {
                return fIdleTimeoutMinutes;
            }
            set
            {
                fIdleTimeoutMinutes = value;
            }
        }

        /// <summary>
        /// The thread pool used for event dispatching.
        /// </summary>
        public ThreadPool EventThreadPool
        {
            get
            {
                return fEventThreadPool;
            }
            set
            {
                // A pool assigned from outside is never disposed by this channel, and
                // CopyProperties goes through this setter too, so a clone shares the source's pool
                // without owning it.
                fEventThreadPool = value;
                fOwnsThreadPool = false;
            }
        }

        /// <summary>
        /// Skip Acknowledgement. You can use this to disable receiving acknowledgements
        /// from the server, which may speed up the connection.
        /// </summary>
        public bool SkipAck
        {
            get
            {
                return fSkipAck;
            }
            set
            {
                fSkipAck = value;
            }
        }

        /// <summary>
        /// Connection timeout. The time in milliseconds to wait for the connection
        /// to be established before a call fails.
        /// </summary>
        public int ConnectTimeout
        {
            get
            {
                return fConnectTimeout;
            }
            set
            {
                fConnectTimeout = value;
            }
        }

        /// <summary>
        /// Whether the channel is 'active'.
        /// </summary>
        [DefaultValue(false)]
        public bool Active
        {
            get
            {
                return fActive;
            }
            set
            {
                // Only a real change of state acts; setting the current value again does nothing.
                // fActive is cleared before DoStop runs.
                if (this.fActive && !value)
                {
                    this.fActive = false;
                    this.DoStop();
                    return;
                }

				if (!this.fActive && value)
				{
					// fActive is set before DoStart so that a failing connect can reset it to
					// false; the connect exception then propagates out of this setter.
					this.fActive = true;
					this.DoStart();
				}
            }
        }

        /// <summary>
        /// Returns whether the underlying TCP client has a valid connection
        /// </summary>
        public bool Connected
        {
            get
            {
                // Reads the worker once into a local so that a concurrent DoStart or a failed
                // connect can't swap it between the null check and the read.
                SCClientWorker local = fWorker;
                if (local == null)
                {
                    return false;
                }
                else
                {
                    lock (local)
                    {
                        return local.Connected;
                    }
                }
            }
        }

        public int AckWaitTimeout
        {
            get
            {
                return fAckWaitTimeout;
            }
            set
            {
                fAckWaitTimeout = value;
            }
        }

        public override object Clone()
        {
            // The clone gets the settings and event subscribers but no worker, connection or
            // pending requests, so it starts inactive.
            SuperTcpClientChannel result = new SuperTcpClientChannel();
            result.CopyProperties(this);
            return result;
        }

        protected override void CopyProperties(ClientChannel aSource)
        {
            SuperTcpClientChannel s = aSource as SuperTcpClientChannel;
            base.CopyProperties(aSource);
            MaxPackageSize = s.MaxPackageSize;
            ClientGuid = s.ClientGuid;
            // Delegates are immutable, so the clone gets the handlers subscribed at this moment;
            // later subscriptions on either channel don't reach the other.
            fOnConnected = s.fOnConnected;
            fOnDisconnected = s.fOnDisconnected;
            Port = s.Port;
            Hostname = s.Hostname;
            RequestTimeout = s.RequestTimeout;
            AutoReconnect = s.AutoReconnect;
            ReconnectTimeout = s.ReconnectTimeout;
            IdleTimeoutMinutes = s.IdleTimeoutMinutes;
            EventThreadPool = s.EventThreadPool;
            SkipAck = s.SkipAck;
            ConnectTimeout = s.ConnectTimeout;
            AckWaitTimeout = s.AckWaitTimeout;
        }

        public void RegisterEventReceiver(IEventReceiver aReceiver)
        {
            lock (fLock)
            {
                // Registering the same receiver twice is a no-op, so it never receives an event
                // twice.
                if (!fEventReceiverList.Contains(aReceiver))
                {
                    fEventReceiverList.AddLast(aReceiver);
                }
            }
        }

        public void UnregisterEventReceiver(IEventReceiver aReceiver)
        {
            lock (fLock)
            {
                // Unregistering a receiver that was never added does nothing.
                if (fEventReceiverList.Contains(aReceiver))
                {
                    fEventReceiverList.Remove(aReceiver);
                }
            }
        }

        protected override void BeforeDispatch(IMessage aMessage)
        {
            base.BeforeDispatch(aMessage);

            // The first dispatch activates the channel; if DoStart throws, the connect error
            // reaches the caller here.
            if (!fActive)
            {
                Active = true;
            }
            SCClientWorker local = fWorker;
            if (local == null)
            {
                throw new SuperChannelException("Could not connect");
            }
            // Blocks up to fConnectTimeout ms; with the default 10000 a connection not signalled
            // within 10 s fails the call with "Timeout".
            if (!local.ConnectEvent.WaitOne(fConnectTimeout, false))
            {
                throw new SuperChannelException("Timeout");
            }

            // Stamped after the connect wait, so the message carries the Guid current at send
            // time.
            aMessage.ClientID = fClientGuid;
        }

        internal void TriggerConnected()
        {
            // Raises OnConnected with this channel as sender; with no subscriber nothing happens.
            if (fOnConnected != null)
            {
                fOnConnected(this, EventArgs.Empty);
            }
        }

        internal void TriggerDisconnected()
        {
            // Raises OnDisconnected with this channel as sender; with no subscriber nothing
            // happens.
            if (fOnDisconnected != null)
            {
                fOnDisconnected(this, EventArgs.Empty);
            }
        }

        protected virtual void DoStart()
        {
            if (this.fEventThreadPool == null)
            {
                fOwnsThreadPool = true;
                this.fEventThreadPool = new ThreadPool();
            }
            // Each activation gets a fresh worker carrying the current SkipAck, AckWaitTimeout and
            // ClientGuid values.
            this.fWorker = new SCClientWorker(this);
            this.fWorker.SkipAck = this.fSkipAck;
            this.fWorker.AckWaitTimeout = this.fAckWaitTimeout;
            this.fWorker.Connected = true;
            this.fWorker.ClientGuid = this.fClientGuid;
            try
            {
                // Connect uses the Hostname and Port values current at activation, so changing
                // them later needs a stop and start.
                this.fWorker.DataConnection = this.fTcpClient.Connect(this.fHostname, this.fPort);
            }
            catch (Exception) // any error; can happen if the server is not available.
            {
                // Undoes the activation so that Active reads false and Connected returns false,
                // then rethrows to the caller.
                this.fActive = false;
                this.fWorker = null;
                throw;
            }

            // Setup runs only after DataConnection is assigned, and never when Connect failed.
            this.fWorker.Setup();
        }

        protected virtual void DoStop()
        {
            // DoStop leaves fWorker set; the next DoStart replaces it.
            SCClientWorker local = this.fWorker;
            if (local != null)
            {
                try
                {
                    // Disposed-object and socket errors from an already closed connection are
                    // swallowed, so Done still runs.
                    local.DataConnection.Disconnect();
                }
                catch (ObjectDisposedException)
                {
                }
                catch (System.Net.Sockets.SocketException)
                {
                    // the connection was closed by the client.
                }
                local.Done();
            }
        }

        public override IClientAsyncResult BeginDispatch(IMessage iMessage, AsyncCallback iCallback, object iObject)
        {
            this.BeforeDispatch(iMessage);

            // create clientID for this client if not already set. otherwise, we'll have
            // a lot of sessions that we can't use.
            if (iMessage.ClientID == Guid.Empty)
            {
                // Stored in fClientGuid so that later calls reuse it; BeforeDispatch copies
                // fClientGuid onto the message, so this branch runs only while fClientGuid is
                // still empty.
                fClientGuid = Guid.NewGuid();
                iMessage.ClientID = fClientGuid;
            }

            Stream requestStream = iMessage.GetStream();
            // The handler may replace the stream, so the bytes are taken from whatever stream it
            // leaves, with Position reset to 0 because writing left it at the end.
            this.TriggerBeforeSendStream(ref requestStream);
            byte[] data = new byte[requestStream.Length];
            requestStream.Position = 0;
            requestStream.Read(data, 0, data.Length);

            // The same byte array is kept as fRetryStream so that a retry in Trigger can resend
            // exactly what was sent.
            AsyncDispatcher result = new AsyncDispatcher(this, iMessage, iCallback, iObject, data);

            SCClientWorker local = this.fWorker;
            if (local == null)
            {
                throw new SuperChannelException("No connection available");
            }

            lock (fWaitingRequests)
            {
                // Sending inside the lock means IncomingData, which takes the same lock, can't
                // look for the reply before the request is in the list.
                int id = local.SendPackage(0, data);
                // No AutoResetEvent is needed here; completion comes through HaveData into
                // AsyncDispatcher.Trigger, and setting fRequest keeps IsCompleted false until
                // then.
                WaitingRequest request = new WaitingRequest(id, false);
                request.HaveData += result.Trigger;
                result.fRequest = request;
                this.fWaitingRequests.Add(request);
            }

            return result;
        }

        protected override void IntDispatch(Stream aRequestStream, IMessage aResponseMessage)
        {
            this.TriggerBeforeSendStream(ref aRequestStream);
            byte[] data = new byte[aRequestStream.Length];
            aRequestStream.Position = 0;
            aRequestStream.Read(data, 0, data.Length);

            WaitingRequest request;
            SuperTcpChannelWorker w = fWorker;
            if (w == null)
            {
                throw new SuperChannelException("No connection available");
            }

            lock (this.fWaitingRequests)
            {
                // Sent and registered under one lock, for the same reason as in BeginDispatch.
                int id = w.SendPackage(0, data);

                request = new WaitingRequest(id);
                this.fWaitingRequests.Add(request);
            }

            try
            {
                // The wait result is ignored; the outcome is read from ResultData and ResultError
                // after the wait.
                request.Event.WaitOne(this.fRequestTimeout, false);
            }
            finally
            {
                lock (this.fWaitingRequests)
                {
                    // Removed in every case, so a reply arriving after the timeout finds no entry
                    // and IncomingData throws "Unknown target".
                    this.fWaitingRequests.Remove(request);
                }
            }
            if (request.ResultData == null)
            {
                // ResultError stays -1 unless UnknownNoAck set it. With no reply within
                // RequestTimeout it is still -1 and the default branch reports a timeout; error 0
                // means the message was too large and 3 means the server queue was full.
                switch (request.ResultError)
                {
                    case 0: throw new Exception("Message from server too large");
                    case 3: throw new Exception("Queue full on server side");
                    default: throw new Exception("Timeout waiting for a response");
                }
            }
            request.Event.Close();

            // Create response stream.
            Stream resultStream = new MemoryStream(request.ResultData);
            // The handler may replace the stream, so Position is reset before the response message
            // reads it.
            TriggerAfterReceiveStream(ref resultStream);
            resultStream.Position = 0;
            aResponseMessage.InitializeRead(this);
            aResponseMessage.ReadFromStream(resultStream);
        }

        protected internal virtual void IncomingData(SCPackage aPackage)
        {
            // incoming event
            if (aPackage.Id < 0)
            {
                if (fEventThreadPool == null)
                {
                    throw new Exception("No thread pool assigned");
                }
                lock (fEventThreadPool)
                {
                    // Each event gets its own PooledEvent, so the receivers run on a pool thread
                    // and never on the thread that delivered the package.
                    this.fEventThreadPool.QueueItem(new ThreadPoolCallback(new PooledEvent(aPackage, this).Callback));
                }
                return;
            }

            // incoming response
            lock (this.fWaitingRequests)
            {
                WaitingRequest request = null;
                // Searches from the newest entry; the first match by id wins.
                for (int i = this.fWaitingRequests.Count - 1; i >= 0; i--)
                    if (((WaitingRequest)this.fWaitingRequests[i]).Id == aPackage.Id)
                    {
                        request = ((WaitingRequest)this.fWaitingRequests[i]);
                        break;
                    }
                if (request == null)
                {
                    throw new Exception("Unknown target");
                }
                request.ResultData = aPackage.Data;
                // Trigger runs while this lock is held, so an async completion, including a retry
                // send and the user callback, runs on this thread under the lock.
                request.Trigger();
            }
        }

        /// <summary>
        /// The IClientAsyncResult returned by BeginDispatch. It counts as completed once fRequest
        /// is null, and it stores any failure to rethrow when Message is read.
        /// </summary>
        private class AsyncDispatcher : IClientAsyncResult, IDisposable
        {
            private SuperTcpClientChannel fOwner;
            internal WaitingRequest fRequest;
            private IMessage fMessage;
            private AsyncCallback fCallback;
            private ManualResetEvent fWaitHandle;
            private Exception fException;
            private object fObject;
            private byte[] fRetryStream;

            public AsyncDispatcher(SuperTcpClientChannel aOwner, IMessage aMessage, AsyncCallback aCallback, object aData, byte[] aRetryStream)
            {
                fOwner = aOwner;
                fMessage = aMessage;
                fCallback = aCallback;
                fObject = aData;
                fRetryStream = aRetryStream;
            }

            public IMessage Message
            {
                get
                {
                    if (!IsCompleted)
                    {
                        // Blocks the caller until Trigger signals completion; the handle is
                        // created lazily on first use.
                        this.AsyncWaitHandle.WaitOne();
                    }
                    lock (this)
                    {

                        // we'll have to free the WaitHandle if ours was used.
                        if (AsyncWaitHandle != null)
                        {
                            // The handle is closed after use; a later read of AsyncWaitHandle
                            // creates a fresh handle, already set because IsCompleted is true.
                            this.AsyncWaitHandle.Close();
                            fWaitHandle = null;
                        }
                    }

                    // if we're here, either the request was completed or it failed.
                    // raise any exception we might have caught in the context of the caller.
                    if (this.fException != null)
                    {
                        // A failure caught on the reply thread is rethrown here on the caller's
                        // thread.
                        throw this.fException;
                    }

                    return this.fMessage;
                }
            }

            /// <summary>
            /// Runs on the thread that delivered the reply. A handled SessionNotFoundException, or
            /// an exception that OnException asks to retry, resends the saved bytes and waits again
            /// instead of finishing. After a resend it returns; the reply completes the call later
            /// through this same handler.
            /// </summary>
            internal void Trigger(object sender, EventArgs args)
            {
                // receive the data, convert it to fMessage
                bool retry = false;
                do
                {
                    try
                    {
                        // remove ourselves from the wait queue
                        lock (fOwner.fWaitingRequests)
                        {
                            // Removed first, so a retry can re-add it under a new id without a
                            // stale entry matching a late reply.
                            fOwner.fWaitingRequests.Remove(this.fRequest);
                        }

                        if (this.fRequest.ResultData == null)
                        {
                            // The error codes map to the same messages as in IntDispatch, so async
                            // callers see the same exceptions.
                            switch (this.fRequest.ResultError)
                            {
                                case 0: throw new Exception("Message from server too large");
                                case 3: throw new Exception("Queue full on server side");
                                default: throw new Exception("Timeout waiting for a response");
                            }
                        }

                        // Create Response
                        Stream resultStream = new MemoryStream(this.fRequest.ResultData);
                        fOwner.TriggerAfterReceiveStream(ref resultStream);
                        resultStream.Position = 0;
                        fMessage.InitializeRead(fOwner);
                        fMessage.ReadFromStream(resultStream);
                    }
                    catch (BranoMex.SDK.Exceptions.SessionNotFoundException e)
                    {
						Boolean handled;
						// A handler that reports the session issue as handled causes the request
						// to be sent again.
						fOwner.TriggerOnLoginNeeded(e, out handled);
                        if (handled)
                        {
                            retry = true;
                        }
                        else
                        {
                            this.fException = e; // store the exception for later dispatch
                        }
                    }
                    catch (Exception e)
                    {
                        // Cleared first so that the handler alone decides whether this exception
                        // leads to a resend.
                        retry = false;
                        fOwner.TriggerOnException(e, out retry);
                        if (!retry)
                        {
                            this.fException = e; // store the exception for later dispatch
                        }
                    }

                    // After a resend the method returns early, so the loop body runs once for each
                    // reply and fRequest stays set, which keeps IsCompleted false.
                    if (retry)
                    {
                        lock (fOwner.fWaitingRequests)
                        {
                            SCClientWorker w = fOwner.fWorker;
                            if (w == null)
                            {
                                throw new SuperChannelException("No connection");
                            }
                            // Resends the saved bytes and stores the new id, clearing the old
                            // result so that the next reply is read fresh.
                            int id = w.SendPackage(0, fRetryStream);
                            fRequest.ResultError = 0;
                            fRequest.ResultData = null;
                            fRequest.Id = id;
                            fOwner.fWaitingRequests.Add(fRequest);
                        }
                        return;
                    }
                }
                while (retry);
                // Clearing fRequest marks completion before the handle is signalled;
                // AsyncWaitHandle locks the same object, so a handle created at the same moment
                // sees IsCompleted and sets itself.
                this.fRequest = null;
                lock (this)
                {
                    if (fWaitHandle != null)
                    {
                        fWaitHandle.Set();
                    }
                }
                if (this.fCallback != null)
                {
                    // The callback runs on the thread that delivered the reply, and only after the
                    // wait handle is set.
                    this.fCallback(this);
                }
            }

            public object AsyncState
            {
                get
                {
                    return this.fObject;
                }
            }

            public WaitHandle AsyncWaitHandle
            {
                get
                {
                    // Checked without the lock first for speed, then checked again under the lock
                    // so that only one handle is ever created.
                    if (fWaitHandle != null)
                    {
                        return fWaitHandle;
                    }
                    lock (this)
                    {
                        // check again, just in case the waithandle we've created in between.
                        if (fWaitHandle != null)
                        {
                            return fWaitHandle;
                        }

                        // lazily create the WaitHandle
                        this.fWaitHandle = new ManualResetEvent(false);
                        if (IsCompleted)
                        {
                            fWaitHandle.Set();
                        }

                        return fWaitHandle;
                    }
                }
            }

            public bool CompletedSynchronously
            {
                get
                {
                    // Always false, because completion happens on the reply thread and never
                    // within BeginDispatch.
                    return false;
                }
            }

            public bool IsCompleted
            {
                get
                {
                    return fRequest == null;
                }
            }

            public void Dispose()
            {
                throw new Exception("The method or operation is not implemented.");
            }
        }

        /// <summary>
        /// Fans one server-pushed event out to every registered receiver on a pool thread.
        /// </summary>
        protected class PooledEvent
        {
            private SuperTcpClientChannel fOwner;
            private SCPackage fPackage;

            public PooledEvent(SCPackage aPackage, SuperTcpClientChannel aOwner)
            {
                fOwner = aOwner;
                fPackage = aPackage;
            }

            public void Callback(ThreadPool aCaller)
            {
                // Holding fLock keeps the receiver list from changing during the foreach, which
                // would otherwise throw.
                lock (fOwner.fLock)
                {
                    foreach (IEventReceiver r in fOwner.fEventReceiverList)
                    {
                        // Each receiver gets its own MemoryStream over the same data, so one
                        // receiver's reads don't move another receiver's position.
                        r.Dispatch(new MemoryStream(fPackage.Data));
                    }
                }
            }
        }

        /// <summary>
        /// One outstanding request. The single-argument constructor creates an AutoResetEvent for
        /// the blocking IntDispatch path; passing false leaves it null for the HaveData path used
        /// by BeginDispatch.
        /// </summary>
        protected class WaitingRequest
        {
            private int fId;
            private byte[] fResultData;
            /// <summary>
            /// -1 means no error code has been reported.
            /// </summary>
            private int fResultError = -1;
            private System.Threading.AutoResetEvent fEvent;
            private EventHandler fHaveData;

            public WaitingRequest(int id)
            {
                fId = id;
                fEvent = new AutoResetEvent(false);
            }
            public WaitingRequest(int id, bool aCreateEvent)
            {
                fId = id;
                if (aCreateEvent)
                {
                    fEvent = new AutoResetEvent(false);
                }
            }

            public System.Threading.AutoResetEvent Event
            {
                get
                {
                    return fEvent;
                }
            }

            /// <summary>
            /// Sets the event first for a blocked IntDispatch, then runs HaveData handlers
            /// synchronously on the calling thread.
            /// </summary>
            public void Trigger()
            {
                if (fEvent != null)
                {
                    fEvent.Set();
                }
                if (fHaveData != null)
                {
                    fHaveData(this, EventArgs.Empty);
                }
            }

            public int ResultError
            {
                get
                {
                    return fResultError;
                }
                set
                {
                    fResultError = value;
                }
            }
            public int Id
            {
                get
                {
                    return fId;
                }
                set
                {
                    fId = value;
                }
            }
            public byte[] ResultData
            {
                get
                {
                    return fResultData;
                }
                set
                {
                    fResultData = value;
                }
            }

            public event EventHandler HaveData
            {
                [MethodImpl(MethodImplOptions.Synchronized)]
                add
                {
                    fHaveData += value;
                }
                [MethodImpl(MethodImplOptions.Synchronized)]
                remove
                {
                    fHaveData -= value;
                }
            }
        }

        /// <summary>
        /// Overridden with an empty body, so no busy check runs; concurrent requests are told apart
        /// by their package ids in fWaitingRequests.
        /// </summary>
        protected override void CheckChannelBusy()
        {

        }

        protected override void Dispose(Boolean disposing)
        {
            if (disposing)
            {
                // We might be active. If so, deactivate before proceeding
                if (fActive)
                {
                    // Going through the Active setter runs DoStop, so the connection is closed
                    // before the base class disposes.
                    Active = false;
                }

                // Any threadpool of our own should be disposed.
                if (fOwnsThreadPool)
                {
                    // An assigned pool is left alone; only a pool created in DoStart is disposed.
                    fEventThreadPool.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Completes a pending request with an error code instead of data; an unknown id is
        /// ignored, while IncomingData throws on one. For example, error 3 makes IntDispatch or
        /// AsyncDispatcher.Trigger throw "Queue full on server side".
        /// </summary>
        internal void UnknownNoAck(int aId, byte aError)
        {
            lock (fWaitingRequests)
            {
                WaitingRequest request = null;
                for (int i = fWaitingRequests.Count - 1; i >= 0; i--)
                    if (((WaitingRequest)fWaitingRequests[i]).Id == aId)
                    {
                        request = ((WaitingRequest)fWaitingRequests[i]);
                        break;
                    }
                if (request != null)
                {
                    request.ResultError = aError;
                    request.Trigger();
                }
            }
        }
    }

    /// <summary>
    /// This channel uses the SuperTCP protocol, a TCP subprotocol. In essence,
    /// this channel sends calls and returns messages like any other "connectionless" channel.
    /// </summary>
	[ClientChannel]
	public class IpSuperTcpClientChannel : SuperTcpClientChannel
	{
		/// <summary>
		/// Adds no members; every behaviour and default comes from SuperTcpClientChannel.
		/// </summary>
		public IpSuperTcpClientChannel() : base() {}

	}
}
