/*
 * Sends each request as an HTTP POST through one InternetPack HttpClient and reads the reply into
 * the message that asked for it. Connection settings live on that HttpClient: user agent,
 * keep-alive, pooling, timeouts, proxy and credentials. The public properties read and write them
 * there, so Clone and CopyProperties carry them over through those properties. The channel is also
 * an IHttpRequest. Headers added through its Header are copied into every outgoing request in
 * IntDispatch, and each request's transfer events are relayed through the channel's own triggers.
 */
using System;
using System.IO;
using BranoMex.SDK;
using BranoMex.SDK.Helpers;
using BranoMex.InternetPack;
using BranoMex.InternetPack.Http;
using BranoMex.InternetPack.Events;

namespace BranoMex.SDK
{
    [ClientChannel()]
    [Default]
    public class IpHttpClientChannel : IpClientChannel, IHttpClientChannel, IHttpRequest
    {
        private const string DEFAULT_USER_AGENT = "BranoMex SDK for .NET Client";
        private const string DEFAULT_TARGET_URL = "http://localhost:8099/bin";
        private const int DEFAULT_TIMEOUT = 60;

        private IntHttpHeader fHttpHeader;
        private UrlParser fTargetUrl;
        private HttpClient fHttpClient;

        public IpHttpClientChannel()
            : base()
        {
            fTargetUrl = new UrlParser(DEFAULT_TARGET_URL);
            // Must be created before the next three lines, which reach it through the HttpClient
            // property that only returns this field; keep-alive starts on and the timeout starts
            // at DEFAULT_TIMEOUT.
            fHttpClient = new HttpClient();
            HttpClient.UserAgent = DEFAULT_USER_AGENT;
            HttpClient.KeepAlive = true;
            HttpClient.Timeout = DEFAULT_TIMEOUT;
        }

        /// <summary>
        /// The channel has no content type or query string of its own to report, so these
        /// IHttpRequest members return null.
        /// </summary>
        string IHttpRequest.ContentType
        {
            get { return null; }
        }

        string IHttpRequest.GetQueryString(string s)
        {
            return null;
        }

        string IHttpRequest.QueryString
        {
            get { return null; }
        }

        IHttpHeader IHttpRequest.Header
        {
            get {
                // Created on first access; while it stays null, IntDispatch adds no custom
                // headers, and once set, a header is applied to every later request from this
                // channel.
                if (fHttpHeader == null)
                    fHttpHeader = new IntHttpHeader();
                return fHttpHeader;
            }
        }

        /// <summary>
        /// The URL to send the request to
        /// </summary>
        public string TargetUrl
        {
            // The URL is kept parsed: the getter rebuilds the string, the setter reparses into the
            // same UrlParser, and IntDispatch reads the string back for each request.
            get { return fTargetUrl.ToString(); }
            set { fTargetUrl.Parse(value); }
        }

        /// <summary>
        /// The user-agent name to send
        /// </summary>
        public string UserAgent
        {
            get { return HttpClient.UserAgent; }
            set { HttpClient.UserAgent = value; }
        }

        /// <summary>
        /// Whether to make use of Keep-Alive
        /// </summary>
        public bool KeepAlive
        {
            get { return HttpClient.KeepAlive; }
            set { HttpClient.KeepAlive = value; }
        }

        /// <summary>
        /// Whether to make use of Connection Pooling
        /// </summary>
        public bool UseConnectionPooling
        {
            get { return HttpClient.UseConnectionPooling; }
            set { HttpClient.UseConnectionPooling = value; }
        }

        /// <summary>
        /// The timeout to wait for a response to a request 
        /// </summary>
        public int Timeout
        {
            get { return HttpClient.Timeout; }
            set { HttpClient.Timeout = value; }
        }

        /// <summary>
        /// Controls whether the Receive timeout is enabled or not
        /// </summary>
        public bool TimeoutEnabled
        {
            get { return HttpClient.TimeoutEnabled; }
            set { HttpClient.TimeoutEnabled = value; }
        }

        /// <summary>
        /// The underlying InternetPack HttpClient
        /// </summary>
        public HttpClient HttpClient
        {
            get { return fHttpClient; }
        }

        /// <summary>
        /// The underlying InternetPack HttpProxySettings
        /// </summary>
        public HttpProxySettings ProxySettings
        {
            get { return HttpClient.ProxySettings; }
        }

        public override object Clone()
        {
            IpHttpClientChannel lResult;

            // Starts from a channel holding constructor defaults, which CopyProperties then
            // overwrites with this channel's values.
            lResult = new IpHttpClientChannel();
            lResult.CopyProperties(this);
            return lResult;
        }

