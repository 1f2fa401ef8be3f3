/*
 * Binds a Java listener class for printer, barcode reader, cash drawer and accessory events so
 * that managed subclasses can receive those events and managed code can call the Java base
 * implementations. Events from Java arrive through static n_ callbacks, which the runtime obtains
 * from the Get...Handler methods named in each Register attribute. Each callback finds the managed
 * peer and invokes the matching virtual method. Calls made from managed code go the other way,
 * through InvokeVoid, which resolves Java method IDs on first use and keeps them in the static id_
 * fields shared by all instances.
 */
using System;
using Android.Runtime;
using Android.Content;

namespace Com.Mivadex.Starioextension
{
	/// <summary>
	/// DoNotGenerateAcw tells the build not to generate a Java wrapper for this type, so the named
	/// Java class must already exist in the bound library.
	/// </summary>
	[Register("com/mivadex/starioextension/StarIoExtManagerListener", DoNotGenerateAcw = true)]
	public abstract class StarIoExtManagerListener : Java.Lang.Object
	{
		/// <summary>
		/// Global class handle that FindClass fills in on first use and reuses afterwards; zero
		/// means not yet resolved.
		/// </summary>
		internal static IntPtr java_class_handle;

		/// <summary>
		/// Method ID of the Java no-argument constructor, looked up only when the base type itself
		/// is constructed.
		/// </summary>
		static IntPtr id_ctor;

		/// <summary>
		/// Each event has a cb_ field caching the delegate handed to Java and an id_ field caching
		/// the Java method ID; null or zero means not yet created.
		/// </summary>
		static Delegate cb_onAccessoryConnectFailure;
		static IntPtr id_onAccessoryConnectFailure;
		static Delegate cb_onAccessoryConnectSuccess;
		static IntPtr id_onAccessoryConnectSuccess;
		static Delegate cb_onAccessoryDisconnect;
		static IntPtr id_onAccessoryDisconnect;
		static Delegate cb_onBarcodeDataReceive_arrayB;
		static IntPtr id_onBarcodeDataReceive_arrayB;
		static Delegate cb_onBarcodeReaderConnect;
		static IntPtr id_onBarcodeReaderConnect;
		static Delegate cb_onBarcodeReaderDisconnect;
		static IntPtr id_onBarcodeReaderDisconnect;
		static Delegate cb_onBarcodeReaderImpossible;
		static IntPtr id_onBarcodeReaderImpossible;
		static Delegate cb_onCashDrawerClose;
		static IntPtr id_onCashDrawerClose;
		static Delegate cb_onCashDrawerOpen;
		static IntPtr id_onCashDrawerOpen;
		static Delegate cb_onPrinterCoverClose;
		static IntPtr id_onPrinterCoverClose;
		static Delegate cb_onPrinterCoverOpen;
		static IntPtr id_onPrinterCoverOpen;
		static Delegate cb_onPrinterImpossible;
		static IntPtr id_onPrinterImpossible;
		static Delegate cb_onPrinterOffline;
		static IntPtr id_onPrinterOffline;
		static Delegate cb_onPrinterOnline;
		static IntPtr id_onPrinterOnline;
		static Delegate cb_onPrinterPaperEmpty;
		static IntPtr id_onPrinterPaperEmpty;
		static Delegate cb_onPrinterPaperNearEmpty;
		static IntPtr id_onPrinterPaperNearEmpty;
		static Delegate cb_onPrinterPaperReady;
		static IntPtr id_onPrinterPaperReady;
		static Delegate cb_onStatusUpdate_Ljava_lang_String_;
		static IntPtr id_onStatusUpdate_Ljava_lang_String_;

		/// <summary>
		/// Passing java_class_handle by ref lets FindClass store the handle, so the class is looked
		/// up once and later reads return the cached value.
		/// </summary>
		internal static IntPtr class_ref
		{
			get { return JNIEnv.FindClass("com/mivadex/starioextension/StarIoExtManagerListener", ref java_class_handle); }
		}

		/// <summary>
		/// InvokeVoid uses ThresholdClass together with ThresholdType to pick the declaring Java
		/// class when it makes a non-virtual call.
		/// </summary>
		protected override IntPtr ThresholdClass
		{
			get { return class_ref; }
		}

		protected override Type ThresholdType
		{
			get { return typeof(StarIoExtManagerListener); }
		}

		/// <summary>
		/// Used when the runtime wraps an existing Java object; transfer states whether this
		/// wrapper takes ownership of javaReference.
		/// </summary>
		protected StarIoExtManagerListener(IntPtr javaReference, JniHandleOwnership transfer)
			: base(javaReference, transfer)
		{
		}

