/*
 * Delivers server events to local handler objects, either by polling the server through a client
 * channel or by registering itself with an IActiveEventChannel. Registering a handler for an
 * event-sink interface starts delivery and removing the last one stops it; starting requires
 * Message and Channel to be set. Each poll sends a clone of the template Message as a Poll request
 * and passes every returned event to Dispatch, which runs handlers at once or on the
 * SynchronizeControl activity's UI thread. DispatchEvent finds the registered sink by interface
 * name, and EventSinkInvoker calls the matching static method on its invoker class.
 */
namespace BranoMex.SDK
{
	#region "Framework Classes"
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Runtime.InteropServices;
	using Types = BranoMex.SDK.Types;
	using Binary = BranoMex.SDK.Types.Binary;
	using System.IO;
    using BranoMex.SDK.SharedSystem;
    using Android.App;
    using Android.OS;
    using Android.Runtime;
    using Android.Content;
    using Android.Views;
    using Android.Widget;
    using Android;
    using BranoMex.SDK.Helpers;

    /// <summary>
    /// A list of sinks that also satisfies IROEventSinkHandlers, so the registration list for one
    /// sink type can be passed straight to the invoker.
    /// </summary>
    public class HandlerArrayList : List<IROEventSink>, IROEventSinkHandlers
    {
        public HandlerArrayList()
            : base()
        {
        }
    }

    public class EventReceiver : Component, IEventReceiver
    {
        public EventReceiver()
            : base()
		{
        }

        /// <summary>
        /// Only a managed dispose stops the timer or unregisters from an active channel.
        /// </summary>
        protected override void Dispose(bool aDisposing)
        {
            if (aDisposing)
                StopPolling();
            base.Dispose(aDisposing);
        }

        #region Delegates

        private delegate void SyncEventHandler(IMessage message);
        private delegate void SyncMethod();

        #endregion

        #region Fields

        private IMessage fMessage;
        private bool fActive;
        private IClientChannel fChannel;
        /// <summary>
        /// Intervals are in milliseconds, as handed to System.Threading.Timer. The current period
        /// in fPollInterval changes only through StartPolling.
        /// </summary>
        private int fMinimumPollInterval = 1000;
        private int fMaximumPollInterval = 32000;
        private int fMaximumMessagesPerPoll = 10;
        private bool fAdjustPollInterval = true;
        private int fPollInterval;
        private Activity fSynchronizeControl;

        /// <summary>
        /// Event, routed to all Handlers, if the polling interval has changed (for "adjust" polling)
        /// </summary>
        private System.EventHandler fPollIntervalChanged;

        /// <summary>
        /// Event, called when an asynchronous exception happened in the poll thread
        /// </summary>
        private ExceptionEventHandler fPollException;

        /// <summary>
        /// Polling timer
        /// </summary>
        private System.Threading.Timer fTimer;

        /// <summary>
        /// fPolling keeps a timer tick from working while the previous one is still inside Poll.
        /// lNoResultsCounter counts consecutive empty polls for the back-off.
        /// </summary>
        private bool fPolling;
        private int lNoResultsCounter;

        #endregion

        #region Properties

        [Category("Polling")]
        public IMessage Message
        {
            get { return fMessage; }
            set { fMessage = value; }
        }

        [Browsable(false)]
        public bool Active
        {
            get { return fActive; }
        }

        [Category("Polling")]
        public IClientChannel Channel
        {
            get { return fChannel; }
            set
            {
                // Polling is stopped before the swap so the old channel loses this receiver. It
                // restarts at the minimum interval only if it was running and the new channel is
                // not null.
                bool lWasActive = fActive;
                StopPolling();
                fChannel = value;
                if (lWasActive && fChannel != null)
                    StartPolling(fMinimumPollInterval);
            }
        }

        [Category("Polling")]
        [DefaultValue(1000)]
        public int MinimumPollInterval
        {
            get { return fMinimumPollInterval; }
            set { fMinimumPollInterval = value; }
        }

        [Category("Polling")]
        [DefaultValue(32000)]
        public int MaximumPollInterval
        {
            get { return fMaximumPollInterval; }
            set { fMaximumPollInterval = value; }
        }

        [Category("Polling")]
        [DefaultValue(10)]
        public int MaximumMessagesPerPoll
        {
            get { return fMaximumMessagesPerPoll; }
            set { fMaximumMessagesPerPoll = value; }
        }

        [Category("Polling")]
        [DefaultValue(true)]
        public bool AdjustPollInterval
        {
            get { return fAdjustPollInterval; }
            set { fAdjustPollInterval = value; }
        }

        [Browsable(false)]
        public int CurrentPollInterval
        {
            get { return fPollInterval; }
        }

        [Category("Polling")]
        public Activity SynchronizeControl
        {
            get { return fSynchronizeControl; }
            set { fSynchronizeControl = value; }
        }

