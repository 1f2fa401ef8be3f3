/*
 * Carries request/response traffic and server events over plain HTTP POSTs, with a background
 * thread that keeps a long poll open to receive results. Activation starts that thread. It sends a
 * hello with the connection and session ids, learns the server's package limit and session id,
 * then repeatedly posts wait requests and routes each returned package by its id. Callers go
 * through IntDispatch, which posts a numbered package and blocks on a per-id entry until the
 * polling thread fills it, so fWaitingRequests is where the two threads meet. Negative ids are
 * server events, fanned out on a thread pool to registered receivers. IpSuperHttpClientChannel
 * supplies the transport, with one HTTP client for dispatches and another for the long poll.
 */
using System;
using System.Collections.Generic;
using BranoMex.SDK;
using System.IO;
using System.Threading;
using BranoMex.InternetPack;
using BranoMex.InternetPack.Http;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Net.Sockets;

namespace BranoMex.SDK
{
    /// <summary>
    /// Subclasses provide DispatchHttpRequest and CancelRequest; this base handles ids, framing,
    /// reconnection and the polling thread.
    /// </summary>
    public abstract class SuperHttpClientChannel : ClientChannel
    {
        /// <summary>
        /// Default for ConnectTimeout, which is passed to WaitOne as milliseconds, and for
        /// HttpTimeout.
        /// </summary>
        private const int DEFAULT_LOCK_TIMEOUT = 10000;
        /// <summary>
        /// Message-type codes are written at offset 16 of every request; ShError and ShPackage are
        /// also matched against the first byte of responses.
        /// </summary>
        private const byte ShHello = 0;
        private const byte ShGoodbye = 1;
        private const byte ShPackage = 2;
        private const byte ShError = 3;
        /// <summary>
        /// Error codes read from offset 5 of an ShError response; the invalid-client-id code leads
        /// to reconnection in both IntDispatch and the polling loop.
        /// </summary>
        private const byte ShError_InvalidClientId = 0;
        private const byte ShError_QueueFull = 1;
        private const byte ShError_UnknownOption = 2;
        private const byte ShOptions = 4;
        private const byte ShAsyncWait = 5;
        /// <summary>
        /// Reset by Activate and set when the hello succeeds or when the polling thread gives up,
        /// so a waiter must also check fConnected once it wakes.
        /// </summary>
        private ManualResetEvent fConnectWait = new ManualResetEvent(false);
        /// <summary>
        /// Pending requests keyed by package id: IntDispatch adds and removes entries and the
        /// polling thread fills them. The dictionary itself is the lock object.
        /// </summary>
        private Dictionary<int, SuperHttpClientWaitingRequest> fWaitingRequests = new Dictionary<int, SuperHttpClientWaitingRequest>();
        /// <summary>
        /// Generated on the first connect and kept across reconnects, so every request carries the
        /// same prefix unless the property is reassigned.
        /// </summary>
        private Guid fConnectionId;
        /// <summary>
        /// Last package id issued; it is only changed under the fWaitingRequests lock.
        /// </summary>
        private int fPackageCounter;
        /// <summary>
        /// True only when Activate created the pool, which Dispose then disposes.
        /// </summary>
        private bool fOwnsThreadPool;

        #region Contruction 

        protected SuperHttpClientChannel()
        {
            fActive = false;
        }

        #endregion

        #region Settings

        private int fConnectTimeout = DEFAULT_LOCK_TIMEOUT;
        /// <summary>
        /// Milliseconds IntDispatch waits for the polling thread to deliver a response.
        /// </summary>
        private int fRequestTimeout = 60000;
        private int fHttpTimeout = DEFAULT_LOCK_TIMEOUT;

        /// <summary>
        /// Announced to the server in the hello; 1048576 is 2^20 bytes.
        /// </summary>
        private int fMaxPackageSize = 1048576;
        /// <summary>
        /// Serializes the non-polling HTTP calls (hello, packages, goodbye), which share one
        /// transport; the long-poll wait runs outside this lock.
        /// </summary>
        private object fDispatchLock = new object();