        protected override void CopyProperties(ClientChannel aSource)
        {
            IpHttpClientChannel lSource;

            lSource = aSource as IpHttpClientChannel;
            base.CopyProperties(aSource);
            this.TargetUrl = lSource.TargetUrl;
            this.UserAgent = lSource.UserAgent;
            this.KeepAlive = lSource.KeepAlive;
            this.UseConnectionPooling = lSource.UseConnectionPooling;
            this.Timeout = lSource.Timeout;
            this.TimeoutEnabled = lSource.TimeoutEnabled;
            // ProxySettings has no setter, so the source's proxy values are copied into this
            // channel's existing settings object.
            this.ProxySettings.CopyProperties(lSource.ProxySettings);
        }

        protected override void CheckChannelBusy()
        {
            // The base busy check runs only when connection pooling is off.
            if (!HttpClient.UseConnectionPooling)
                base.CheckChannelBusy();
        }

        protected override void IntDispatch(Stream aRequestStream, IMessage aResponseMessage)
        {
            IpHttpClientRequest lRequest;
            HttpClientResponse lResponse;
            Stream lStream;

            // Handlers may replace the request stream, so everything below uses the possibly new
            // aRequestStream.
            TriggerBeforeSendStream(ref aRequestStream);

            // Credentials come from the HttpClient; a null or empty user name turns authentication
            // off for this request.
            lRequest = new IpHttpClientRequest();
            ((IHttpRequest)lRequest).UsesAuthentication = !String.IsNullOrEmpty(fHttpClient.UserName);
            ((IHttpRequest)lRequest).AuthUsername = fHttpClient.UserName;
            ((IHttpRequest)lRequest).AuthPassword = fHttpClient.Password;
            // Each request gets its own parse of the current TargetUrl, so a later change to
            // TargetUrl does not alter a request already built.
            lRequest.Url.Parse(this.TargetUrl);
            lRequest.RequestType = BranoMex.InternetPack.Http.RequestType.Post;
            // The content type comes from the message, the same object that later reads the reply.
            lRequest.Header.ContentType = aResponseMessage.ContentType;
            // Rewound so the whole body is sent, since the stream may have been left at its end
            // after being written or replaced.
            aRequestStream.Seek(0, SeekOrigin.Begin);
            lRequest.ContentStream = aRequestStream;
            lRequest.CloseStream = false;
            lRequest.KeepAlive = HttpClient.KeepAlive;
            // Custom headers set through the channel's IHttpRequest.Header are copied name by name
            // into this request.
            if (fHttpHeader != null)
            {
                foreach (string lName in fHttpHeader.Keys)
                {
                    lRequest.Header.SetHeaderValue(lName, fHttpHeader[lName]);
                }
            }
            // Lets the message adjust the finished request before it is sent; FinalizeRequest in
            // the outer finally is its counterpart.
            aResponseMessage.InitializeRequest(lRequest);
            // The request's own transfer events are passed on to the channel's events by the
            // handlers below.
            lRequest.OnTransferStart += new TransferStartEventHandler(HandleOnTransferStart);
            lRequest.OnTransferEnd += new TransferEndEventHandler(HandleOnTransferEnd);
            lRequest.OnTransferProgress += new TransferProgressEventHandler(HandleOnTransferProgress);
            // The response is disposed when this block ends, after the message has read from it.
            using (lResponse = HttpClient.TryDispatch(lRequest))
            {
                HookUpConnectionEvents(lResponse.DataConnection);
                try
                {
                    // A chunked reply has no length known in advance, so the start event reports
                    // -1 and the body is taken whole from ContentBytes as a read-only in-memory
                    // stream.
                    if (lResponse.Chunked)
                    {
                        TriggerOnTransferStart(TransferDirection.Receive, -1);
                        lStream = new MemoryStream(lResponse.ContentBytes, false);
                        try
                        {
                            aResponseMessage.InitializeRead(this);
                            // The after-receive handler may swap the stream before the message
                            // reads it.
                            TriggerAfterReceiveStream(ref lStream);
                            aResponseMessage.ReadFromStream(lStream);
                        }
                        finally
                        {
                            // The end event fires even when reading the reply throws.
                            TriggerOnTransferEnd(TransferDirection.Receive);
                        }
                    }
                    else
                    {
                        // For a non-chunked reply the announced ContentLength is the transfer
                        // total.
                        TriggerOnTransferStart(TransferDirection.Receive, lResponse.ContentLength);
                        try
                        {
                            aResponseMessage.InitializeRead(this);
                            // A handler needs a stream it can replace, so exactly ContentLength
                            // bytes are first copied into a new stream; without a handler the
                            // message reads straight from the response.
                            if (this.HasAfterReceiveStream)
                            {
                                Stream lNewStream;

                                lNewStream = lResponse.ContentStream.ReadFromStreamToNewStream(lResponse.ContentLength);
                                TriggerAfterReceiveStream(ref lNewStream);
                                aResponseMessage.ReadFromStream(lNewStream);
                            }
                            else
                            {
                                aResponseMessage.ReadFromStream(lResponse.ContentStream);
                            }
                        }
                        finally
                        {
                            TriggerOnTransferEnd(TransferDirection.Receive);
                        }
                    }
                }
                finally
                {
                    // Runs even if reading throws, so connection events are detached and the
                    // message's request cleanup happens on failure too.
                    UnhookConnectionEvents(lResponse.DataConnection);
                    aResponseMessage.FinalizeRequest(lRequest);
                }
            }
        }

