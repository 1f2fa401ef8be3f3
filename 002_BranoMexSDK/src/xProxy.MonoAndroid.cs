/*
 * Holds the message and client channel that a proxy's calls go through, and supplies each call
 * with an interface name and a message. The interface name is the override when one is set,
 * otherwise whatever a derived class returns from __GetInterfaceName. The message is either the
 * shared one or a clone, depending on CloneMessage, while AsyncProxy always hands out a clone.
 */
using System;
using BranoMex.SDK;

namespace BranoMex.SDK
{
    public abstract class Proxy : IROProxy
    {
        private IMessage fMessage;
        private IClientChannel fClientChannel;

        private string fOverridenInterfaceName;
        private bool fCloneMessage = false;

        #region Constructor
        public Proxy(IMessage iMessage, IClientChannel iClientChannel)
        {
            fMessage = iMessage;
            fClientChannel = iClientChannel;
            // An empty ClientID is replaced with a new random one on the passed message itself, so
            // every holder of that message sees the new ID; a null message throws here.
            if (fMessage.ClientID == Guid.Empty)
            {
              fMessage.ClientID = Guid.NewGuid();
            }
        }
        #endregion
        #region Constructor
        public Proxy(IRemoteService aRemoteService) : this(aRemoteService.Message, aRemoteService.Channel)
        {
            // CloneMessage is copied from the service here, but the overload that also takes an
            // interface name does not copy it, so there it stays false.
            fCloneMessage = aRemoteService.CloneMessage;
        }
        #endregion

        #region Constructor
        public Proxy(IMessage iMessage, IClientChannel iClientChannel, string aOverrideInterfaceName) : this(iMessage, iClientChannel)
        {
            fOverridenInterfaceName = aOverrideInterfaceName;
        }
        #endregion
        #region Constructor
        public Proxy(IRemoteService aRemoteService, string aOverrideInterfaceName) : this(aRemoteService.Message, aRemoteService.Channel)
        {
            fOverridenInterfaceName = aOverrideInterfaceName;
        }
        #endregion

        [CLSCompliant(false)]
        public IMessage __Message
        {
            get
            {
                return fMessage;
            }
        }

        [CLSCompliant(false)]
        public IClientChannel __ClientChannel
        {
            get
            {
                return fClientChannel;
            }
        }

        public string OverridenInterfaceName
        {
            get { return fOverridenInterfaceName; }
            set { fOverridenInterfaceName = value;  }
        }
        [CLSCompliant(false)]
        protected string __GetActiveInterfaceName()
        {
            // Any non-null override, even an empty string, takes precedence over the derived
            // class's name.
            if (fOverridenInterfaceName != null)
                return fOverridenInterfaceName;
            return __GetInterfaceName();
        }

        [CLSCompliant(false)]
        protected virtual string __GetInterfaceName()
        {
            // With no override set and no derived override, the active interface name is null.
            return null;
        }
        #region IROProxy Members

        bool IROProxy.CloneMessage
        {
            get
            {
                return fCloneMessage;
            }
            set
            {
                fCloneMessage = value;
            }
        }
        #endregion


        [CLSCompliant(false)]
        protected virtual IMessage __GetMessage()
        {
            // With cloning off, every call gets the same message object.
            return fCloneMessage ? fMessage.Clone() : fMessage;
        }

    }

    public abstract class AsyncProxy : Proxy
    {
        #region Constructor
        public AsyncProxy(IMessage iMessage, IClientChannel iClientChannel) : base(iMessage, iClientChannel)
        {
        }

        public AsyncProxy(IRemoteService aRemoteService) : base(aRemoteService) {}
        #endregion
        #region Constructor
        public AsyncProxy(IMessage iMessage, IClientChannel iClientChannel, string aOverrideInterfaceName) : base(iMessage, iClientChannel, aOverrideInterfaceName)
        {
        }
        #endregion

        public AsyncProxy(IRemoteService aRemoteService, string aOverrideInterfaceName) : base(aRemoteService, aOverrideInterfaceName) {}
        
        #region Message

        [CLSCompliant(false)]
        protected override IMessage __GetMessage()
        {
            // Clones on every call regardless of the CloneMessage flag, so async calls never
            // receive the stored message itself.
            return __Message.Clone();
        }
 
        #endregion
    }

}