        #endregion

        #region Subscription Management

        private Dictionary<Type, HandlerArrayList> fHandlers = new Dictionary<Type, HandlerArrayList>();
        private Dictionary<string, Type> fEventSinksByName = new Dictionary<string, Type>();

        /// <summary>
        /// Register an event handler for a dedicated event sink.
        /// </summary>
        public void RegisterEventHandler(object aHandler, System.Type aSink)
        {
            // A handler is added to a sink's list at most once, and the list for a new sink type
            // is created on first registration.
            if (fHandlers.ContainsKey(aSink))
            {
                HandlerArrayList lHandlers = fHandlers[aSink];
                if (!lHandlers.Contains(aHandler as IROEventSink))
                    lHandlers.Add(aHandler as IROEventSink);
            }
            else
            {
                HandlerArrayList lHandlers = new HandlerArrayList();
                fHandlers.Add(aSink, lHandlers);
                lHandlers.Add(aHandler as IROEventSink);
            }

            // The first EventSinkAttribute's Name maps incoming interface names to this sink type.
            // If that name is already mapped, the earlier type is kept.
            if (aSink.IsDefined(typeof(EventSinkAttribute), true))
            {
                object[] lAttrs = aSink.GetCustomAttributes(typeof(EventSinkAttribute), true);
                EventSinkAttribute lAttr = lAttrs[0] as EventSinkAttribute;
                if (!fEventSinksByName.ContainsKey(lAttr.Name))
                    fEventSinksByName.Add(lAttr.Name, aSink);
            }

            // Initialize the polling process
            StartPolling(fMinimumPollInterval);
        }

        /// <summary>
        /// Register an event handler for a all event sink interfaces that it implements.
        /// </summary>
        public void RegisterEventHandler(object aHandler)
        {
            // Only interfaces carrying EventSinkAttribute are registered, so one object can
            // receive the events of several sinks. Each registration calls StartPolling, which
            // returns at once when polling is already active.
            Type lHandlerClass = aHandler.GetType();
            Type[] lHandlerIFaces = lHandlerClass.GetInterfaces();
            foreach (Type lIFace in lHandlerIFaces)
            {
                if (lIFace.IsDefined(typeof(EventSinkAttribute), true))
                    RegisterEventHandler(aHandler, lIFace);
            }
        }

        /// <summary>
        /// Remove an event handler from all event sink interfaces that were previously registered.
        /// </summary>
        public void UnregisterEventHandler(object aHandler)
        {
            IROEventSink lHandler = aHandler as IROEventSink;
            // Sink types whose lists become empty are collected first and removed afterwards,
            // because a Dictionary cannot be changed while it is enumerated.
            List<Type> lSinkClasses = new List<Type>();
            foreach (KeyValuePair<Type, HandlerArrayList> key in fHandlers)
            {
                key.Value.Remove(lHandler);
                if (key.Value.Count == 0)
                    lSinkClasses.Add(key.Key);
            }
            foreach (Type sink in lSinkClasses)
                fHandlers.Remove(sink);

            // Polling stops only when no sink type has any handler left.
            if (fHandlers.Count == 0)
                StopPolling();
        }

        #endregion

        #region Polling
        private void CheckProperties()
        {
            // Throws before any timer or channel registration happens, so a receiver that lacks
            // Message or Channel never becomes active.
            if (Message == null)
                throw new Exception("No Message component assigned");
            if (Channel == null)
                throw new Exception("No Channel component assigned");
        }

        /// <summary>
        /// Start the polling process
        /// </summary>
        private void StartPolling(int aPollInterval)
        {
            // Calling again while active does nothing, so changing the interval requires
            // StopPolling first, as the speed helpers do.
            if (fActive)
                return;
            CheckProperties();
            // An active channel delivers events itself, so no timer is created for it. Otherwise
            // the timer fires Poll after aPollInterval and then every aPollInterval milliseconds.
            IActiveEventChannel lActiveChannel = Channel as IActiveEventChannel;
            if (lActiveChannel != null)
            {
                lActiveChannel.RegisterEventReceiver(this);
                fActive = true;
            }
            else if (fTimer == null)
            {
                // Restarting here also clears the empty-poll counter, so each new interval needs a
                // fresh run of empty polls before it doubles.
                lNoResultsCounter = 0;
                fPollInterval = aPollInterval;
                fTimer = new System.Threading.Timer(new System.Threading.TimerCallback(Poll), null, fPollInterval, fPollInterval);
                fActive = true;
            }
        }

        private void StopPolling()
        {
            IActiveEventChannel lActiveChannel = Channel as IActiveEventChannel;
            if (lActiveChannel != null)
                lActiveChannel.UnregisterEventReceiver(this);
            if (fTimer != null)
            {
                fTimer.Dispose();
                fTimer = null;
            }
            fActive = false;
        }

