using System;

namespace BranoMex.SDK.Pooling
{
    /// <summary>
    /// Fully functional implementation of IObjectPool.
    /// </summary>
    public class ObjectPool<TItem> : BaseObjectPool<TItem>, ITypedObjectPool<TItem>
        where TItem : class, new()
    {
        /// <summary>
        /// Creates a new IObjectPool instance. 
        /// </summary>
       /// <param name="aBehavior">Behavior of pool which controls what to do when pool is fully withdrawn</param>
        /// <param name="anInitialSize">Initial size of the pool (anInitialSize)</param>
        /// <param name="aMaxSize">The max size of the pool</param>
        /// <param name="aWaitTimeOut">Wait time before timeout while waiting for an aquirable object in the pool</param>
        public ObjectPool(PoolBehavior aBehavior, int anInitialSize, int aMaxSize, int aWaitTimeOut) : 
            base(aBehavior, anInitialSize, aMaxSize, aWaitTimeOut)
        {
        }

        /// <summary>
        /// Creates a new IObjectPool instance. 
        /// </summary>
        public ObjectPool()
        {
        }

        #region ITypedObjectPool Members
        public Type ObjectType
        {
            get { return typeof(TItem); }
        }
        #endregion

        /// <summary>
        /// Needs no fields of this class, so it also works when called while the base constructor
        /// runs. The new() constraint supplies the parameterless constructor.
        /// </summary>
        protected override TItem OnCreateInstance()
        {
            return new TItem();
        }
    }
}
