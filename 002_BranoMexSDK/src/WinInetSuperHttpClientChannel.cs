/*
 * Provides the HTTP transport for SuperHttpClientChannel. Each DispatchHttpRequest posts a byte
 * array to the target URL and returns the whole response body as a byte array. The current web
 * request is kept in one of two slots, one for the waiting thread and one for the dispatch thread,
 * so CancelRequest can abort the matching call. Deactivate clears both slots.
 */
using System.IO;
using System.Net;
using System.ComponentModel;

using BranoMex.SDK.Helpers;

namespace BranoMex.SDK {
    [ClientChannelAttribute]
    public class WinInetSuperHttpClientChannel : SuperHttpClientChannel {
        private const string DEFAULT_USER_AGENT = "BranoMex SDK for .NET Client";
        private const string DEFAULT_TARGET_URL = "http://localhost:8099/bin";

        private string fTargetUrl;
        private string fUserAgent;

        private HttpWebRequest fRequestDispatch;
        private HttpWebRequest fRequestWait;

        public WinInetSuperHttpClientChannel() {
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

        [DefaultValue(DEFAULT_USER_AGENT), Category("Channel")]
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

        public override object Clone()
        {
            WinInetSuperHttpClientChannel aChannel = new WinInetSuperHttpClientChannel();
            aChannel.CopyProperties(this);
            return aChannel;
        }

        /// <summary>
        /// The source must be a WinInetSuperHttpClientChannel; the fields are copied directly after
        /// the base properties.
        /// </summary>
        protected override void CopyProperties(ClientChannel aSource)
        {
            WinInetSuperHttpClientChannel aChannel = aSource as WinInetSuperHttpClientChannel;
            base.CopyProperties(aSource);
            this.fTargetUrl = aChannel.fTargetUrl;
            this.fUserAgent = aChannel.fUserAgent;
        }

        protected override void Activate()
        {
            base.Activate();
        }

        protected override void Deactivate()
        {
            base.Deactivate();
            fRequestWait = null;
            fRequestDispatch = null;
        }

        /// <summary>
        /// Aborting makes the blocked GetRequestStream or GetResponse on the other thread throw a
        /// WebException. Any exception from Abort itself is swallowed, so cancelling never throws.
        /// </summary>
        protected override void CancelRequest(bool aWaitingThread)
        {
            try
            {
                if (aWaitingThread)
                {
                    if (fRequestWait != null)
                        fRequestWait.Abort();
                }
                else
                    if (fRequestDispatch != null)
                        fRequestDispatch.Abort();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Blocking POST of aRequest; aResponse is assigned only when the whole body has been read,
        /// otherwise the exception propagates.
        /// </summary>
        protected override void DispatchHttpRequest(bool aWaitingThread, byte[] aRequest, out byte[] aResponse)
        {
            HttpWebRequest aWebRequest = (HttpWebRequest)WebRequest.Create(fTargetUrl);

            aWebRequest.KeepAlive = true;
            aWebRequest.UserAgent = this.UserAgent;
            aWebRequest.Method = "POST";
            // HttpWebRequest.Timeout is in milliseconds and applies to GetRequestStream and
            // GetResponse.
            aWebRequest.Timeout = HttpTimeout;
            // The request is stored before any I/O, so a cancel during connect, send or receive
            // can abort it.
            if (aWaitingThread)
                fRequestWait = aWebRequest;
            else
                fRequestDispatch = aWebRequest;
            aWebRequest.AllowAutoRedirect = true;
            aWebRequest.ContentType = "application/octet-stream";
            aWebRequest.ContentLength = aRequest.Length;
            using (Stream aWebRequestStream = aWebRequest.GetRequestStream()) {
                aWebRequestStream.Write(aRequest, 0, aRequest.Length);
            }
            // An error status throws a WebException here; unlike WinInetHttpClientChannel, no
            // error body is read.
            WebResponse aWebResponse = aWebRequest.GetResponse();
            try
            {
                using (Stream aWebResponseStream = aWebResponse.GetResponseStream())
                    using (MemoryStream aTempStream = new MemoryStream())
                    {
                        StreamHelpers.CopyFromStreamToStream(aWebResponseStream, aTempStream);
                        aResponse = aTempStream.ToArray();
                    }
            }
            finally
            {
                aWebResponse.Close();
            }
        }

    }
}
