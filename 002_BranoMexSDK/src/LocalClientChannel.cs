/*
 * Dispatches calls inside the process: the request stream goes to the assigned ILocalDispatch
 * server, and the stream it returns is read into the response message, with no network transport
 * and no before-send or after-receive stream triggers.
 */
using System;
using System.IO;
using System.ComponentModel;

namespace BranoMex.SDK
{
    [ClientChannel(false)]
    public class LocalClientChannel : ClientChannel, IMultiThreadAwareChannel
    {
        private ILocalDispatch fServer;

        /// <summary>
        /// The Dispatcher we are connected to
        /// </summary>
        [Category("Channel")]
        public ILocalDispatch Server
        {
            get { return fServer; }
            set { fServer = value; }
        }

        public override object Clone()
        {
            LocalClientChannel lResult;

            lResult = new LocalClientChannel();
            lResult.CopyProperties(this);
            return lResult;
        }

        protected override void CopyProperties(ClientChannel aSource)
        {
            LocalClientChannel lSource;

            lSource = aSource as LocalClientChannel;
            base.CopyProperties(aSource);
            // The clone shares the same server object, not a copy of it.
            this.Server = lSource.Server;
        }

        protected override void CheckChannelBusy()
        {
            // no checking here
        }

        protected override void IntDispatch(Stream aRequestStream, IMessage aResponseMessage)
        {
            Stream lStream;

            // Without a server the call fails before anything is dispatched.
            if (fServer == null)
                throw new Exception("No Server assigned.");
            fServer.Dispatch(aRequestStream, out lStream);
            aResponseMessage.InitializeRead(this);
            aResponseMessage.ReadFromStream(lStream);
        }

    }
}
