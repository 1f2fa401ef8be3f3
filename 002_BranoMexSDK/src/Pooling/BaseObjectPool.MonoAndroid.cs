/*
 * Keeps a reusable set of TItem items that callers borrow with AcquireInstance and then hand back
 * with ReleaseInstance or discard with DropInstance. When no idle item is cached, a new one comes
 * from the derived class's OnCreateInstance. Idle items sit in a linked list and a counter tracks
 * the ones on loan, both guarded by one lock object, so PoolSize is idle plus acquired. A positive
 * MaxPoolSize adds a semaphore with one slot per allowed loan, and Behavior decides whether a
 * caller blocks, times out and throws, or gets null when no slot frees up. A maximum of zero or
 * less removes the semaphore and leaves the pool unbounded.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading;
using BranoMex.SDK.Exceptions;

namespace BranoMex.SDK.Pooling
{
    /// <summary>
    /// Base class for all object pools. 
    /// </summary>
    public abstract class BaseObjectPool<TItem> : IObjectPool<TItem>, IDisposable, IEnumerable, IEnumerator
        where TItem : class
    {
        /// <summary>
        /// Guards the idle list and the loan counter in acquire, release, resize, exposure and the
        /// two count properties.
        /// </summary>
        private object fLock;
        private LinkedList<TItem> fInstances;
        private IEnumerator fInstancesEnumerator;

        private int fAcquiredInstancesCount;
        private int fMaxPoolSize;
        private int fWaitTimeOut;
        private PoolBehavior fBehavior;

        /// <summary>
        /// Exists only while MaxPoolSize is positive, and its free count is the number of further
        /// loans allowed; null means no limit, which is why release checks it before use.
        /// </summary>
        private Semaphore Semaphore;

        #region Abstract methods
        protected abstract TItem OnCreateInstance();
        #endregion

        #region IDisposable implementation
        public void Dispose()
        {
            // The semaphore is closed and set to null before the FinalizePool hook runs; this
            // method itself leaves the idle list as it is.
            CloseSemaphore();
            FinalizePool();
        } 
        #endregion

        #region Constructor
        /// <summary>
        /// MaxPoolSize is set through its property, so a positive aMaxSize creates the semaphore
        /// with every slot free, since nothing is on loan yet. InitializePool runs last and from
        /// inside this constructor, so an override executes before any derived constructor body.
        /// </summary>
        public BaseObjectPool(PoolBehavior aBehavior, int anInitialSize, int aMaxSize, int aWaitTimeOut)
        {
            fLock = new object();

            AcquiredInstancesCount = 0;
            Instances = new LinkedList<TItem>();
            fInstancesEnumerator = null;

            MaxPoolSize = aMaxSize;
            WaitTimeOut = aWaitTimeOut;
            Behavior = aBehavior;

            InitializePool();
        }
        #endregion

        #region Constructor
        /// <summary>
        /// Creates a new IObjectPool instance. 
        /// </summary>
        public BaseObjectPool() : this(PoolBehavior.Wait, 0, 0, -1)
        {
        }
        #endregion

        #region Method implementations

        public TItem AcquireInstance()
        {
            TItem T = default(TItem);

            bool result;

            if (MaxPoolSize > 0)
            {
                if (Behavior == PoolBehavior.Wait)
                {
                    // Wait ignores WaitTimeOut and blocks until a slot is released. The wait
                    // happens before fLock is taken, so a blocked caller does not hold up
                    // ReleaseInstance, which needs that lock to free a slot.
                    result = Semaphore.WaitOne(-1, false);
                }
                else
                {
                    result = Semaphore.WaitOne(WaitTimeOut, false);
                }
            }
            else
            {
                result = true;
            }

            // Only a timed wait can end here with false: IgnoreAndReturn gives null and every
            // other behavior throws.
            if (!result)
            {
                if (Behavior == PoolBehavior.IgnoreAndReturn)
                {
                    return default(TItem);
                }
                else
                {
                    throw new NoFreeObjectsInPoolException("All objects are currently acquired");
                }
            }

            lock (fLock)
            {
                if (NonAcquiredInstancesCount > 0)
                {
                    // Takes from the front, where returned items are put, so the most recently
                    // returned item is reused first.
                    T = Instances.First.Value;
                    fInstances.RemoveFirst();
                }
                else
                {
                    try
                    {
                        T = OnCreateInstance();
                    }
                    catch
                    {
                        // The slot taken above is given back when the factory fails.
                        if (this.Semaphore != null)
                        {
                            this.Semaphore.Release();
                        }
                        throw;
                    }
                }

                this.fAcquiredInstancesCount++;
            }

            return T;
        }

        /// <summary>
        /// Clears this object pool by dropping all objects. 
        /// </summary>
        public void Clear()
        {
            // Passing false keeps MaxPoolSize and the semaphore as they are and removes idle items
            // only, while items on loan stay counted.
            this.Resize(0, false);
        }

        public void ReleaseInstance(TItem anItem)
        {
            InternalReleaseInstance(anItem, true);
        }

        public void DropInstance(TItem anItem)
        {
            InternalReleaseInstance(anItem, false);
        }

        public int Resize(int aNewSize, bool ResetMaxPoolSize)
        {
            if (aNewSize > MaxPoolSize && !ResetMaxPoolSize && MaxPoolSize > 0)
            {
                throw new Exception(String.Format("This pool cannot have more than {0} elements", MaxPoolSize));
            }

            int CurrentSize = this.PoolSize;

            if (aNewSize == CurrentSize && !ResetMaxPoolSize)
            {
                return CurrentSize;
            }

            if (ResetMaxPoolSize)
            {
                // Goes through the property: a positive size rebuilds the semaphore with aNewSize
                // minus the loan count as free slots and throws if more than that are on loan;
                // zero or less makes the pool unbounded.
                this.MaxPoolSize = aNewSize;
            }

            lock (fLock)
            {
                if (aNewSize > CurrentSize)
                {
                    for (int n = CurrentSize; n < aNewSize; n++)
                    {
                        // Only the gap between the new size and the idle-plus-acquired total is
                        // created, and the new items join as idle ones.
                        fInstances.AddLast(OnCreateInstance());
                    }
                }
                else
                {
                    // Only idle items can go, taken from the end, so items on loan can keep the
                    // result above aNewSize: 3 idle and 2 acquired with aNewSize 1 removes all 3
                    // idle and returns 2.
                    while (PoolSize > aNewSize && fInstances.Count > 0)
                    {
                        fInstances.RemoveLast();
                    }
                }
            }

            return PoolSize;
        }

        #endregion

        #region Properties

        public int AcquiredInstancesCount
        {
            get { return fAcquiredInstancesCount; }
            private set { fAcquiredInstancesCount = value; }
        }

        public PoolBehavior Behavior
        {
            get { return fBehavior; }
            set { fBehavior = value; }
        }

        public int MaxPoolSize
        {
            get
            {
                return fMaxPoolSize;
            }
            set
            {
                if (value > 0)
                {
                    if (MaxPoolSize != value)
                    {
                        // A refused value leaves the maximum and the semaphore as they were.
                        int nInitialCount = value - AcquiredInstancesCount;
                        if (nInitialCount < 0)
                        {
                            throw new ArgumentOutOfRangeException("MaxPoolSize", String.Format("More objects are already acquired from pool ({0}) than new value of MaxPoolSize is ({1})", PoolSize, value));
                        }
                        this.fMaxPoolSize = value;
                        this.CloseSemaphore();

                        // Example: raising the limit to 10 while 4 items are on loan gives a
                        // semaphore with 6 of its 10 slots free.
                        this.Semaphore = new Semaphore(nInitialCount, value);
                    }
                }
                else
                {
                    // Zero or a negative value stores -1 and drops the semaphore, which
                    // AcquireInstance treats as no limit.
                    fMaxPoolSize = -1;
                    this.CloseSemaphore();
                }
            }
        }

        public int NonAcquiredInstancesCount
        {
            get
            {
                int r;

                lock (fLock)
                {
                    r = fInstances.Count;
                }
                
                return r;
            }
        }

        public int PoolSize
        {
            get
            {
                int r;

                lock (fLock)
                {
                    r = fInstances.Count + fAcquiredInstancesCount;
                }

                return r;
            }
        }

        public int WaitTimeOut
        {
            get { return fWaitTimeOut; }
            set { fWaitTimeOut = value; }
        }
        #endregion

        #region IEnumerator members

        /// <summary>
        /// Created lazily and kept between calls, so MoveNext and Current share one position over
        /// the idle list until Reset.
        /// </summary>
        private IEnumerator InstancesEnumerator
        {
            get
            {
                if (fInstancesEnumerator == null)
                {
                    fInstancesEnumerator = Instances.GetEnumerator();
                }

                return fInstancesEnumerator;
            }
        }

        public object Current
        {
            get { return InstancesEnumerator.Current; }
        }

        public bool MoveNext()
        {
            return InstancesEnumerator.MoveNext();
        }

        public void Reset()
        {
            // A new enumerator is taken on the next use, so Reset also rewinds after the list
            // has changed.
            fInstancesEnumerator = null;
        }
        #endregion

        #region IEnumerable members

        /// <summary>
        /// Returns the enumerator over cached non acquired items. Pool must be locked first.
        /// </summary>
        /// <returns>Enumerator over cached non acquired items.</returns>
        public IEnumerator GetEnumerator()
        {
            // Unlike the pool's own IEnumerator members, each call returns a fresh enumerator over
            // the idle list.
            return Instances.GetEnumerator();
        }

        /// <summary>
        /// Exposes cached non acquired items to underlying delegate.
        /// It is guaranteed that no more items will be acquired from this object pool and return to it while exposing.
        /// </summary>
        /// <param name="aDelegate">Delegate, which can use cached non acquired items.</param>
        public void ExposeNonAcquiredInstances(ExposeNonAcquiredInstancesDelegate<TItem> aDelegate)
        {
            // The delegate runs while fLock is held, so acquire, release and resize on other
            // threads wait until it returns; a null delegate only takes and drops the lock.
            lock (fLock)
            {
                if (aDelegate != null)
                {
                    aDelegate(Instances);
                }
            }
        }
        #endregion

        protected LinkedList<TItem> Instances
        {
            get { return fInstances; }
            private set { fInstances = value; }
        }

        #region Overridables
        protected virtual void InitializePool()
        {
        }

        protected virtual void FinalizePool()
        {
        }
        #endregion

        #region Private methods

        private void CloseSemaphore()
        {
            if (this.Semaphore != null)
            {
                this.Semaphore.Close();
            }

            this.Semaphore = null;
        }

        /// <summary>
        /// ReleaseInstance passes true to put the item back as idle, and DropInstance passes false
        /// so the item is forgotten while its loan and slot are still given back. A null item
        /// changes nothing.
        /// </summary>
        private void InternalReleaseInstance(TItem anItem, bool doReturn)
        {
            if (anItem == null)
            {
                return;
            }

            lock (fLock)
            {
                if (doReturn)
                {
                    this.Instances.AddFirst(anItem);
                }

                if (fAcquiredInstancesCount > 0)
                {
                    fAcquiredInstancesCount--;
                }

                if (this.Semaphore != null)
                {
                    this.Semaphore.Release();
                }
            }
        }
        #endregion
    }
}