        /// <summary>
        /// ThreadPool to use for events. 
        /// </summary>
        /// <remarks>
        /// When you set this property directly, the custom thread pool will always be used, 
        /// and will not be disposed by the channel.
        /// if you dont set this (or set it to <A>null</A>), then the channel will create and own a 
        /// ThreadPool on its own.
        /// </remarks>
        public ThreadPool EventThreadPool {
            get { return fEventThreadPool; }
            // Any assignment, including null, clears ownership; with null, Activate later creates
            // and owns a new pool.
            set {
                fEventThreadPool = value;
                fOwnsThreadPool = false;
            }
        }

        public event InvalidClientIdHandler OnInvalidClientId;

        #region Events

        /// <summary>
        /// Guarded by fLock, which event delivery also holds for its whole fan-out.
        /// </summary>
        private LinkedList<IEventReceiver> fEventReceiverList = new LinkedList<IEventReceiver>();

        private object fLock = new object();
        #endregion

        #endregion

        #region Connection Stuff

        private ThreadPool fEventThreadPool;

        [Browsable(false)]
        public Guid ConnectionId {
            get { return fConnectionId; }
            set { fConnectionId = value; }
        }

        [Browsable(false)]
        private Guid fSessionId;
        private bool fConnected;
        /// <summary>
        /// Normally changed through Active, but the polling thread clears the field directly when
        /// it stops, without running Deactivate.
        /// </summary>
        private bool fActive;
        /// <summary>
        /// Learned from the hello response and 0 until the first connect, so IntDispatch depends on
        /// BeforeDispatch having connected first.
        /// </summary>
        private int fRemoteMaxPackageSize;
        /// <summary>
        /// Checked by the polling loop between waits; Deactivate sets it and then aborts the
        /// pending wait.
        /// </summary>
        private bool fStop;
        private Thread fWaitingThread;

        public Guid SessionId
        {
            get { return fSessionId; }
            set { fSessionId = value; }
        }

        [Browsable(false)]
        public bool Connected {
            get { return fConnected; }
        }

        public int ConnectTimeout {
            get { return fConnectTimeout; }
            set { fConnectTimeout = value; }
        }

        public int RequestTimeout {
            get { return fRequestTimeout; }
            set { fRequestTimeout = value; }
        }

        public int HttpTimeout {
            get { return fHttpTimeout; }
            set { fHttpTimeout = value; }
        }

        public bool Active {
            get { return fActive; }
            set {
                // Only an actual change of value activates or deactivates, so repeating the same
                // assignment does nothing.
                if (fActive != value) {
                    fActive = value;
                    if (fActive) {
                        Activate();
                    } else {
                        Deactivate();
                    }
                }
            }
        }

        [DefaultValue(1048576)]
        public int MaxPackageSize {
            get { return fMaxPackageSize; }
            set { fMaxPackageSize = value; }
        }
        #endregion

        #region Virtuals

        protected override void CheckChannelBusy()
        {
            // do nothing should allow for async calls
        }
        /// <summary>
        /// Starts the channel if needed and blocks up to ConnectTimeout, but does not report
        /// whether the connection succeeded; check Connected afterwards.
        /// </summary>
        public void WaitConnected()
        {
            Active = true;
            fConnectWait.WaitOne(fConnectTimeout, false);
        }

        protected override void CopyProperties(ClientChannel aSource)
        {
            SuperHttpClientChannel lSource = aSource as SuperHttpClientChannel;

            base.CopyProperties(aSource);

            this.MaxPackageSize = lSource.MaxPackageSize;

            this.SessionId = lSource.SessionId;
            this.RequestTimeout = lSource.RequestTimeout;
            this.SessionId = lSource.SessionId;

            // Going through the property makes the copy share the source's pool without owning it;
            // if the source has none, the copy creates its own on activation.
            this.EventThreadPool = lSource.EventThreadPool;
            
            this.ConnectTimeout = lSource.ConnectTimeout;
        }


        protected override void BeforeDispatch(IMessage aMessage)
        {
            if (!fConnected) {
                Active = true;

                // if we activate, it is possible that we dont receive a 
                // connect event immediatly, but will after some milliseconds
                //  therefore we have to wait...
                if (!fConnectWait.WaitOne(fConnectTimeout, false) || (!fConnected)) {
                    throw new SuperChannelException("Timeout connecting");
                }
            }
            // Every outgoing message is stamped with the server-assigned session id, which is why
            // the connection must exist first.
            aMessage.ClientID = fSessionId;
            base.BeforeDispatch(aMessage);
        }


