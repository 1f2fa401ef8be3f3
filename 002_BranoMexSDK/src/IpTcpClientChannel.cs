/*
 * Exchanges length-prefixed messages with a server over TCP: each request goes out as a 4-byte
 * big-endian length followed by the body, and the reply is read back the same way and handed to
 * the response message. A new connection is opened per call unless KeepAlive left one in
 * fCurrentConnection from the previous call; Dispose releases that kept connection. If the
 * connection closes without a timeout, or a socket error occurs, the request is rewound and the
 * exchange is repeated once over a new connection.
 */
using System;
using System.IO;
using System.ComponentModel;
using BranoMex.SDK;
using BranoMex.SDK.Helpers;
using BranoMex.InternetPack;

namespace BranoMex.SDK
{
    [ClientChannel()]
    public class IpTcpClientChannel : IpClientChannel, System.IDisposable
    {
        private const int DEFAULT_PORT = 8090;
        private const string DEFAULT_HOSTNAME = "localhost";
        private const int DEFAULT_TIMEOUT = 60;

        private TcpClient fTcpClient;
        private int fPort;
        private string fHostname;
        private int fTimeout;
        private bool fTimeoutEnabled;
        private bool fKeepAlive;
        /// <summary>
        /// Connection left open by the previous dispatch when KeepAlive is on; IntDispatch takes it
        /// and clears the field, and its finally block stores a connection back only if it is still
        /// connected.
        /// </summary>
        private Connection fCurrentConnection;

        public IpTcpClientChannel()
            : base()
        {

            fTcpClient = new TcpClient();

            fPort = DEFAULT_PORT;
            fHostname = DEFAULT_HOSTNAME;
            fTimeout = DEFAULT_TIMEOUT;
            fTimeoutEnabled = true;
        }

        /// <summary>
        /// The underlying IpDotNet TcpClient
        /// </summary>
        public TcpClient TcpClient
        {
            get { return fTcpClient; }
        }

        /// <summary>
        /// The port to connect to
        /// </summary>
        public int Port
        {
            get { return fPort; }
            set { fPort = value; }
        }

        /// <summary>
        /// The server to connect to
        /// </summary>
        public string Hostname
        {
            get { return fHostname; }
            set { fHostname = value; }
        }

        /// <summary>
        /// The timeout for waiting for a response
        /// </summary>
        public int Timeout
        {
            get { return fTimeout; }
            set { fTimeout = value; }
        }

        /// <summary>
        /// Controls whether the timeout is activated or not
        /// </summary>
        public bool TimeoutEnabled
        {
            get { return fTimeoutEnabled; }
            set { fTimeoutEnabled = value; }
        }


        [DefaultValue(false), Category("Channel")]
        public bool KeepAlive
        {
            get { return fKeepAlive; }
            set { fKeepAlive = value; }
        }

        public override object Clone()
        {
            IpTcpClientChannel lResult;

            lResult = new IpTcpClientChannel();
            lResult.CopyProperties(this);
            return lResult;
        }

        protected override void CopyProperties(ClientChannel aSource)
        {
            IpTcpClientChannel lSource;

            lSource = aSource as IpTcpClientChannel;
            base.CopyProperties(aSource);
            // Only settings are copied; the clone keeps its own TcpClient and starts without a
            // kept connection.
            this.Hostname = lSource.Hostname;
            this.Port = lSource.Port;
            this.KeepAlive = lSource.KeepAlive;
            this.Timeout = lSource.Timeout;
            this.TimeoutEnabled = lSource.TimeoutEnabled;
        }

