/*
 * Sends serialized messages to a server by HTTP POST through HttpWebRequest, either blocking in
 * IntDispatch or through BeginDispatch, whose nested AsyncState drives the callbacks. Both paths
 * pass the message stream through the before-send hook. A RequestWrapper collects the headers the
 * message adds in InitializeRequest. The web request gets the user agent, content length and type,
 * keep-alive, credentials and extra headers, and HaveRequest and HaveResponse expose the raw
 * request and response. The response body is copied into a memory stream with progress events and
 * passed through the after-receive hook. The message then reads that stream, and FinalizeRequest
 * is called with the wrapper. In the asynchronous path AsyncState can rerun the call on a cloned
 * web request when a login or exception handler asks for a retry.
 */
using System;
using System.IO;
using System.Net;
using System.Threading;
using BranoMex.SDK.Types;
using BranoMex.SDK.Exceptions;

namespace BranoMex.SDK {
    /// <summary>
    /// Carries the configured web request to HaveRequest handlers before the body is sent.
    /// </summary>
    public class WebHaveRequestEventArgs : EventArgs {
        private WebRequest fRequest;
        public WebHaveRequestEventArgs(WebRequest aRequest) {
            fRequest = aRequest;
        }

        public WebRequest Request
        {
            get
            {
                return fRequest;
            }
        }
    }

    /// <summary>
    /// Adds the web response, which may come from an error status, for HaveResponse handlers.
    /// </summary>
    public class WebHaveResponseEventArgs : WebHaveRequestEventArgs {
        private WebResponse fResponse;
        public WebHaveResponseEventArgs(WebRequest aRequest, WebResponse aResponse) :
            base(aRequest) {
            fResponse = aResponse;
        }
        public WebResponse Response
        {
            get
            {
                return fResponse;
            }
        }
    }

    [ClientChannelAttribute]
    public class WinInetHttpClientChannel : ClientChannel, IHttpClientChannel, IHttpRequest {
        private const string DEFAULT_USER_AGENT = "BranoMex SDK for .NET Client";
        private const string DEFAULT_TARGET_URL = "http://localhost:8099/bin";

        private string fTargetUrl;
        private string fUserAgent;
        /// <summary>
        /// Created lazily by IHttpRequest.Header; while null, no channel-level headers are added to
        /// requests.
        /// </summary>
        private IntHttpHeader fHttpHeader;
        private bool fKeepAlive = true;
        private WebHaveRequestEventHandler fHaveRequest;
        private WebHaveResponseEventHandler fHaveResponse;
        /// <summary>
        /// Authentication settings are set only through the explicit IHttpRequest members and are
        /// copied into each RequestWrapper before the message initializes it.
        /// </summary>
        private bool fUseAuth;
        private string fAuthUsername;
        private string fAuthPassword;

        public WinInetHttpClientChannel() {
            this.UserAgent = DEFAULT_USER_AGENT;
            this.TargetUrl = DEFAULT_TARGET_URL;
        }

        public string TargetUrl
        {
            get
            {
                return fTargetUrl;
            }
            set
            {
                fTargetUrl = value;
            }
        }

        public bool KeepAlive
        {
            get
            {
                return fKeepAlive;
            }
            set
            {
                fKeepAlive = value;
            }
        }

        public string UserAgent
        {
            get
            {
                return fUserAgent;
            }
            set
            {
                fUserAgent = value;
            }
        }

        /// <summary>
        /// The first access creates the header collection, and later accesses return that same
        /// instance.
        /// </summary>
        IHttpHeader IHttpRequest.Header
        {
            get
            {
                if (fHttpHeader == null)
                    fHttpHeader = new IntHttpHeader();
                return fHttpHeader;
            }
        }

        string IHttpRequest.Method
        {
            get
            {
                return "POST";
            }
        }

        /// <summary>
        /// Content type and query string return null on this client-side request object.
        /// </summary>
        public string ContentType
        {
            get
            {
                return null;
            }
        }

        public string GetQueryString(string s)
        {
            return null;
        }