        protected override void IntDispatch(Stream aRequestStream, IMessage aResponseMessage)
        {
            byte[] lRequest;
            byte[] lResponse;

            // The limit comes from the server's hello and is checked before any id is taken.
            if (aRequestStream.Length > fRemoteMaxPackageSize)
                throw new SuperChannelTooLargeException("Package must be < " + fRemoteMaxPackageSize.ToString() + " bytes");
            // Frame: 16-byte connection id, type byte at 16, little-endian package id at 17..20,
            // payload from 21; a 100-byte message gives a 121-byte buffer.
            lRequest = new byte[21 + (int)aRequestStream.Length];

            aRequestStream.Position = 0;

            byte[] CID = fConnectionId.ToByteArray();
            for (int i=0; i<16; i++)
                lRequest[i] = CID[i];

            lRequest[16] = ShPackage;

            aRequestStream.Position = 0;
            aRequestStream.Read(lRequest, 21, (int)aRequestStream.Length);

            int id;
            SuperHttpClientWaitingRequest w;
            // The entry is registered before sending so the polling thread can find it even if the
            // response arrives before the send returns.
            lock (fWaitingRequests) {
                fPackageCounter++;
                // Ids stay positive because negative ids mark server events; in an unchecked
                // context, incrementing past int.MaxValue yields int.MinValue and the counter
                // restarts at 1.
                if (fPackageCounter < 1)
                    fPackageCounter = 1;
                id = fPackageCounter;
                w = new SuperHttpClientWaitingRequest(id);
                fWaitingRequests.Add(id, w);
            }
            // Little-endian: id 0x01020304 is written as 04 03 02 01, matching the decoding in
            // ThreadMain.
            lRequest[17] = (byte)id;
            lRequest[18] = (byte)(id >> 8);
            lRequest[19] = (byte)(id >> 16);
            lRequest[20] = (byte)(id >> 24);

            try {
                bool lRetry;
                do {
                    lRetry = false;
                    bool lConnError = false;
                    try {
                        // The result arrives later through the polling thread; this direct reply
                        // is only inspected for an ShError code at offset 5.
                        lock (fDispatchLock) {

                            DispatchHttpRequest(false, lRequest, out lResponse);

                            // on error
                            if ((lResponse != null) && (lResponse.Length >= 6) && (lResponse[0] == ShError)) {
                                switch (lResponse[5]) {
                                    case SuperHttpClientChannel.ShError_InvalidClientId:
                                        throw new SuperChannelException("Invalid client id");
                                    case ShError_QueueFull:
                                        throw new SuperChannelException("Super queue full");
                                    default:
                                        throw new SuperChannelException("Unknown error");
                                }
                            }
                        }
                    } catch (SuperChannelException e) {                      
                        // Only the invalid-client-id message counts as a lost connection; other
                        // SuperChannelException messages are caught here without a retry, and the
                        // call goes on to wait on its entry.
                        if (e.Message.Equals("Invalid client id")) {
                            lConnError = true;
                        } 
                    } // SuperChannelException 
                    catch (ConnectionClosedException) {
                        lConnError = true;
                    }
                    catch (SocketException) {
                        lConnError = true;
                    }
                    // Toggling Active stops and restarts the polling thread, which sends a new
                    // hello; the same request bytes, with the same id and connection id, are then
                    // sent again.
                    if (lConnError) {
                        // Mark session and connection as invalid and reconnect
                        Active = false;
                        Active = true;
                        if (!fConnectWait.WaitOne(ConnectTimeout, false) || (!fConnected)) {
                            throw new SuperChannelException("Timeout connecting");
                        }
                        lRetry = true;
                    }
                } while (lRetry);

                // Signalled by ProcessResponse with a stream, or by an ShError package with an
                // error code; a null Response means the error path.
                if (!w.WaitHandle.WaitOne(fRequestTimeout, false))
                    throw new SuperChannelException("Timeout");
                if (w.Response != null) {
                    w.Response.Position = 0;
                    aResponseMessage.ReadFromStream(w.Response);
                }
                else {
                    switch (w.Error)
                    {
                        case SuperHttpClientChannel.ShError_InvalidClientId:
                            throw new SuperChannelException("Invalid client id");
                        case ShError_QueueFull:
                            throw new SuperChannelException("Super queue full");
                        default:
                            throw new SuperChannelException("Unknown error");
                    }
                }
            }
            finally {
                // The id is unregistered whether the call succeeded or not, so a late response for
                // it is dropped by the polling thread.
                lock (fWaitingRequests) {
                    fWaitingRequests.Remove(id);
                }
                w.WaitHandle.Close();
            }
        }