		/// <summary>
		/// Creates a new Java object and binds it to this managed instance.
		/// </summary>
		[Register(".ctor", "()V", "")]
		public StarIoExtManagerListener()
			: base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A nonzero handle means a Java object is already bound to this instance, so creating
			// a second one would orphan it.
			if (Handle != IntPtr.Zero)
				return;

			// For a managed subclass, the Java object is created from the subclass's own type, so
			// overrides on the Java side route back into managed code.
			if (GetType() != typeof(StarIoExtManagerListener))
			{
				SetHandle(JNIEnv.StartCreateInstance(GetType(), "()V"), JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance(Handle, "()V");
				return;
			}

			// Only when the runtime type is exactly this class is the bound Java class constructed
			// directly, using the cached constructor ID.
			if (id_ctor == IntPtr.Zero)
				id_ctor = JNIEnv.GetMethodID(class_ref, "<init>", "()V");
			SetHandle(JNIEnv.StartCreateInstance(class_ref, id_ctor), JniHandleOwnership.TransferLocalRef);
			JNIEnv.FinishCreateInstance(Handle, class_ref, id_ctor);
		}

		/// <summary>
		/// methodId refers to the caller's static id_ field, so the first call stores the looked-up
		/// ID there and later calls skip the lookup.
		/// </summary>
		void InvokeVoid(ref IntPtr methodId, string name, string signature, params JValue[] args)
		{
			if (methodId == IntPtr.Zero)
				methodId = JNIEnv.GetMethodID(class_ref, name, signature);

			// When the runtime type is exactly this class, a normal virtual call is made.
			// Otherwise a subclass is calling base, and a non-virtual call on ThresholdClass runs
			// the Java base method instead of dispatching back into the subclass override, which
			// would recurse. The non-virtual branch looks up its method ID on every call rather
			// than using methodId.
			if (GetType() == ThresholdType)
				JNIEnv.CallVoidMethod(Handle, methodId, args);
			else
				JNIEnv.CallNonvirtualVoidMethod(Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, name, signature), args);
		}

		/// <summary>
		/// Maps the Java this reference to its managed peer; DoNotTransfer leaves the reference
		/// with the JNI call that supplied it.
		/// </summary>
		static StarIoExtManagerListener GetListener(IntPtr jnienv, IntPtr native__this)
		{
			return Java.Lang.Object.GetObject<StarIoExtManagerListener>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
		}

		/// <summary>
		/// Overload for callbacks with no Java arguments; the delegate is created once and stored
		/// in the cb_ field, so every later request returns the same instance.
		/// </summary>
		static Delegate CreateHandler(ref Delegate cache, Action<IntPtr, IntPtr> callback)
		{
			if (cache == null)
				cache = JNINativeWrapper.CreateDelegate(callback);
			return cache;
		}

		/// <summary>
		/// Overload for callbacks that take one Java reference argument, such as the barcode byte
		/// array or the status string.
		/// </summary>
		static Delegate CreateHandler(ref Delegate cache, Action<IntPtr, IntPtr, IntPtr> callback)
		{
			if (cache == null)
				cache = JNINativeWrapper.CreateDelegate(callback);
			return cache;
		}

		// onAccessoryConnectFailure
		static Delegate GetOnAccessoryConnectFailureHandler()
		{
			// Named in the Register attribute below as the connector that supplies the native
			// callback for onAccessoryConnectFailure.
			return CreateHandler(ref cb_onAccessoryConnectFailure, n_OnAccessoryConnectFailure);
		}

		/// <summary>
		/// Entry point called from Java; it forwards to the virtual method, so a subclass override
		/// receives the event.
		/// </summary>
		static void n_OnAccessoryConnectFailure(IntPtr jnienv, IntPtr native__this)
		{
			GetListener(jnienv, native__this).OnAccessoryConnectFailure();
		}

		/// <summary>
		/// The Register attribute ties the Java name and the ()V signature to the connector method
		/// above; the name and signature passed to InvokeVoid must match them.
		/// </summary>
		[Register("onAccessoryConnectFailure", "()V", "GetOnAccessoryConnectFailureHandler")]
		public virtual void OnAccessoryConnectFailure()
		{
			InvokeVoid(ref id_onAccessoryConnectFailure, "onAccessoryConnectFailure", "()V");
		}

		// onAccessoryConnectSuccess
		static Delegate GetOnAccessoryConnectSuccessHandler()
		{
			return CreateHandler(ref cb_onAccessoryConnectSuccess, n_OnAccessoryConnectSuccess);
		}