        string IHttpRequest.QueryString
        {
            get
            {
                return null;
            }
        }

        /// <summary>
        /// Add and remove are synchronized on the instance, so subscriptions from several threads
        /// do not lose handlers.
        /// </summary>
        public event WebHaveRequestEventHandler HaveRequest {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                fHaveRequest += value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                fHaveRequest -= value;
            }
        }

        public event WebHaveResponseEventHandler HaveResponse {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                fHaveResponse += value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                fHaveResponse -= value;
            }
        }

        /// <summary>
        /// The clone shares the event handler lists with the source.
        /// </summary>
        public override object Clone()
        {
            WinInetHttpClientChannel aChannel = new WinInetHttpClientChannel();
            aChannel.CopyProperties(this);
            return aChannel;
        }

        /// <summary>
        /// The source must be a WinInetHttpClientChannel, or the cast yields null and the property
        /// reads fail. Only the URL, user agent, keep-alive and the two handler lists are copied,
        /// so the clone starts with no extra headers and no authentication.
        /// </summary>
        protected override void CopyProperties(ClientChannel aSource)
        {
            WinInetHttpClientChannel aChannel = aSource as WinInetHttpClientChannel;
            base.CopyProperties(aSource);
            this.TargetUrl = aChannel.TargetUrl;
            this.UserAgent = aChannel.UserAgent;
            this.KeepAlive = aChannel.KeepAlive;
            this.fHaveRequest = aChannel.fHaveRequest;
            this.fHaveResponse = aChannel.fHaveResponse;
        }

        /// <summary>
        /// Reads chunks until Read returns 0 and reports the running total after each one. For
        /// example, reads of 4096, 4096 and 100 bytes report 4096, 8192 and 8292.
        /// </summary>
        private void CopyFromStreamToStream(Stream iSourceStream, Stream iDestinationStream, TransferDirection aDirection) {
            byte[] buffer = new byte[Helpers.StreamHelpers.BUFFER_SIZE];
            int aLength;
            int aTotal = 0;
            do {
                aLength = iSourceStream.Read(buffer, 0, buffer.Length);
                if (aLength != 0) {
                    iDestinationStream.Write(buffer, 0, aLength);
                    aTotal += aLength;
                    TriggerOnTransferProgress(aDirection, aTotal);
                }
            } while (aLength > 0);
        }

        /// <summary>
        /// Returns before any network I/O; the work continues in AsyncState.GotRequestStream on a
        /// callback thread.
        /// </summary>
        public override IClientAsyncResult BeginDispatch(IMessage iMessage, AsyncCallback iCallback, object iObject)
        {
            AsyncState aAsyncState = new AsyncState(this, iMessage, iCallback, iObject);

            aAsyncState.fRequestStream = iMessage.GetStream();
            // The hook may replace the stream by reference, so the seek and the content length use
            // the replaced one.
            TriggerBeforeSendStream(ref aAsyncState.fRequestStream);
            aAsyncState.fRequestStream.Seek(0, SeekOrigin.Begin);

            RequestWrapper aRequest = new RequestWrapper(this.TargetUrl);
            aRequest.fUseAuth = fUseAuth;
            aRequest.fAuthUsername = fAuthUsername;
            aRequest.fAuthPassword = fAuthPassword;
            iMessage.InitializeRequest(aRequest);
            aAsyncState.fRequest = aRequest;

            aAsyncState.fWebRequest = (HttpWebRequest)WebRequest.Create(new Uri(this.TargetUrl));
            aAsyncState.fWebRequest.UserAgent = fUserAgent;
            aAsyncState.fWebRequest.Method = "POST";
            aAsyncState.fWebRequest.ContentLength = aAsyncState.fRequestStream.Length;
            aAsyncState.fWebRequest.ContentType = iMessage.ContentType;
            aAsyncState.fWebRequest.KeepAlive = this.KeepAlive;
            if (aRequest.fUseAuth)
                aAsyncState.fWebRequest.Credentials = new NetworkCredential(aRequest.fAuthUsername, aRequest.fAuthPassword);
            // Channel headers are added first, and the loop below skips any message header whose
            // key already exists, so a channel header beats a message header of the same name. The
            // key comparison is case-sensitive.
            if (fHttpHeader != null)
                foreach (string key in fHttpHeader.Keys)
                    aAsyncState.fWebRequest.Headers.Add(key, fHttpHeader[key]);
            foreach (string key in aRequest.Keys) {
                bool isRestricted = false;
                foreach (string key2 in aAsyncState.fWebRequest.Headers.Keys) {
                    isRestricted = key.Equals(key2);
                    if (isRestricted)
                        break;
                }
                if (!isRestricted)
                    aAsyncState.fWebRequest.Headers.Add(key, aRequest[key]);
            }
            // Fires after all headers are set and before the body is written, so handlers can
            // still change the request.
            if (fHaveRequest != null)
                fHaveRequest(this, new WebHaveRequestEventArgs(aAsyncState.fWebRequest));
            // The state argument is null because the callback is bound to the AsyncState instance,
            // which carries everything needed.
            aAsyncState.fWebRequest.BeginGetRequestStream(new AsyncCallback(aAsyncState.GotRequestStream), null);
            return aAsyncState;
        }

        /// <summary>
        /// aResponseMessage supplies the content type and request headers and then receives the
        /// response body.
        /// </summary>
        protected override void IntDispatch(System.IO.Stream aRequestStream, IMessage aResponseMessage)
        {
            TriggerBeforeSendStream(ref aRequestStream);

            RequestWrapper aRequest = new RequestWrapper(this.TargetUrl);
            aRequest.fUseAuth = fUseAuth;
            aRequest.fAuthUsername = fAuthUsername;
            aRequest.fAuthPassword = fAuthPassword;
            aResponseMessage.InitializeRequest(aRequest);
            HttpWebRequest aWebRequest = (HttpWebRequest)WebRequest.Create(this.TargetUrl);
            aWebRequest.UserAgent = fUserAgent;
            aWebRequest.Method = "POST";
            aWebRequest.ContentLength = aRequestStream.Length;
            aWebRequest.ContentType = aResponseMessage.ContentType;
            aWebRequest.KeepAlive = this.KeepAlive;
            if (aRequest.fUseAuth)
                aWebRequest.Credentials = new NetworkCredential(aRequest.fAuthUsername, aRequest.fAuthPassword);
            if (fHttpHeader != null)
                foreach (string key in fHttpHeader.Keys)
                    aWebRequest.Headers.Add(key, fHttpHeader[key]);
            foreach (string key in aRequest.Keys) {
                bool isRestricted = false;
                foreach (string key2 in aWebRequest.Headers.Keys) {
                    isRestricted = key.Equals(key2);
                    if (isRestricted)
                        break;
                }
                if (!isRestricted)
                    aWebRequest.Headers.Add(key, aRequest[key]);
            }
            if (fHaveRequest != null)
                fHaveRequest(this, new WebHaveRequestEventArgs(aWebRequest));
            // The request stream is closed explicitly before GetResponse so that the body is
            // complete; the using block only guards the failure cases.
            using (Stream aWebRequestStream = aWebRequest.GetRequestStream()) {
                TriggerOnTransferStart(TransferDirection.Send, aRequestStream.Length);
                aRequestStream.Seek(0, SeekOrigin.Begin);
                CopyFromStreamToStream(aRequestStream, aWebRequestStream, TransferDirection.Send);
                aWebRequestStream.Close();
                TriggerOnTransferEnd(TransferDirection.Send);

                WebResponse aWebResponse;
                // An HTTP error status that carries a response is treated as a normal response, so
                // the message can read the server's error payload. Only failures with no response
                // at all rethrow.
                try {
                    aWebResponse = aWebRequest.GetResponse();
                } 
                catch (WebException exc) {
                    aWebResponse = exc.Response;
                    if (aWebResponse == null)
                        throw;
                }
                if (fHaveResponse != null)
                    fHaveResponse(this, new WebHaveResponseEventArgs(aWebRequest, aWebResponse));

                Stream aWebResponseStream = null;
                try {
                    aWebResponseStream = aWebResponse.GetResponseStream();
                
                    aResponseMessage.InitializeRead(this);
                    Stream aResponseStream = new MemoryStream();
                    // ContentLength is -1 when the server sends no length, and that value goes to
                    // the transfer-start event unchanged.
                    TriggerOnTransferStart(TransferDirection.Receive, aWebResponse.ContentLength);
                    CopyFromStreamToStream(aWebResponseStream, aResponseStream, TransferDirection.Receive);
                    aResponseStream.Seek(0, SeekOrigin.Begin);
                    TriggerOnTransferEnd(TransferDirection.Receive);
                    // The hook may replace the buffered stream before the message reads it.
                    TriggerAfterReceiveStream(ref aResponseStream);
                    aResponseMessage.ReadFromStream(aResponseStream);
                }
                finally {
                    if (aWebResponseStream != null)
                        aWebResponseStream.Close();
                    aWebResponse.Close();
                    aResponseMessage.FinalizeRequest(aRequest);
                }
            }
        }

        /// <summary>
        /// This explicit member shares the same field as the public TargetUrl.
        /// </summary>
        string IHttpRequest.TargetUrl
        {
            get
            {
                return fTargetUrl;
            }
            set
            {
                fTargetUrl = value;
            }
        }

        string IHttpRequest.ContentType
        {
            get
            {
                return null;
            }
        }

        string IHttpRequest.GetQueryString(string val)
        {
            return null;
        }

        bool IHttpRequest.UsesAuthentication {
            get {
                return fUseAuth;
            }
            set {
                fUseAuth = value;
            }
        }
        string IHttpRequest.AuthUsername {
            get {
                return fAuthUsername;
            }
            set {
                fAuthUsername = value;
            }
        }
        string IHttpRequest.AuthPassword {
            get {
                return fAuthPassword;
            }
            set {
                fAuthPassword = value;
            }
        }


        /// <summary>
        /// Header collection that also acts as an IHttpRequest. It is handed to the message's
        /// InitializeRequest so the message can add headers and see the authentication settings,
        /// and Header returns the wrapper itself.
        /// </summary>
        public class RequestWrapper : IntHttpHeader,  IHttpRequest {
            private string fUrl;

            internal bool fUseAuth;
            internal string fAuthUsername;
            internal string fAuthPassword;

            public string ContentType
            {
                get
                {
                    return null;
                }
            }

            string IHttpRequest.QueryString
            {
                get
                {
                    return null;
                }
            }

            public string GetQueryString(string s) {
                return null;
            }

            string IHttpRequest.Method
            {
                get
                {
                    return "POST";
                }
            }

            public RequestWrapper(string aUrl) {
                fUrl = aUrl;
            }

            public IHttpHeader Header
            {
                get
                {
                    return this;
                }
            }

            public string TargetUrl
            {
                get
                {
                    return fUrl;
                }
                set
                {
                    fUrl = value;
                }
            }

            bool IHttpRequest.UsesAuthentication {
                get {
                    return fUseAuth;
                }
                set {
                    fUseAuth = value;
                }
            }
            string IHttpRequest.AuthUsername {
                get {
                    return fAuthUsername;
                }
                set {
                    fAuthUsername = value;
                }
            }
            string IHttpRequest.AuthPassword {
                get {
                    return fAuthPassword;
                }
                set {
                    fAuthPassword = value;
                }
            }

        }


        /// <summary>
        /// Result object for one asynchronous call. The call counts as complete once fRequestStream
        /// is null, which happens only in the completion code under the instance lock.
        /// </summary>
        public class AsyncState : IClientAsyncResult {
            
            private WinInetHttpClientChannel fOwner;
            internal HttpWebRequest fWebRequest;
            internal Stream fRequestStream;
            internal RequestWrapper fRequest;
            private AsyncCallback fCallback;
            internal object fState;
            private IMessage fMessage;
            internal Exception fError;
            /// <summary>
            /// Created only when someone asks for AsyncWaitHandle, and signaled by the completion
            /// code if it exists by then.
            /// </summary>
            private ManualResetEvent fWaitHandle;

            internal AsyncState(WinInetHttpClientChannel aOwner, IMessage aMessage, AsyncCallback aCallback, object aState) {
                fOwner = aOwner;
                fMessage = aMessage;
                fState = aState;
                fCallback = aCallback;
            }

            /// <summary>
            /// Blocks until the call completes, then closes and drops the wait handle. A stored
            /// error is rethrown on the caller's thread; otherwise the message that received the
            /// response is returned.
            /// </summary>
            public IMessage Message
            {
                get
                {
                    if (!IsCompleted)
                        AsyncWaitHandle.WaitOne();
                    lock (this) {
                        if (this.AsyncWaitHandle != null) {
                            AsyncWaitHandle.Close();
                            fWaitHandle = null; 
                        }
                    }
                    if (fError != null)
                        throw fError;
                    return fMessage;
                }
            }

            object IAsyncResult.AsyncState
            {
                get
                {
                    return fState;
                }
            }

            /// <summary>
            /// The handle is created under the lock that the completion code also takes, so a
            /// handle made after completion is set at once and WaitOne cannot wait forever.
            /// </summary>
            public WaitHandle AsyncWaitHandle
            {
                get
                {
                    if (fWaitHandle != null)
                        return fWaitHandle;
                    lock (this) {
                        if (fWaitHandle != null)
                            return fWaitHandle;
                        fWaitHandle = new ManualResetEvent(false);
                        if (IsCompleted)
                            fWaitHandle.Set();
                        return fWaitHandle;
                    }
                }
            }

            public bool CompletedSynchronously
            {
                get
                {
                    return false;
                }
            }

            public bool IsCompleted
            {
                get
                {
                    return fRequestStream == null;
                }
            }

            public void Dispose()
            {
            }

            /// <summary>
            /// A used HttpWebRequest cannot be sent again, so a retry builds a new one. It copies
            /// the URI, user agent, length, content type, keep-alive, credentials and
            /// non-restricted headers, and the method is fixed to POST.
            /// </summary>
            static HttpWebRequest CloneWebRequest(HttpWebRequest source)
            {
                //Create new request object
                HttpWebRequest aWebRequest = (HttpWebRequest)WebRequest.Create(source.RequestUri);

                //clone request data
                aWebRequest.UserAgent = source.UserAgent;
                aWebRequest.Method = "POST";
                aWebRequest.ContentLength = source.ContentLength;
                aWebRequest.ContentType = source.ContentType;
                aWebRequest.KeepAlive = source.KeepAlive;
                aWebRequest.Credentials = source.Credentials;

                // Restricted headers are skipped because Headers.Set throws for them; their values
                // come through the properties set above.
                foreach (string key in source.Headers.Keys)
                    if (!WebHeaderCollection.IsRestricted(key))
                        aWebRequest.Headers.Set(key, source.Headers[key]);

                return aWebRequest;
            }

            /// <summary>
            /// Copies the whole request body and then starts waiting for the response. Any failure
            /// here ends the call with that error and no retry.
            /// </summary>
            public void GotRequestStream(IAsyncResult ar)
            {
                try
                {
                    // The copy starts at the current position, which is 0 on the first pass after
                    // BeginDispatch and is reset to 0 before each retry.
                    using (Stream requestStream = fWebRequest.EndGetRequestStream(ar))
                            BranoMex.SDK.Helpers.StreamHelpers.CopyFromStreamToStream(fRequestStream, requestStream, fRequestStream.Length);
                    fWebRequest.BeginGetResponse(new AsyncCallback(GotResponse), null);
                }
                catch (Exception exc)
                {
                    FinishWithError(exc);
                }
            }

            /// <summary>
            /// Finishes the call with an error: the request is dropped, a waiter is released and the
            /// callback, if any, is invoked.
            /// </summary>
            void FinishWithError(Exception exc)
            {
                // The error is stored before the lock releases waiters, so Message sees it once it
                // wakes.
                fError = exc;
                lock (this)
                {
                    fRequestStream = null;
                    fRequest = null;
                    if (fWaitHandle != null)
                        fWaitHandle.Set();
                }
                // The callback runs outside the lock, so it may read Message without blocking on
                // the lock.
                if (fCallback != null)
                    fCallback(this);
            }

            public void GotResponse(IAsyncResult ar)
            {
                bool aReset = false;
                try
                {
                    WebResponse fWebResponse;
                    try
                    {
                        fWebResponse = fWebRequest.EndGetResponse(ar);
                    }
                    catch (WebException exc)
                    {
                        // As in the synchronous path, an error status with a body is read as a
                        // response; only a missing response ends the call at once.
                        fWebResponse = exc.Response;
                        if (fWebResponse == null)
                        {
                            FinishWithError(exc);
                            return;
                        }
                    }
                    // The sender here is the AsyncState, whereas the synchronous path passes the
                    // channel.
                    if (fOwner.fHaveResponse != null)
                        fOwner.fHaveResponse(this, new WebHaveResponseEventArgs(fWebRequest, fWebResponse));

                    Stream aWebResponseStream = null;
                    try
                    {
                        aWebResponseStream = fWebResponse.GetResponseStream();
                        // A null response stream becomes a ServerException, which the general
                        // catch below handles.
                        if (aWebResponseStream == null)
                            throw new ServerException("General Server Exception", true);
                        
                        fMessage.InitializeRead(fOwner);
                        Stream aResponseStream = new MemoryStream();
                        fOwner.TriggerOnTransferStart(TransferDirection.Receive, fWebResponse.ContentLength);
                        fOwner.CopyFromStreamToStream(aWebResponseStream, aResponseStream, TransferDirection.Receive);
                        aResponseStream.Seek(0, SeekOrigin.Begin);
                        fOwner.TriggerOnTransferEnd(TransferDirection.Receive);
                        fOwner.TriggerAfterReceiveStream(ref aResponseStream);
                        fMessage.ReadFromStream(aResponseStream);
                    }
                    finally
                    {
                        if (aWebResponseStream != null)
                            aWebResponseStream.Close();
                        fWebResponse.Close();
                        fMessage.FinalizeRequest(fRequest);
                    }
                }
                catch (SessionNotFoundException exc)
                {
                    // The login handler decides whether to retry; if it declines, the session
                    // error becomes the call's result.
                    bool aLogin;
                    fOwner.TriggerOnLoginNeeded(exc, out aLogin);
                    if (aLogin)
                    {
                        fRequestStream.Seek(0, SeekOrigin.Begin);
                        aReset = true;
                    }
                    else
                        fError = exc;
                }
                catch (Exception exc)
                {
                    aReset = false;
                    // The exception handler may ask for a retry through aReset; otherwise the
                    // exception is stored for Message to rethrow.
                    fOwner.TriggerOnException(exc, out aReset);
                    if (!aReset)
                        fError = exc;
                }
                // A retry sends a fresh web request and restarts at GotRequestStream while this
                // AsyncState stays incomplete, so the caller keeps waiting. Each time a handler
                // asks again, another round is run.
                if (aReset)
                {
                    fRequestStream.Position = 0;
                    fWebRequest = CloneWebRequest(fWebRequest);
                    fWebRequest.BeginGetRequestStream(new AsyncCallback(GotRequestStream), null);
                }
                else
                {
                    // Marks the call complete and wakes any waiter under the lock, then invokes
                    // the callback outside it.
                    lock (this)
                    {
                        fRequestStream = null;
                        fRequest = null;
                        if (fWaitHandle != null)
                            fWaitHandle.Set();
                    }
                    if (fCallback != null)
                        fCallback(this);
                }
            }
        }

    }
}