        protected override void Dispose(bool disposing)
        {
            // Deactivating first stops the polling thread, the only caller of ProcessEvent, before
            // an owned pool is disposed.
            if (disposing) {
                if (fActive) {
                    this.Active = false;
                }

                if (fOwnsThreadPool && (fEventThreadPool != null)) {
                    fEventThreadPool.Dispose();
                }
            }

            base.Dispose(disposing);
        }


        #endregion

        #region Implementation
        /// <summary>
        /// aWaitingThread selects the long-poll transport (true) or the dispatch transport (false);
        /// callers read the returned array's length, so it must not be null.
        /// </summary>
        protected abstract void DispatchHttpRequest(bool aWaitingThread, byte[] aRequest, out byte[] aResponse);
        /// <summary>
        /// Called with true to break a blocked long poll so the polling thread can notice fStop.
        /// </summary>
        protected abstract void CancelRequest(bool aWaitingThread);

        protected virtual void Activate()
        {
            // A pool is created only when none was assigned; fConnectWait is reset before the
            // thread starts, so waiters block until this connection attempt ends.
            if (fEventThreadPool == null) {
                fOwnsThreadPool = true;
                fEventThreadPool = new ThreadPool();
            }
            fStop = false;
            fConnectWait.Reset();
            fWaitingThread = new Thread(ThreadMain);
            fWaitingThread.Start();
        }

        protected virtual void Deactivate()
        {
            // fStop must be set before cancelling, otherwise the polling loop would simply post
            // the aborted wait again.
            fStop = true;


            CancelRequest(true);


            Thread lThread = fWaitingThread;
            if (lThread != null) {
                // Keeps aborting every 10 ms until the thread exits, since one abort may come
                // before the thread has started a wait.
                while (!lThread.Join(10)) {
                    CancelRequest(true);
                }
            }
            fWaitingThread = null;
            fConnected = false;
        }