        /// <summary>
        /// These three handlers forward each request-level event to the channel's matching trigger
        /// with the same direction and count.
        /// </summary>
        private void HandleOnTransferStart(object aSender, TransferStartEventArgs ea)
        {
            TriggerOnTransferStart(ea.TransferDirection, ea.Total);
        }

        private void HandleOnTransferEnd(object aSender, TransferEndEventArgs ea)
        {
            TriggerOnTransferEnd(ea.TransferDirection);
        }

        private void HandleOnTransferProgress(object aSender, TransferProgressEventArgs ea)
        {
            TriggerOnTransferProgress(ea.TransferDirection, ea.Current);
        }

        /// <summary>
        /// Request object built by IntDispatch. It is its own IHttpHeader, so the header it reports
        /// through IHttpRequest is this object, whose indexer reads and writes the underlying HTTP
        /// header; the authentication fields only store what IntDispatch assigns.
        /// </summary>
        private class IpHttpClientRequest : HttpClientRequest, IHttpRequest, IHttpHeader
        {
            private bool fUsesAuthentication;
            private string fAuthUsername;
            private string fAuthPassword;

            public IpHttpClientRequest() : base()
            { }

            public string ContentType
            {
                get { return null; }
            }

            public string GetQueryString(string s)
            {
                return null;
            }

            string IHttpRequest.QueryString
            {
                get { return null; }
            }

            IHttpHeader IHttpRequest.Header
            {
                get { return this; }
            }

            public string TargetUrl
            {
                get { return this.Url.ToString(); }
                set { this.Url.Parse(value); }
            }

            /// <summary>
            /// Fixed to POST, matching the RequestType that IntDispatch sets.
            /// </summary>
            string IHttpRequest.Method
            {
                get { return "POST"; }
            }

            public string this[string aName]
            {
                get { return base.Header.GetHeaderValue(aName); }
                set { base.Header.SetHeaderValue(aName, value); }
            }

            bool IHttpRequest.UsesAuthentication
            {
                get { return fUsesAuthentication; }
                set { fUsesAuthentication = value; }
            }

            string IHttpRequest.AuthUsername
            {
                get { return fAuthUsername; }
                set { fAuthUsername = value; }
            }

            string IHttpRequest.AuthPassword
            {
                get { return fAuthPassword; }
                set { fAuthPassword = value; }
            }
        }
        #region IHttpRequest Members


        /// <summary>
        /// Reported as POST because IntDispatch builds every request as a POST.
        /// </summary>
        string IHttpRequest.Method
        {
            get { return "POST"; }
        }

        string IHttpRequest.TargetUrl
        {
            get
            {
                return this.TargetUrl;
            }
            set
            {
                this.TargetUrl = value;
            }
        }


        /// <summary>
        /// Derived from whether the HttpClient has a user name; assigning a value has no effect,
        /// since the user name alone decides it.
        /// </summary>
        bool IHttpRequest.UsesAuthentication
        {
            get
            {
                return !String.IsNullOrEmpty(fHttpClient.UserName);
            }
            set
            {
            }
        }

        /// <summary>
        /// User name and password are stored on the HttpClient, where IntDispatch reads them for
        /// each request.
        /// </summary>
        string IHttpRequest.AuthUsername
        {
            get
            {
                return fHttpClient.UserName;
            }
            set
            {
                fHttpClient.UserName = value;
            }
        }

        string IHttpRequest.AuthPassword
        {
            get
            {
                return fHttpClient.Password;
            }
            set
            {
                fHttpClient.Password = value;
            }
        }

        #endregion
    }
}