		static void n_OnAccessoryConnectSuccess(IntPtr jnienv, IntPtr native__this)
		{
			GetListener(jnienv, native__this).OnAccessoryConnectSuccess();
		}

		[Register("onAccessoryConnectSuccess", "()V", "GetOnAccessoryConnectSuccessHandler")]
		public virtual void OnAccessoryConnectSuccess()
		{
			InvokeVoid(ref id_onAccessoryConnectSuccess, "onAccessoryConnectSuccess", "()V");
		}

		// onAccessoryDisconnect
		static Delegate GetOnAccessoryDisconnectHandler()
		{
			return CreateHandler(ref cb_onAccessoryDisconnect, n_OnAccessoryDisconnect);
		}

		static void n_OnAccessoryDisconnect(IntPtr jnienv, IntPtr native__this)
		{
			GetListener(jnienv, native__this).OnAccessoryDisconnect();
		}

		[Register("onAccessoryDisconnect", "()V", "GetOnAccessoryDisconnectHandler")]
		public virtual void OnAccessoryDisconnect()
		{
			InvokeVoid(ref id_onAccessoryDisconnect, "onAccessoryDisconnect", "()V");
		}

		// onBarcodeDataReceive
		static Delegate GetOnBarcodeDataReceive_arrayBHandler()
		{
			return CreateHandler(ref cb_onBarcodeDataReceive_arrayB, n_OnBarcodeDataReceive_arrayB);
		}

		/// <summary>
		/// Barcode bytes arrive as a Java byte[], which needs conversion in both directions, unlike
		/// the no-argument events.
		/// </summary>
		static void n_OnBarcodeDataReceive_arrayB(IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			var listener = GetListener(jnienv, native__this);
			// GetArray copies the Java array into a new managed byte array; with DoNotTransfer the
			// Java reference stays owned by the caller.
			var data = (byte[])JNIEnv.GetArray(native_p0, JniHandleOwnership.DoNotTransfer, typeof(byte));
			listener.OnBarcodeDataReceive(data);
			// Any bytes the override changed are written back to the Java array. A null Java array
			// gives null data, so nothing is copied back.
			if (data != null)
				JNIEnv.CopyArray(data, native_p0);
		}

		[Register("onBarcodeDataReceive", "([B)V", "GetOnBarcodeDataReceive_arrayBHandler")]
		public virtual void OnBarcodeDataReceive(byte[] p0)
		{
			// NewArray creates a Java copy of p0 to pass as the argument.
			IntPtr nativeArray = JNIEnv.NewArray(p0);
			try
			{
				InvokeVoid(ref id_onBarcodeDataReceive_arrayB, "onBarcodeDataReceive", "([B)V", new JValue(nativeArray));
			}
			finally
			{
				// After the Java call, even if it throws, changes the Java method made to the
				// array are copied back into p0. For example, if the Java method sets element 0 to
				// 5, p0[0] is 5 afterwards. The local reference is then released.
				if (p0 != null)
				{
					JNIEnv.CopyArray(nativeArray, p0);
					JNIEnv.DeleteLocalRef(nativeArray);
				}
			}
		}

		// onBarcodeReaderConnect
		static Delegate GetOnBarcodeReaderConnectHandler()
		{
			return CreateHandler(ref cb_onBarcodeReaderConnect, n_OnBarcodeReaderConnect);
		}

		static void n_OnBarcodeReaderConnect(IntPtr jnienv, IntPtr native__this)
		{
			GetListener(jnienv, native__this).OnBarcodeReaderConnect();
		}

		[Register("onBarcodeReaderConnect", "()V", "GetOnBarcodeReaderConnectHandler")]
		public virtual void OnBarcodeReaderConnect()
		{
			InvokeVoid(ref id_onBarcodeReaderConnect, "onBarcodeReaderConnect", "()V");
		}

		// onBarcodeReaderDisconnect
		static Delegate GetOnBarcodeReaderDisconnectHandler()
		{
			return CreateHandler(ref cb_onBarcodeReaderDisconnect, n_OnBarcodeReaderDisconnect);
		}

		static void n_OnBarcodeReaderDisconnect(IntPtr jnienv, IntPtr native__this)
		{
			GetListener(jnienv, native__this).OnBarcodeReaderDisconnect();
		}

		[Register("onBarcodeReaderDisconnect", "()V", "GetOnBarcodeReaderDisconnectHandler")]
		public virtual void OnBarcodeReaderDisconnect()
		{
			InvokeVoid(ref id_onBarcodeReaderDisconnect, "onBarcodeReaderDisconnect", "()V");
		}