        private void ThreadMain()
        {
            // Runs once per activation; the outer loop repeats only when an OnInvalidClientId
            // handler asks to reconnect.
            bool lRetry = true;

            while (lRetry) {
                lRetry = false;
                try {
                    byte[] lRequest;
                    byte[] lResponse;

                    // Reused if already set, so reconnects present the same connection id.
                    if (fConnectionId == Guid.Empty) {
                        fConnectionId = Guid.NewGuid();
                    }
                    // send connect message


                    //   0..15     = fConnectionId; empty
                    //     16      = Message type: ShHello
                    //     17      = "R"
                    //     18      = "O"
                    //     19      = "S"
                    //     20      = "H"
                    //     21      = "1"
                    //     22      = "0"
                    //     23      = "0"
                    //     24      = "0"
                    //     25-28   = MaxPackageSize  = fMaxPackageSize
                    //     29-44   = fSessionId;  Empty

                    lRequest = new byte[45];
                    byte[] CID = this.ConnectionId.ToByteArray();

                    for (int i=0; i<16;i++) 
                        lRequest[i] = CID[i];
                    lRequest[16] = ShHello;

                    lRequest[17] = (byte)'R';
                    lRequest[18] = (byte)'O';
                    lRequest[19] = (byte)'S';
                    lRequest[20] = (byte)'H';
                    lRequest[21] = (byte)'1';
                    lRequest[22] = (byte)'0';
                    lRequest[23] = (byte)'0';
                    lRequest[24] = (byte)'0';
                    // Little-endian: the default 1048576 (0x00100000) becomes 00 00 10 00.
                    lRequest[25] = (byte)fMaxPackageSize;
                    lRequest[26] = (byte)(fMaxPackageSize >> 8);
                    lRequest[27] = (byte)(fMaxPackageSize >> 16);
                    lRequest[28] = (byte)(fMaxPackageSize >> 24);

                    // Empty on the first connect; after that the session id assigned earlier is
                    // offered again.
                    CID = this.fSessionId.ToByteArray();
                    for (int i = 0; i < 16; i++)
                        lRequest[29 + i] = CID[i];

                    lock (fDispatchLock) {
                        DispatchHttpRequest(false, lRequest, out lResponse);
                    }

                    // The reply must be exactly 28 bytes and start with the same four signature
                    // bytes as the request; bytes 4..7 are not read.
                    if ((lResponse.Length != 28) || (lResponse[0] != (byte)'R') || (lResponse[1] != (byte)'O') || (lResponse[2] != (byte)'S') || (lResponse[3] != (byte)'H'))
                        throw new SuperChannelException("Invalid response from server for connection initiation command");

                    // Little-endian: bytes 00 00 10 00 at offsets 8..11 give 1048576.
                    fRemoteMaxPackageSize = lResponse[8] + ((int)lResponse[9] << 8) + ((int)lResponse[10] << 16) + ((int)lResponse[11] << 24);

                    // get session ID
                    for (int i = 0; i < 16; i++) {
                        CID[i] = lResponse[12 + i];
                    }
                    
                    // fConnected is set before signalling so waiters in BeforeDispatch see the
                    // connection as soon as they wake.
                    fSessionId = new Guid(CID);
                    fConnected = true;
                    fConnectWait.Set();

                    // loop received events/responses
                    lRequest = new byte[17];
                    // One 17-byte wait request is built once and reused for every poll, and
                    // afterwards for the goodbye.
                    CID = ConnectionId.ToByteArray();
                    for (int i=0; i<16;i++)
                        lRequest[i] = CID[i];
                    lRequest[16] = ShAsyncWait;

                    bool lServerClosed = false;

                    while (!fStop && (!lServerClosed)) {
                        try {
                            // Errors, including aborts from Deactivate, are ignored, and the loop
                            // condition then rechecks fStop.
                            DispatchHttpRequest(true, lRequest, out lResponse);
                        }
                        catch {
                            continue;
                        }

                        if (lResponse.Length > 0) {
                            switch (lResponse[0]) {
                                case ShError:
                                    if (lResponse.Length < 6)
                                        continue; // invalid data
                                    // Without a handler lRetry stays false, so the thread ends
                                    // once this loop exits.
                                    if (lResponse[5] == SuperHttpClientChannel.ShError_InvalidClientId) {
                                        // server goes offline; so wait for reconnect; then retry.

                                        if (OnInvalidClientId !=null) {
                                            InvalidClientIdHandlerArgs e = new InvalidClientIdHandlerArgs();
                                            OnInvalidClientId(this, e);

                                            lRetry = e.Reconnect;
                                        } 
                                        lServerClosed = true;   //exit looop

                                        continue;
                                    }
                                    // An error for one request: the id at 1..4, encoded as in
                                    // IntDispatch, wakes that request with the code from byte 5;
                                    // unknown ids are ignored.
                                    int lId = lResponse[1] | (lResponse[2] << 8) | (lResponse[3] << 16) | (lResponse[4] << 24);
                                    lock (fWaitingRequests) {
                                        SuperHttpClientWaitingRequest lRequestItem = fWaitingRequests.ContainsKey(lId) ? fWaitingRequests[lId] : null;
                                        if (lRequestItem != null) {
                                            lRequestItem.Error = lResponse[5];
                                            lRequestItem.WaitHandle.Set();
                                        }
                                    }
                                    continue;
                                case ShPackage:
                                    if (lResponse.Length < 4) {
                                        continue; // invalid data
                                    }

                                    int lPackId = lResponse[1] + (lResponse[2] << 8) + (lResponse[3] << 16) + (lResponse[4] << 24);

                                    // Negative ids are server-pushed events, positive ids answer a
                                    // pending request, and 0 is dropped; the stream wraps the
                                    // response array from offset 5 without copying it.
                                    if (lPackId < 0) {
                                        ProcessEvent(lPackId, new MemoryStream(lResponse, 5, lResponse.Length - 5));
                                    }
                                    else if (lPackId > 0) {
                                        ProcessResponse(lPackId, new MemoryStream(lResponse, 5, lResponse.Length - 5));
                                    }
                                    break;
                            }
                        }
                    }

                    // Sets fConnectWait so callers waiting to connect wake up; fActive is cleared
                    // directly, so the next Active = true runs a fresh Activate.
                    if (lServerClosed && (!lRetry)) { 
                        // server goes offline
                        fWaitingThread = null;
                        fActive = false;
                        fConnectWait.Set();
                        return;
                    }

                    // Reached on stop or when a handler asked to reconnect; the goodbye reuses the
                    // wait buffer with only its type byte changed.
                    lRequest[16] = ShGoodbye;

                    lock (fDispatchLock) {
                        DispatchHttpRequest(false, lRequest, out lResponse);
                    }
                }
                catch {
                    // Any failure, such as a rejected hello, marks the channel inactive and wakes
                    // connect waiters; the outer loop repeats only if lRetry was set before the
                    // failure.
                    fWaitingThread = null;
                    fActive = false;
                    fConnectWait.Set();
                }
            }

            return;
        }