        private void FullPollingSpeed()
        {
            lNoResultsCounter = 0;
            // Nothing is restarted when the period is already at the minimum, so a steady flow of
            // events does not recreate the timer on every poll.
            if (fPollInterval != fMinimumPollInterval)
            {
                StopPolling();
                StartPolling(fMinimumPollInterval);
                TriggerPollIntervalChanged();
            }
        }

        private void DecreasePollingSpeed()
        {
            // With a 1000 minimum and a 32000 maximum, ten empty polls raise the counter to 10.
            // The eleventh doubles the period to 2000, and StartPolling resets the counter.
            // Repeating this reaches 32000; after that 64000 exceeds the maximum and the period
            // stays. A doubling that would overshoot is skipped entirely: 2000 with a 3000 maximum
            // stays at 2000.
            if (lNoResultsCounter < 10)
                lNoResultsCounter++;
            else 
            {
                if ((fPollInterval * 2) <= fMaximumPollInterval)
                {
                    StopPolling();
                    StartPolling(fPollInterval * 2);
                    TriggerPollIntervalChanged();
                }
            }
        }

        /// <summary>
        /// The method that is invoked in the timer thread
        /// </summary>
        private void Poll(object aData)
        {
            // A tick that arrives while an earlier one is still working is skipped, not queued.
            if (fPolling)
                return;
            fPolling = true;
            try
            {
                int lMessageCount = 0;
                int lMessagesLeft = 0;
                // Rounds repeat while the reply reports MessagesLeft above zero, so a backlog is
                // drained within one tick. Replies of 10 with 15 left, then 10 with 5 left, then 5
                // with 0 left take three rounds.
                do
                {
                    // The template's ClientID is checked on every round. An empty one raises an
                    // exception that ends this tick and is reported through OnPollException.
                    if (Message.ClientID == Guid.Empty)
                        throw new BranoMex.SDK.Exceptions.InvalidMessageTypeException("Poll messages may not be sent with empty Client ID.");
                    // Each round sends a fresh clone, so the template Message itself is never
                    // sent. The reply counts are read back from that same clone after
                    // Channel.Dispatch.
                    IMessage lPollMsg = Message.Clone();
                    lPollMsg.InitializeMessageEx(Channel, MessageType.Poll);
                    lPollMsg.WriteInt32("MaxMessageCount", MaximumMessagesPerPoll);
                    lPollMsg.FinalizeMessage();
                    Channel.Dispatch(lPollMsg);
                    lMessageCount = lPollMsg.ReadInt32("MessageCount");
                    lMessagesLeft = lPollMsg.ReadInt32("MessagesLeft");
                    
                    if (lMessageCount > 0)
                    {
                        for (int i = 0; i < lMessageCount; i++)
                        {
                            // Each event arrives as an unnamed Binary and is decoded into its own
                            // clone of the template before it is dispatched.
                            Binary lStream = (Binary)lPollMsg.Read("", typeof(Binary), StreamingFormat.Default);
                            IMessage lMessage = Message.Clone();
                            lMessage.ReadFromStream(lStream);
                            Dispatch(lMessage);
                        }
                        // Any events reset the back-off to the minimum interval, while an empty
                        // reply counts towards slowing down.
                        if (AdjustPollInterval)
                            FullPollingSpeed();
                    }
                    else
                    {
                        if (AdjustPollInterval)
                            DecreasePollingSpeed();
                    }
                } while (lMessagesLeft > 0);
            }
            catch (Exception ex)
            {
                // Errors are reported on the timer thread, not the UI thread, and the timer keeps
                // running for the next tick.
                TriggerPollException(ex);
            }
            finally
            {
                // Cleared in every case so that one failure does not block later ticks.
                fPolling = false;
            }

        }

        #endregion

        #region Dispatching

        private Type GetInvokerClass(Type aEventSink)
        {
            // Requires exactly one EventSinkAttribute declared on the sink type itself, with
            // inherited attributes not counted; any other count throws.
            Object[] lAttrs = aEventSink.GetCustomAttributes(typeof(EventSinkAttribute), false);
            if (lAttrs.Length != 1)
                throw new Exception(String.Format("EventSink Attribute for {0} is defined inconsistently.", aEventSink.Name));
            return (lAttrs[0] as EventSinkAttribute).InvokerClass;
        }

        private Type GetEventSinkClass(string aName)
        {
            // Returns null for names no registered sink has claimed, which makes DispatchEvent
            // ignore the message.
            if (fEventSinksByName.ContainsKey(aName))
                return fEventSinksByName[aName];
            else
                return null;
        }

