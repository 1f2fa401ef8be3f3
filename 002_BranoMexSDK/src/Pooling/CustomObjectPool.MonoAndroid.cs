using System;

namespace BranoMex.SDK.Pooling
{
    /// <summary>
    /// An ObjectPool that allows for behavior to be easily customized via a delegate
    /// </summary>
    public class CustomObjectPool<TItem> : BaseObjectPool<TItem>
        where TItem : class
    {
        /// <summary>
        /// Holds a single delegate, not a list of handlers.
        /// </summary>
        private CreateInstanceEventHandler<TItem> fCreateInstance;

        /// <summary>
        /// Creates a new CustomObjectpool instance. 
        /// </summary>
        public CustomObjectPool(CreateInstanceEventHandler<TItem> aCreateInstanceEventHandler, PoolBehavior aBehavior, int aInitialSize) : this(aCreateInstanceEventHandler, aBehavior, aInitialSize, -1, -1)
        {
        }


         /// <summary>
        /// Creates a new CustomObjectpool instance. 
        /// </summary>
       /// <param name="aBehavior">Behavior of pool which controls what to do when pool is fully withdrawn</param>
        /// <param name="aInitialSize">Initial size of the pool</param>
        /// <param name="aCreateInstanceEventHandler">Delegate, which creates a new instance of this item type</param>
        /// <param name="aMaxSize">The max size of the pool</param>
        /// <param name="aWaitTimeOut">Wait time before timeout while waiting for an aquirable object in the pool</param>
        public CustomObjectPool(CreateInstanceEventHandler<TItem> aCreateInstanceEventHandler, PoolBehavior aBehavior, int aInitialSize, int aMaxSize, int aWaitTimeOut)
            : base(aBehavior, 0, aMaxSize, aWaitTimeOut)
        {
            fCreateInstance = aCreateInstanceEventHandler;
            this.Resize(aInitialSize, false);
        }

        /// <summary>
        /// Creates a new CustomObjectpool instance. 
        /// </summary>
        public CustomObjectPool(CreateInstanceEventHandler<TItem> aCreateInstanceEventHandler)
        {
            fCreateInstance = aCreateInstanceEventHandler;
        }

        #region CreateInstance EventHandler

        /// <summary>
        /// The delegate to be called to create the a new instance of the corresponding item type
        /// </summary>
        public event CreateInstanceEventHandler<TItem> CreateInstance
        {
            // Add replaces any earlier handler. Remove clears it whatever handler is passed.
            add { fCreateInstance = value; }
            remove { fCreateInstance = null; }
        }

        protected override TItem OnCreateInstance()
        {
            // Without a delegate, items are null. They are still counted as acquired and added by
            // Resize.
            if (fCreateInstance == null)
            {
                return default(TItem);
            }
            else
            {
                return fCreateInstance();
            }
        } 
        #endregion
    }
}