        /// <summary>
        /// Processes an event.
        /// </summary>
        private void ProcessEvent(int aId, MemoryStream aStream)
        {
            // Each event goes to the pool so slow receivers do not hold up the polling thread.
            EventCallback lTask = new EventCallback(aStream, this);
            fEventThreadPool.QueueItem(lTask.Execute);
        }


        private class EventCallback
        {
            private SuperHttpClientChannel fChannel;
            private System.IO.MemoryStream fStream;

            public EventCallback(MemoryStream aStream, SuperHttpClientChannel aChannel)
            {
                fStream = aStream;
                fChannel = aChannel;
            }

            public void Execute(ThreadPool aPool) // executing in thread pool...
            {
                // Holding fLock for the whole fan-out keeps the receiver list stable; receiver
                // exceptions are swallowed so one failure does not stop the rest.
                lock (fChannel.fLock) {
                    foreach (IEventReceiver lReceiver in fChannel.fEventReceiverList) {
                        try {
                            lReceiver.Dispatch(fStream);
                        }
                        catch {
                            // do nothing
                        }
                    }
                }
            }
        }


        private void ProcessResponse(int aId, MemoryStream aStream)
        {
            // Wake up appropriate waiting thread...
            lock (fWaitingRequests) {
                // A missing entry means the caller already timed out and unregistered, and the
                // response is discarded; Error 0 together with a stream marks success.
                SuperHttpClientWaitingRequest lItem = fWaitingRequests.ContainsKey(aId) ? fWaitingRequests[aId] : null;
                if (lItem != null) {
                    lItem.Error = 0;
                    lItem.Response = aStream;
                    lItem.WaitHandle.Set();
                }
            }
        }
        #endregion


        #region Eventhandling

        public void RegisterEventReceiver(IEventReceiver aReceiver)
        {
            lock (fLock) {
                // Duplicates are ignored, so a receiver gets each event at most once.
                if (!fEventReceiverList.Contains(aReceiver))
                    fEventReceiverList.AddLast(aReceiver);
            }
        }

        public void UnregisterEventReceiver(IEventReceiver aReceiver)
        {
            lock (fLock) {
                if (fEventReceiverList.Contains(aReceiver))
                    fEventReceiverList.Remove(aReceiver);
            }
        }
        #endregion
    }

    /// <summary>
    /// Super message channel (client) for transmitting BranoMex messagees over HTTP-derived protocols
    /// </summary>
    [ClientChannel]
    public class IpSuperHttpClientChannel : SuperHttpClientChannel
    {
        /// <summary>
        /// Holds the parsed URL; the TargetUrl getter rebuilds a string from it.
        /// </summary>
        private UrlParser fTargetUrl;

        private const string DEFAULT_USER_AGENT = "BranoMex SDK for .NET Client";
        private const string DEFAULT_TARGET_URL = "http://localhost:8099/bin";
        private string fUserAgent;
        private HttpProxySettings fProxySettings;
        /// <summary>
        /// Separate clients let a blocked long poll on fRequestWait run alongside dispatches on
        /// fRequestDispatch.
        /// </summary>
        private HttpClient fRequestDispatch;
        private HttpClient fRequestWait;

        #region Construction 
        public IpSuperHttpClientChannel() {
            // Created once here and afterwards only updated in place, since the setter is private.
            this.ProxySettings = new HttpProxySettings();       
            this.UserAgent = DEFAULT_USER_AGENT;
            fTargetUrl = new UrlParser();
            // Assigned after fTargetUrl exists because the setter parses into it.
            this.TargetUrl = DEFAULT_TARGET_URL;
        }
        #endregion