		// onBarcodeReaderImpossible
		static Delegate GetOnBarcodeReaderImpossibleHandler()
		{
			return CreateHandler(ref cb_onBarcodeReaderImpossible, n_OnBarcodeReaderImpossible);
		}

		static void n_OnBarcodeReaderImpossible(IntPtr jnienv, IntPtr native__this)
		{
			GetListener(jnienv, native__this).OnBarcodeReaderImpossible();
		}

		[Register("onBarcodeReaderImpossible", "()V", "GetOnBarcodeReaderImpossibleHandler")]
		public virtual void OnBarcodeReaderImpossible()
		{
			InvokeVoid(ref id_onBarcodeReaderImpossible, "onBarcodeReaderImpossible", "()V");
		}

		// onCashDrawerClose
		static Delegate GetOnCashDrawerCloseHandler()
		{
			return CreateHandler(ref cb_onCashDrawerClose, n_OnCashDrawerClose);
		}

		/// <summary>
		/// Drawer, cover, paper and online events all follow the same shape: connector, n_
		/// callback, then a virtual method that calls the Java base through InvokeVoid.
		/// </summary>
		static void n_OnCashDrawerClose(IntPtr jnienv, IntPtr native__this)
		{
			GetListener(jnienv, native__this).OnCashDrawerClose();
		}

		[Register("onCashDrawerClose", "()V", "GetOnCashDrawerCloseHandler")]
		public virtual void OnCashDrawerClose()
		{
			InvokeVoid(ref id_onCashDrawerClose, "onCashDrawerClose", "()V");
		}

		// onCashDrawerOpen
		static Delegate GetOnCashDrawerOpenHandler()
		{
			return CreateHandler(ref cb_onCashDrawerOpen, n_OnCashDrawerOpen);
		}

		static void n_OnCashDrawerOpen(IntPtr jnienv, IntPtr native__this)
		{
			GetListener(jnienv, native__this).OnCashDrawerOpen();
		}

		[Register("onCashDrawerOpen", "()V", "GetOnCashDrawerOpenHandler")]
		public virtual void OnCashDrawerOpen()
		{
			InvokeVoid(ref id_onCashDrawerOpen, "onCashDrawerOpen", "()V");
		}

		// onPrinterCoverClose
		static Delegate GetOnPrinterCoverCloseHandler()
		{
			return CreateHandler(ref cb_onPrinterCoverClose, n_OnPrinterCoverClose);
		}

		static void n_OnPrinterCoverClose(IntPtr jnienv, IntPtr native__this)
		{
			GetListener(jnienv, native__this).OnPrinterCoverClose();
		}

		[Register("onPrinterCoverClose", "()V", "GetOnPrinterCoverCloseHandler")]
		public virtual void OnPrinterCoverClose()
		{
			InvokeVoid(ref id_onPrinterCoverClose, "onPrinterCoverClose", "()V");
		}

		// onPrinterCoverOpen
		static Delegate GetOnPrinterCoverOpenHandler()
		{
			return CreateHandler(ref cb_onPrinterCoverOpen, n_OnPrinterCoverOpen);
		}

		static void n_OnPrinterCoverOpen(IntPtr jnienv, IntPtr native__this)
		{
			GetListener(jnienv, native__this).OnPrinterCoverOpen();
		}

		[Register("onPrinterCoverOpen", "()V", "GetOnPrinterCoverOpenHandler")]
		public virtual void OnPrinterCoverOpen()
		{
			InvokeVoid(ref id_onPrinterCoverOpen, "onPrinterCoverOpen", "()V");
		}

		// onPrinterImpossible
		static Delegate GetOnPrinterImpossibleHandler()
		{
			return CreateHandler(ref cb_onPrinterImpossible, n_OnPrinterImpossible);
		}

		static void n_OnPrinterImpossible(IntPtr jnienv, IntPtr native__this)
		{
			GetListener(jnienv, native__this).OnPrinterImpossible();
		}

		/// <summary>
		/// As with the other parameterless events, id_onPrinterImpossible stays zero until the
		/// first base call resolves it.
		/// </summary>
		[Register("onPrinterImpossible", "()V", "GetOnPrinterImpossibleHandler")]
		public virtual void OnPrinterImpossible()
		{
			InvokeVoid(ref id_onPrinterImpossible, "onPrinterImpossible", "()V");
		}

		// onPrinterOffline
		static Delegate GetOnPrinterOfflineHandler()
		{
			return CreateHandler(ref cb_onPrinterOffline, n_OnPrinterOffline);
		}

		static void n_OnPrinterOffline(IntPtr jnienv, IntPtr native__this)
		{
			GetListener(jnienv, native__this).OnPrinterOffline();
		}