		/// <summary>
		/// PRIVATE USE ONLY. Calls each event handler for a given event 
		/// message. All for returned events are notified in this method.
		/// </summary>
		/// <param name="aMessage">The message representing the event</param>
		public void Dispatch(IMessage aMessage)
            {
                // Only Event messages are accepted, and any other type throws
                // InvalidMessageTypeException. With a SynchronizeControl, the handlers are queued
                // on its UI thread and this call can return before they run.
                switch (aMessage.MessageType)
                {
                    case MessageType.Event:
				        if (fSynchronizeControl != null)
                        {
						    if (fSynchronizeControl != null)
                                (fSynchronizeControl).RunOnUiThread(
                                    new System.Action( ()
                                        =>
                                        {
                                            SynchronizedDispatchEvent(aMessage);
                                        }));
                        }
                        else
					        DispatchEvent(aMessage);
                        break;
                    default:
                        throw new BranoMex.SDK.Exceptions.InvalidMessageTypeException(String.Format("Unsupported messages type '{0}'.", aMessage.MessageType.ToString()));
                }
            }

        /// <summary>
            /// PRIVATE USE ONLY. Dispatches a message that is contained in a stream.
            /// </summary>
            /// <param name="aStream">The stream holding the message representing the event</param>
            public void Dispatch(System.IO.Stream aStream)
            {
                IMessage lMessage = Message.Clone();
                // The stream position is restored after reading, so the caller gets the stream
                // back where it handed it over.
                long lPos = aStream.Position;
                lMessage.ReadFromStream(aStream);
                aStream.Seek(lPos, SeekOrigin.Begin);
                Dispatch(lMessage);
                // With a SynchronizeControl the queued UI-thread dispatch still needs the message,
                // so it is only disposed here when dispatch has already completed.
                if (fSynchronizeControl == null && lMessage is IDisposable)
                    ((IDisposable)lMessage).Dispose();
            }

            private void SynchronizedDispatchEvent(IMessage aReceivedMessage)
		{
	
			DispatchEvent(aReceivedMessage);
		}

		private void DispatchEvent(IMessage aMessage)
		{
                // Messages whose interface has no registered sink, or whose sink has no handler
                // list, are dropped without error.
                string lInterface = aMessage.InterfaceName;
                Type lEventSinkClass = GetEventSinkClass(lInterface);
                if (lEventSinkClass != null && fHandlers.ContainsKey(lEventSinkClass))
                {
                    Type lInvoker = GetInvokerClass(lEventSinkClass);
                    EventSinkInvoker.InvokeEvent(lInvoker, fHandlers[lEventSinkClass], aMessage, this as IEventReceiver);
                }
            }
		#endregion

		#region Events (Exceptions)

		public event System.EventHandler OnPollIntervalChanged
		{
			// The Synchronized add and remove accessors lock on this instance, so concurrent
			// subscriptions are serialised.
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add { this.fPollIntervalChanged += value; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove { this.fPollIntervalChanged -= value; }
		}

		public event ExceptionEventHandler OnPollException
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add { this.fPollException += value; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove { this.fPollException -= value; }
		}

		private void TriggerPollIntervalChanged()
		{
			if (fPollIntervalChanged != null)
			{
				// Interval changes are raised on the activity's UI thread when one is set, and
				// otherwise on the calling timer thread.
				if (fSynchronizeControl != null)
                    (fSynchronizeControl as Activity).RunOnUiThread(
                        new System.Action( ()
                            =>
                            {
                                SynchronizedPollIntervalChanged();
                            }));
                else
					this.fPollIntervalChanged(this, System.EventArgs.Empty);
			}
		}

		private void SynchronizedPollIntervalChanged()
		{
            this.fPollIntervalChanged(this, System.EventArgs.Empty);
		}

		private void TriggerPollException(Exception e)
		{
			// Unlike interval changes, poll exceptions are never marshalled to the UI thread.
			if (fPollException != null)
				fPollException(this, new ExceptionEventArgs(e));
		}

		#endregion
	}

	/// <summary>
	/// Abstract base class for all EventSink Invoker classes
	/// </summary>
	public abstract class EventSinkInvoker
	{
		protected EventSinkInvoker()
		{ }

		public static void InvokeEvent(System.Type aInvokerClass, IROEventSinkHandlers aHandlers, IMessage aMessage, IEventReceiver aEventReceiver)
		{
			// The method name is built from the message: a MessageName of "NewData" looks up a
			// public static Invoke_NewData. That method receives the handler list and the message,
			// not aEventReceiver. If no such method exists, GetMethod returns null and the Invoke
			// call throws NullReferenceException.
			System.Reflection.MethodInfo lInvoker = aInvokerClass.GetMethod("Invoke_" + aMessage.MessageName, System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Static);
			lInvoker.Invoke(null, new object[] { aHandlers, aMessage });
        }
    }

	#endregion
}
