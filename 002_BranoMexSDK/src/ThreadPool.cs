/*
 * A worker pool that grows on demand: QueueItem enqueues a callback and releases one semaphore
 * permit, and each PooledThread waits on that semaphore, dequeues one callback and runs it. The
 * queue, thread list and semaphore live on ThreadPool and are shared with its threads, each
 * collection guarded by locking it. Disposing the pool stops every registered thread and waits
 * until all have left the list.
 */
using System;
using System.Threading;
using System.Collections.Generic;
using System.ComponentModel;
using System.Security;
using System.Security.Permissions;

namespace BranoMex.SDK
{
	public class SuperChannelException : Exception
	{
		public SuperChannelException(string aMsg) : base(aMsg)	
		{
		}
	}

	public class SuperChannelTooLargeException : SuperChannelException
	{
		public SuperChannelTooLargeException(string aMsg):base(aMsg)	
		{
		}
	}
   
    public class PooledThread : IDisposable
    {
		private Thread fThread;
		private ThreadPool fOwner;
		/// <summary>
		/// Checked only between callbacks, so Stop takes effect after the running callback returns
		/// and the thread next wakes from the semaphore.
		/// </summary>
		private bool fStop;

		public PooledThread(ThreadPool aOwner)
		{
			fOwner = aOwner;
				fThread = new Thread(ThreadMain);
			fThread.IsBackground = true;
			fThread.Start();
		}

		public void Stop()
		{
			fStop = true;
		}

		private void ThreadMain()
		{
			lock(fOwner.fThreads)
			{
				fOwner.fThreads.Add(this);
			}

			try
			{
				while (!fStop)
				{
                    fOwner.fSemaphore.WaitOne();
					ThreadPoolCallback loCurrent;
					lock(fOwner.fQueue)
					{
						if (fOwner.fQueue.Count > 0)
							loCurrent = fOwner.fQueue.Dequeue();
						else
							loCurrent = null;
					}
					// A wake with an empty queue yields null and just loops; ReleaseThreads uses
					// such wakes to let stopped threads see their flag.
					if (loCurrent != null)
					{
						fOwner.AdjustWorkingCount(true);
						
						// Exceptions from callbacks are swallowed, so one failing item does not
						// end the worker.
						try
						{
							loCurrent(fOwner);
						}
						catch
						{
							// continue
						}
						fOwner.AdjustWorkingCount(false);
					}
				}
			}
			finally
			{
				lock(fOwner.fThreads)
				{
					fOwner.fThreads.Remove(this);
				}
			}
		}

        public void Dispose()
        {
            this.Stop();
        }
    }

	public class ThreadPool : Component
    {
        private int fMaxThreads;
        private int fMaxQueue;
        private int fPoolThreads;
        private int fThreadCount;
        private int fWorkingCount;
        internal Semaphore fSemaphore;
		internal List<PooledThread> fThreads;
		internal Queue<ThreadPoolCallback> fQueue;

		internal void AdjustWorkingCount(bool aIncrement)
		{
			if (aIncrement)
				Interlocked.Increment(ref fWorkingCount);
			else
				Interlocked.Decrement(ref fWorkingCount);
		}
		
		[DefaultValue(15)]
        [Category("Thread Pool")]
		public int MaxQueue
        {
            get { return this.fMaxQueue; }
            set { this.fMaxQueue = value; }
        }

        [Category("Max Threads")]
        [DefaultValue(10)]
        public int MaxThread
        {
            get { return this.fMaxThreads; }
            set { this.fMaxThreads = value; }
        }

        [DefaultValue(5)]
        [Category("Thread Pool")]
        public int PoolThreads
        {
            get { return this.fPoolThreads; }
            set { this.fPoolThreads = value; }
        }

		public int GetCurrentQueueSize()
		{
			int llQueueSize;
			lock(fQueue)
			{
				llQueueSize = fQueue.Count;
			}

			return llQueueSize;
		}

        public void QueueItem(ThreadPoolCallback Callback)
        {
            int liTargetCount;

			lock(fQueue)
			{
				// The target counts queued items, running items and this new one; e.g. 2 queued
				// and 1 running give 4, so with 3 threads a fourth is started.
				liTargetCount = fQueue.Count + fWorkingCount + 1;

				// With the defaults the limit is 15 times 10, so the call throws once the target
				// reaches 150.
				if (liTargetCount >= fMaxQueue * fMaxThreads)
					throw new Exception("Not enough threads available for request");

				// Past PoolThreads threads the target is halved, so growth slows: with 6 threads,
				// 5 queued and 6 running, 12 becomes 6 and a seventh thread still starts.
				if (fThreadCount > fPoolThreads)
					liTargetCount = liTargetCount / 2;
				if ((liTargetCount >= fThreadCount) && (fThreadCount < fMaxThreads))
				{
					fThreadCount++;
					new PooledThread(this);
				}

				fQueue.Enqueue(Callback);
				fSemaphore.Release();
			}
        }

        public ThreadPool()
        {
            // Starts with no permits, so workers block until the first item is queued.
            fSemaphore = new Semaphore(0, int.MaxValue);
            fQueue = new Queue<ThreadPoolCallback>();
            fThreads = new List<PooledThread>();

            fMaxQueue = 15;
            fMaxThreads = 10;
            fPoolThreads = 5;
        }

		private void ReleaseThreads()
		{
			bool llLoop = true;
			while (llLoop)
			{
				lock(fThreads)
				{
					// One permit per thread wakes it to see its stop flag; the loop repeats every
					// 10 ms until all threads have removed themselves in their finally blocks.
					for (int i = fThreads.Count - 1; i >= 0; i--)
					{
						fThreads[i].Stop();
						fSemaphore.Release();
					}

					llLoop = fThreads.Count != 0;
				}

				if (llLoop)
					Thread.Sleep(10);
			}
		}
	
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				ReleaseThreads();
			}
			base.Dispose (disposing);
		}
    }
}