		[Register("onPrinterOffline", "()V", "GetOnPrinterOfflineHandler")]
		public virtual void OnPrinterOffline()
		{
			InvokeVoid(ref id_onPrinterOffline, "onPrinterOffline", "()V");
		}

		// onPrinterOnline
		static Delegate GetOnPrinterOnlineHandler()
		{
			return CreateHandler(ref cb_onPrinterOnline, n_OnPrinterOnline);
		}

		static void n_OnPrinterOnline(IntPtr jnienv, IntPtr native__this)
		{
			GetListener(jnienv, native__this).OnPrinterOnline();
		}

		[Register("onPrinterOnline", "()V", "GetOnPrinterOnlineHandler")]
		public virtual void OnPrinterOnline()
		{
			InvokeVoid(ref id_onPrinterOnline, "onPrinterOnline", "()V");
		}

		// onPrinterPaperEmpty
		static Delegate GetOnPrinterPaperEmptyHandler()
		{
			return CreateHandler(ref cb_onPrinterPaperEmpty, n_OnPrinterPaperEmpty);
		}

		static void n_OnPrinterPaperEmpty(IntPtr jnienv, IntPtr native__this)
		{
			GetListener(jnienv, native__this).OnPrinterPaperEmpty();
		}

		/// <summary>
		/// The Java signature ()V is shared by every parameterless event, so only the method name
		/// tells these calls apart.
		/// </summary>
		[Register("onPrinterPaperEmpty", "()V", "GetOnPrinterPaperEmptyHandler")]
		public virtual void OnPrinterPaperEmpty()
		{
			InvokeVoid(ref id_onPrinterPaperEmpty, "onPrinterPaperEmpty", "()V");
		}

		// onPrinterPaperNearEmpty
		static Delegate GetOnPrinterPaperNearEmptyHandler()
		{
			return CreateHandler(ref cb_onPrinterPaperNearEmpty, n_OnPrinterPaperNearEmpty);
		}

		static void n_OnPrinterPaperNearEmpty(IntPtr jnienv, IntPtr native__this)
		{
			GetListener(jnienv, native__this).OnPrinterPaperNearEmpty();
		}

		[Register("onPrinterPaperNearEmpty", "()V", "GetOnPrinterPaperNearEmptyHandler")]
		public virtual void OnPrinterPaperNearEmpty()
		{
			InvokeVoid(ref id_onPrinterPaperNearEmpty, "onPrinterPaperNearEmpty", "()V");
		}

		// onPrinterPaperReady
		static Delegate GetOnPrinterPaperReadyHandler()
		{
			return CreateHandler(ref cb_onPrinterPaperReady, n_OnPrinterPaperReady);
		}

		static void n_OnPrinterPaperReady(IntPtr jnienv, IntPtr native__this)
		{
			GetListener(jnienv, native__this).OnPrinterPaperReady();
		}

		[Register("onPrinterPaperReady", "()V", "GetOnPrinterPaperReadyHandler")]
		public virtual void OnPrinterPaperReady()
		{
			InvokeVoid(ref id_onPrinterPaperReady, "onPrinterPaperReady", "()V");
		}

		// onStatusUpdate
		static Delegate GetOnStatusUpdate_Ljava_lang_String_Handler()
		{
			return CreateHandler(ref cb_onStatusUpdate_Ljava_lang_String_, n_OnStatusUpdate_Ljava_lang_String_);
		}

		/// <summary>
		/// Status text arrives as a Java string reference and is converted to a managed string
		/// before dispatch.
		/// </summary>
		static void n_OnStatusUpdate_Ljava_lang_String_(IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			var listener = GetListener(jnienv, native__this);
			// The managed string is a copy, and Java strings are immutable, so unlike the barcode
			// array nothing is copied back.
			string status = JNIEnv.GetString(native_p0, JniHandleOwnership.DoNotTransfer);
			listener.OnStatusUpdate(status);
		}

		[Register("onStatusUpdate", "(Ljava/lang/String;)V", "GetOnStatusUpdate_Ljava_lang_String_Handler")]
		public virtual void OnStatusUpdate(string p0)
		{
			// NewString creates a local Java reference that must be released whether or not the
			// call succeeds.
			IntPtr nativeString = JNIEnv.NewString(p0);
			try
			{
				InvokeVoid(ref id_onStatusUpdate_Ljava_lang_String_, "onStatusUpdate", "(Ljava/lang/String;)V", new JValue(nativeString));
			}
			finally
			{
				// Runs even when InvokeVoid throws, so a failed call does not leave the local
				// string reference behind.
				JNIEnv.DeleteLocalRef(nativeString);
			}
		}
	}
}