        protected override void IntDispatch(Stream aRequestStream, IMessage aResponseMessage)
        {
            Connection lConnection;
            byte[] lBuffer;
            int lRequestLength;
            int lResultLength;
            Stream lStream;

            if (fCurrentConnection != null)
            {
                lConnection = fCurrentConnection;
                fCurrentConnection = null;
            }
            else
                lConnection = TcpClient.Connect(Hostname, Port);
            HookUpConnectionEvents(lConnection);
            try
            {
                // Timeout settings are applied on every call, so changes take effect from the next
                // dispatch, including on a kept connection.
                lConnection.TimeoutEnabled = TimeoutEnabled;
                lConnection.Timeout = Timeout;
                // This four-byte buffer holds the outgoing length prefix and is then reused for
                // the incoming one.
                lBuffer = new byte[4];
                TriggerBeforeSendStream(ref aRequestStream);
                // Example: a 300-byte request gives the prefix bytes 00 00 01 2C, and the send
                // transfer total is 304.
                lRequestLength = (int)aRequestStream.Length;
                BinHelpers.Int32ToBigEndianBuffer(lRequestLength, lBuffer);
                try
                {
                    lConnection.Send(lBuffer, 0, 4);
                    TriggerOnTransferStart(TransferDirection.Send, lRequestLength + 4);
                    lConnection.SendFromStream(aRequestStream, lRequestLength);
                    TriggerOnTransferEnd(TransferDirection.Send);
                    // Fewer than four reply bytes count as a closed connection; the exception
                    // records whether a timeout caused it, which decides the retry below.
                    if (lConnection.Receive(lBuffer, 0, 4) != 4)
                        throw new ConnectionClosedException(lConnection.TimedOut);
                }
                catch (ConnectionClosedException ex)
                {
                    // After closing our side, a non-timeout close leads to one more full exchange
                    // on a new connection with the request rewound; a short read there rethrows
                    // the first exception, and a timeout is rethrown at once.
                    if (lConnection.Connected)
                        (lConnection as Stream).Close();
                    if (!ex.Timeout)
                    {
                        aRequestStream.Position = 0;
                        lConnection = TcpClient.Connect(Hostname, Port);
                        lConnection.Send(lBuffer, 0, 4);
                        TriggerOnTransferStart(TransferDirection.Send, lRequestLength + 4);
                        lConnection.SendFromStream(aRequestStream, lRequestLength);
                        TriggerOnTransferEnd(TransferDirection.Send);
                        if (lConnection.Receive(lBuffer, 0, 4) != 4)
                            throw;
                    }
                    else
                        throw;
                }
                catch (System.Net.Sockets.SocketException)
                {
                    // Socket errors get the same single retry on a new connection regardless of
                    // timeouts; a short read in the retry ends in a general exception.
                    if (lConnection.Connected)
                        (lConnection as Stream).Close();
                    aRequestStream.Position = 0;
                    lConnection = TcpClient.Connect(Hostname, Port);
                    lConnection.Send(lBuffer, 0, 4);
                    TriggerOnTransferStart(TransferDirection.Send, lRequestLength + 4);
                    lConnection.SendFromStream(aRequestStream, lRequestLength);
                    TriggerOnTransferEnd(TransferDirection.Send);
                    if (lConnection.Receive(lBuffer, 0, 4) != 4)
                        throw new Exception("Connection closed unexpectedly.");
                }
                // The reply length decoded from the big-endian prefix limits how much of the
                // connection is read as the response.
                lResultLength = BinHelpers.Int32FromBigEndianBuffer(lBuffer);
                using (lStream = new BoundIncomingStream(lConnection, lResultLength))
                {
                    lConnection.ResetStatistics();
                    TriggerOnTransferStart(TransferDirection.Receive, lResultLength);
                    try
                    {
                        aResponseMessage.InitializeRead(this);
                        // An after-receive handler needs a stream it can replace, so exactly the
                        // announced length is copied into a new stream first; otherwise the
                        // message reads straight from the connection.
                        if (this.HasAfterReceiveStream)
                        {
                            Stream lNewStream;

                            lNewStream = lStream.ReadFromStreamToNewStream(lResultLength);
                            TriggerAfterReceiveStream(ref lNewStream);
                            aResponseMessage.ReadFromStream(lNewStream);
                        }
                        else
                            aResponseMessage.ReadFromStream(lStream);
                    }
                    finally
                    {
                        TriggerOnTransferEnd(TransferDirection.Receive);
                    }
                }
            }
            finally
            {
                UnhookConnectionEvents(lConnection);
                // The connection is kept for the next call only with KeepAlive on and the socket
                // still connected; otherwise it is disposed here.
                if (fKeepAlive && lConnection.Connected)
                    fCurrentConnection = lConnection;
                else
                    lConnection.Dispose();
            }
        }

        public void Dispose()
        {
            // Releases only a kept connection; with none kept there is nothing to free.
            if (fCurrentConnection != null)
                fCurrentConnection.Dispose();
        }
    }
}
