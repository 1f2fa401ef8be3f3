/*
 * Sends each request over a named pipe opened per call on fServer and fPath. It writes a 4-byte
 * length and then the body, reads a 4-byte reply length, and copies that many bytes into a
 * Types.Binary buffer. That buffer is rewound and given to the response message. NetworkByteOrder
 * picks big-endian or Int32ToBuffer encoding for both length fields, so it must match the server.
 * The pipe is disposed when each call ends.
 */
using System.IO;
using System.ComponentModel;
using BranoMex.SDK.Helpers;
using BranoMex.SDK.Native;

namespace BranoMex.SDK
{
    [ClientChannel()]
    public class NamedPipeClientChannel : ClientChannel
    {
        private const string DEFAULT_SERVER = ".";
        private const string DEFAULT_PATH = "DefaultServer";
        private const bool DEFAULT_NETWORKBYTEORDER = true;

        private string fServer = DEFAULT_SERVER;
        private string fPath = DEFAULT_PATH;
        private bool fNetworkByteOrder = DEFAULT_NETWORKBYTEORDER;

        /// <summary>
        /// The Server to connect to
        /// </summary>
        [DefaultValue(DEFAULT_SERVER), Category("Channel")]
        public string Server
        {
            get { return fServer; }
            set { fServer = value; }
        }

        /// <summary>
        /// The Path on the Server to connect to
        /// </summary>
        [DefaultValue(DEFAULT_PATH), Category("Channel")]
        public string Path
        {
            get { return fPath; }
            set { fPath = value; }
        }

        /// <summary>
        /// Indicates whether to send sizes in NBO
        /// </summary>
        [DefaultValue(DEFAULT_NETWORKBYTEORDER), Category("Channel")]
        public bool NetworkByteOrder
        {
            get { return fNetworkByteOrder; }
            set { fNetworkByteOrder = value; }
        }

        public override object Clone()
        {
            NamedPipeClientChannel lResult;

            lResult = new NamedPipeClientChannel();
            lResult.CopyProperties(this);
            return lResult;
        }

        protected override void CopyProperties(ClientChannel aSource)
        {
            NamedPipeClientChannel lSource;

            lSource = aSource as NamedPipeClientChannel;
            base.CopyProperties(aSource);
            // NetworkByteOrder is copied along with the server and path.
            this.fServer = lSource.fServer;
            this.fPath = lSource.fPath;
            this.fNetworkByteOrder = lSource.fNetworkByteOrder;
        }

		public NamedPipeClientChannel() : base()
		{

		}

		protected override void IntDispatch(Stream aRequestStream, IMessage aResponseMessage)
		{
			Stream lStream;
			byte[] lBuffer;
			Stream lResult;

			// A new pipe connection per dispatch; the using block closes it even when sending or
			// reading throws.
			using (lStream = NativePipeImplementation.GetServices().Connect(fServer, fPath))
			{
				TriggerBeforeSendStream(ref aRequestStream);
				lBuffer = new byte[4];
				// The same flag decodes the reply length in the copy below, so both directions use
				// one byte order.
				if (NetworkByteOrder)
					BinHelpers.Int32ToBigEndianBuffer((int)aRequestStream.Length, lBuffer);
				else
					BinHelpers.Int32ToBuffer((int)aRequestStream.Length, lBuffer);
				lStream.Write(lBuffer, 0, 4);
				// Rewound after the length is taken, because the before-send handler or whatever
				// wrote the stream may leave it at its end.
				aRequestStream.Position = 0;
				aRequestStream.CopyFromStreamToStream(lStream);
				try
				{
					lStream.Read(lBuffer, 0, 4);
				}
				catch (IOException)
				{ }
				lResult = new Types.Binary();
				aResponseMessage.InitializeRead(this);
				try
				{
					// The decoded reply length sets how many bytes are copied from the pipe into
					// the result buffer.
					lStream.CopyFromStreamToStream(lResult, (NetworkByteOrder) ? BinHelpers.Int32FromBigEndianBuffer(lBuffer) : BinHelpers.Int32FromBuffer(lBuffer));
				}
				catch (IOException)
				{ }
				// Copying leaves the buffer at its end; it is rewound before the after-receive
				// handler and the message read it.
				lResult.Position = 0;
				TriggerAfterReceiveStream(ref lResult);
				aResponseMessage.ReadFromStream(lResult);
			}
		}
	}
}