        #region Properties 

        public string TargetUrl
        {
            set
            {
                fTargetUrl.Parse(value);
            }
            get
            {
                return fTargetUrl.ToString();
            }
        }

        [Category("Channel"), DefaultValue(DEFAULT_USER_AGENT)]
        public string UserAgent
        {
            set
            {
                fUserAgent = value;
            }
            get
            {
                return fUserAgent;
            }
        }

        public HttpProxySettings ProxySettings
        {
            private set
            {
                fProxySettings = value;
            }
            get
            {
                return fProxySettings;
            }
        }



        #endregion

        #region Virtuals

        public override object Clone()
        {
            IpSuperHttpClientChannel lResult = new IpSuperHttpClientChannel();
            // Copies settings and the session id but not the connection id, so the clone generates
            // its own when it first connects.
            lResult.CopyProperties(this);
            return lResult;
        }

        protected override void CopyProperties(ClientChannel source)
        {
            base.CopyProperties(source);
            IpSuperHttpClientChannel Source = source as IpSuperHttpClientChannel;

            this.UserAgent = Source.UserAgent;
            this.TargetUrl = Source.TargetUrl;

            // copy properties 
            this.ProxySettings.CopyProperties(Source.ProxySettings);
        }

        protected override void Activate()
        {
            // Both clients are created before base.Activate starts the polling thread, which uses
            // them at once.
            fRequestDispatch = new HttpClient();
            fRequestDispatch.KeepAlive = true;
            fRequestDispatch.UserAgent = fUserAgent;
            fRequestDispatch.UseConnectionPooling = false;
            fRequestDispatch.TimeoutEnabled = true;

            fRequestWait = new HttpClient();
            fRequestWait.KeepAlive = true;
            fRequestWait.UserAgent = fUserAgent;
            fRequestWait.UseConnectionPooling = false;
            fRequestWait.TimeoutEnabled = true;

            base.Activate();
        }

        protected override void Deactivate()
        {
            // The base stops and joins the polling thread first, so that thread is finished before
            // the clients are disposed.
            base.Deactivate();
            fRequestWait.Dispose();
            fRequestWait = null;
            fRequestDispatch.Dispose();
            fRequestDispatch = null;
        }

        protected override void CancelRequest(bool aWaitingThread) {
            try {
                // Only the waiting-thread case aborts anything, and fRequestDispatch is aborted
                // only when the wait client is gone; abort failures are ignored.
                if (aWaitingThread) {
                    if (fRequestWait != null)
                        fRequestWait.Abort();
                    else if (fRequestDispatch != null)
                        fRequestDispatch.Abort();
                }
            }
            catch {
            }
        }

        protected override void DispatchHttpRequest(bool aWaitingThread, byte[] aRequest, out byte[] aResponse)
        {
            HttpClientRequest lRequest = new HttpClientRequest();

            lRequest.KeepAlive = true;
            lRequest.Url = fTargetUrl;
            lRequest.Header.SetHeaderValue("User-Agent", UserAgent);
            lRequest.RequestType = RequestType.POST;
            lRequest.Header.ContentType = "application/octet-stream";
            
            lRequest.ContentBytes = aRequest;
        
            if (aWaitingThread) {
                // HttpTimeout is applied on every call, so a change takes effect on the next
                // request; proxy settings are copied only when a proxy is enabled.
                fRequestWait.Timeout = HttpTimeout;
                if (this.ProxySettings.UseProxy) {
                    fRequestWait.ProxySettings.CopyProperties(ProxySettings);
                }
                // The response is disposed once its body has been read into aResponse.
                using (HttpClientResponse lResponse = fRequestWait.TryDispatch(lRequest))
                    aResponse = lResponse.ContentBytes;
            } else {
                fRequestDispatch.Timeout = HttpTimeout;
                if (this.ProxySettings.UseProxy) {
                    fRequestDispatch.ProxySettings.CopyProperties(ProxySettings);
                }
                using (HttpClientResponse lResponse = fRequestDispatch.TryDispatch(lRequest))
                    aResponse = lResponse.ContentBytes;
            }
        }
      #endregion
    }
}
