/*
 * Implements both ends of a framed TCP message protocol on an AsyncWorker. A 26-byte welcome
 * exchange carries a GUID and each side's maximum package length. After it, a read loop takes a
 * 5-byte header (a command byte plus a little-endian 32-bit value) and chains exactly one
 * asynchronous read at a time through callbacks. AsyncWrite keeps one write in flight and queues
 * the rest. Clients number packages upward and, unless acknowledgements are skipped, block in
 * SendPackage until the matching Ack or NoAck arrives. Servers number downward and only record
 * what they sent. A 30-second timer sends client pings and closes links that go quiet for over 90
 * seconds.
 */
using System;
using BranoMex.InternetPack;
using System.Collections;
using System.Threading;

namespace BranoMex.SDK
{
	public abstract class SuperTcpChannelWorker : AsyncWorker
	{
		readonly byte[] ScWelcome = { 0x52, 0x4F, 0x53, 0x43, 0x31, 0x30 }; // ROSC10
		const byte ScCmdHello = 0;
		const byte ScCmdPackage = 1;
		const byte ScCmdAck = 2;
		const byte ScCmdNoAck = 3;
		public const byte ScCmdNoAck_MsgTooLarge = 0;
		public const byte ScCmdNoAck_Timeout = 1;
		public const byte scCmdNoAck_UnknownCommand = 2;
		public const byte ScCmdNoAck_QueueFull = 3;
		public const byte ScCmdNoAck_ScCmdOptionsSupported = 0xFF;
		const byte ScCmdPing = 4;
		const byte ScCmdPong = 5;
		const byte ScCmdOptions = 6;

		/// <summary>
		/// Inactivity limit that CbTimer checks against fLastPackage; every read callback and each
		/// incomplete-data event refresh that time.
		/// </summary>
		readonly TimeSpan TimeoutFragment = new TimeSpan(0, 0, 90);

		/// <summary>
		/// Holds frames that must wait while another write is in flight. Locking the queue itself
		/// also guards fWriteRunning.
		/// </summary>
		Queue fWriteList = new Queue();

		/// <summary>
		/// Carries the 32-bit value from the last header (a package id or an option length) to the
		/// follow-up read callback. This works because each callback starts the next read, so only
		/// one read is ever pending.
		/// </summary>
		object fStateObject;
		/// <summary>
		/// Value of the outstanding client ping, or 0 when none is pending; CbTimer sets it and a
		/// matching Pong clears it.
		/// </summary>
		int fServerExpectAck;
		bool fWriteRunning;
		bool fIsServer;
		bool fRemoteSupportsOptions;
		/// <summary>
		/// The peer's limit from the welcome exchange. It stays 0 until then, so SendPackage
		/// rejects any non-empty data before the handshake.
		/// </summary>
		int fRemoteMaxPackageLen;

		System.Guid	fClientGuid;				// GUID of client
		public System.Guid ClientGuid { get { return fClientGuid; } set { fClientGuid = value; } }
		/// <summary>
		/// Client ids count up from 1 and server ids count down from -1, so the ids the two sides
		/// generate never meet.
		/// </summary>
		int fLastId;                 // Last Package ID assigned
		/// <summary>
		/// Client packages awaiting an Ack or NoAck, keyed by id. SendPackage adds and removes
		/// them, while CbMainRead and cbMainNoAck mark and signal them.
		/// </summary>
		Hashtable fOutgoingItems = new Hashtable(16);

		/// <summary>
		/// Server-sent packages, each stamped with its send time, held until the matching Ack
		/// removes it in CbMainRead.
		/// </summary>
		protected Hashtable fWaitingForAskEvents = new Hashtable(16);

		DateTime fLastPackage;
		DateTime fLastData;

		public abstract int MaxPackageLen { get; }

		public int RemoteMaxPackageLen { get { return fRemoteMaxPackageLen; } }

		protected DateTime LastData { get { return fLastData; } }

		protected abstract void IncomingData(SCPackage aPackage);

		/// <summary>
		/// Compares positions start to start+count-1 of both arrays and fails if either is shorter;
		/// with start 0 and count 6, only the first six bytes matter.
		/// </summary>
		private static bool SameArray(byte[] b1, byte[] b2, int start, int count)
		{
			count += start;
			if (b1.Length < count || b2.Length < count)
				return false;
			for (int x = start; x < count; x++)
			{
				if (b1[x] != b2[x])
					return false;
			}
			return true;
		}

		private static byte[] StrToBytes(string s)
		{
			return System.Text.Encoding.ASCII.GetBytes(s);
		}

		private static void PutInArray(byte[] aArray, byte[] aWhat, int Offset)
		{
			for (int x = 0; x < aWhat.Length; x++)
				aArray[x + Offset] = aWhat[x];
		}

		System.Threading.Timer fCurrentTimer;

		bool fRunning;
		public bool Running { get { return fRunning; } }

		public int AckWaitTimeout { get { return fAckWaitTimeout; } set { fAckWaitTimeout = value; } }
		/// <summary>
		/// Milliseconds a client SendPackage waits for the peer's Ack or NoAck before throwing.
		/// </summary>
		int fAckWaitTimeout = 60000;

		/// <summary>
		/// Set from the peer's SKIPACK option; while true, CbMainPackage delivers packages without
		/// sending an Ack back.
		/// </summary>
		bool fRemoteSkipAck;
		bool fSkipAck;
		/// <summary>
		/// DoSetup chooses between reading and writing the welcome from this flag, so it must be
		/// set before DoSetup runs.
		/// </summary>
		protected bool IsServer { get { return fIsServer; } set {fIsServer = value; } }

		/// <summary>
		/// The option is sent right away only once the peer has advertised option support. Before
		/// that the value is just stored, and RemoteSupportsCapabilities sends it later.
		/// </summary>
		public bool SkipAck { 
			get { return fSkipAck; }
			set { 
				if (fSkipAck == value)
					return;
				// Acks are skipped only when this flag is set and the peer supports options;
				// otherwise SendPackage still waits for acknowledgements.
				if (fRemoteSupportsOptions)
				{
					if (value)
						SendOption("SKIPACK\nON");
					else
						SendOption("SKIPACK\nOFF");
				}
				fSkipAck = value;
			}
		}

		public SuperTcpChannelWorker()
		{
		}

	/// <summary>
	/// Called when the peer's options-supported NoAck arrives. It sends our current SKIPACK setting
	/// and, from then on, lets SendPackage skip waiting for acks when SkipAck is set.
	/// </summary>
	void RemoteSupportsCapabilities()
	{
		if (fSkipAck)
		  SendOption("SKIPACK\nON");
		else
		  SendOption("SKIPACK\nOFF");

		fRemoteSupportsOptions = true;
	}

	  /// <summary>
	  /// Option frame: command byte, 4-byte text length, then UTF-8 text. For example,
	  /// "SKIPACK\nON" is 10 bytes, giving a 15-byte frame of 6, 10, 0, 0, 0 and the text.
	  /// </summary>
	  void SendOption(String s)
	  {
		  byte[] lData = System.Text.Encoding.UTF8.GetBytes(s);
		  byte[] lPacket = new byte[lData.Length + 5];
		  Array.Copy(lData, 0, lPacket, 5, lData.Length);
		  lPacket[0] = ScCmdOptions;
		  lData = Int32ToBuffer(lData.Length);
		  Array.Copy(lData, 0, lPacket, 1, 4);

		  AsyncWrite(lPacket);
	  }
	  /// <summary>
	  /// The text is a name and a value separated by a newline. For SKIPACK, any value other than
	  /// "OFF", or no value at all, turns remote ack skipping on.
	  /// </summary>
	  void ReceiveOption(String s)
	  {
		  String[] lOption = s.Split('\n');
		  if (lOption[0] == "SKIPACK")
		  {
			  if (lOption.Length > 1)
				  fRemoteSkipAck = (lOption[1] != "OFF");
			  else
				  fRemoteSkipAck = true;
		  }
	  }

	/// <summary>
	/// Little-endian encoding, lowest byte first: 300 becomes {0x2C, 0x01, 0, 0}.
	/// </summary>
	public static byte[] Int32ToBuffer(int aValue)
	{
		  return new Byte[] {(byte)(aValue & 0xFF), (byte)((aValue & 0xFF00) >> 8),
								 (byte)((aValue & 0xFF0000) >> 16), (byte)((aValue & 0xFF000000) >> 24)};
	  }

	public static int Int32FromBuffer(byte[] iBuffer)
	{
		  // Reverses Int32ToBuffer: {0x2C, 0x01, 0, 0} gives 44 + 1*256 = 300.
		  return iBuffer[0] + iBuffer[1] * 256 + iBuffer[2] * 65536 + iBuffer[3] * 16777216;
	  }

	public static int Int32FromBuffer(byte[] iBuffer, int offs)
	{
		  return iBuffer[offs] + iBuffer[offs + 1] * 256 + iBuffer[offs+2] * 65536 + iBuffer[offs+3] * 16777216;
	  }

	  /// <summary>
	  /// Can run more than once, from a disconnect event, a timer or a failed handshake. fRunning
	  /// lets base.Done run only for the first call after DoSetup.
	  /// </summary>
	  public override void Done()
	  {
		fRemoteSupportsOptions = false;

		if (fCurrentTimer != null)
		{
		  fCurrentTimer.Dispose();
		  fCurrentTimer = null;
		}
		if (fRunning)
		  base.Done();
		fRunning = false; // for already-Done'ed workers who get Disconnect events
	  }

	  /// <summary>
	  /// Returns null when no client package with that id is waiting.
	  /// </summary>
	  SCOutgoingPackage GetOutgoingPackage(int id)
	  {
		lock (fOutgoingItems)
		{
		  Object key = id;
		  if (!fOutgoingItems.Contains(key))
		  {
			return null;
		  }
		  SCOutgoingPackage res = (SCOutgoingPackage)fOutgoingItems[key];
		  return res;

		}
	  }


	  SCEventPackage GetWaitingForAskEventPackage(int id)
	  {
		lock (fWaitingForAskEvents)
		{
		  Object key = id;
		  if (!fWaitingForAskEvents.Contains(key))
		  {
			return null;
		  }
		  SCEventPackage res = (SCEventPackage)fWaitingForAskEvents[key];
		  return res;

		}
	  }

	  /// <summary>
	  /// Returns the id actually used; passing 0 asks for a generated one. Clients block here until
	  /// the ack arrives unless ack skipping is in effect.
	  /// </summary>
	  public int SendPackage(int aId, byte [] aData)
	  {
		  if (aData.Length > fRemoteMaxPackageLen)
			  throw new SuperChannelTooLargeException("Package too large");

		  fLastData = DateTime.Now;
		  // Starting from fLastId 0, a client's first generated id is 1 and a server's is -1. The
		  // clamps restart the sequence at 1 or -1 whenever it crosses zero.
		  if (aId == 0)
		  {
			  if (fIsServer)
			  {
				  fLastId--;
				  if (fLastId > -1)
					  fLastId = -1;
			  }
			  else
			  {
				  fLastId++;
				  if (fLastId < 1)
					  fLastId = 1;
			  }
			  aId = fLastId;
		  }

		  SCOutgoingPackage lPackage;
		  if (fIsServer)
		  {
			  lPackage = new SCEventPackage();
			  ((SCEventPackage)lPackage).Time = DateTime.Now;
		  }
		  else
			  lPackage = new SCOutgoingPackage();

		  lPackage.Data = aData;
		  lPackage.Id = aId;

		  // Server packages are only recorded, never waited on; CbMainRead drops them when their
		  // Ack comes in.
		  if (fIsServer && (!fSkipAck || !fRemoteSupportsOptions))
		  {
			  lock (fWaitingForAskEvents)
			  {
				  fWaitingForAskEvents.Add(aId, lPackage);
			  }
		  }
		  
		  
		  // Registration happens before the frame is written, so an Ack that arrives quickly still
		  // finds the entry and its event.
		  if (!fIsServer && (!fSkipAck || !fRemoteSupportsOptions))
		  {
			lPackage.Event = new AutoResetEvent(false);
			
			lock (fOutgoingItems)
			{
			  fOutgoingItems.Add(aId, lPackage);
			}
		  }

		  // Package frame: byte 0 is the command, bytes 1-4 the id, bytes 5-8 the length, then the
		  // data. Three data bytes give a 12-byte frame.
		  byte[] lPacket = new Byte[aData.Length + 9];
		  lPacket[0] = ScCmdPackage;
		  PutInArray(lPacket, Int32ToBuffer(aId), 1);
		  PutInArray(lPacket, Int32ToBuffer(aData.Length), 5);
		  Array.Copy(aData, 0, lPacket, 9, aData.Length); // Copy data into packet  

		  AsyncWrite(lPacket);

		  if (!fIsServer && (!fSkipAck || !fRemoteSupportsOptions))
		  {
			// CbMainRead (Ack) or cbMainNoAck sets State and signals this event.
			if (!lPackage.Event.WaitOne(fAckWaitTimeout, false))
			  throw new SuperChannelException("Async wait timeout");
			lock (fOutgoingItems)
			{
			  fOutgoingItems.Remove(aId);
			}
			lPackage.Event.Close();
			// The peer's NoAck error code becomes an exception: too large, queue full, timeout, or
			// a generic one naming the code.
			if (lPackage.State == SCAckState.NoAck)
			{
			  switch (lPackage.NoAckError)
			  {
				case ScCmdNoAck_MsgTooLarge:
				  throw new SuperChannelTooLargeException("Message too large");
				case ScCmdNoAck_QueueFull:
				  throw new SuperChannelException("Queue is full");
				case ScCmdNoAck_Timeout:
				  throw new SuperChannelException("Async wait timeout");
				default:
				  throw new SuperChannelException("Unknown server exception: " + lPackage.NoAckError);
			  }
			}
		  }

		  return aId;
	  }

	  /// <summary>
	  /// NoAck frame: command, 4-byte id, then one error byte.
	  /// </summary>
	  public void SendNoAck(int aId, Byte aError)
	  {
		byte [] lPacket = new Byte[6];
		PutInArray(lPacket, Int32ToBuffer(aId), 1);
		lPacket[0] = ScCmdNoAck;
		lPacket[5] = aError;
	  
		AsyncWrite(lPacket);
	  }


	  /// <summary>
	  /// Only one BeginWrite is outstanding at a time, which keeps frames from interleaving on the
	  /// stream. Later calls queue their frames, and cbMainWrite sends them in order.
	  /// </summary>
	  private void AsyncWrite(byte [] b)
	  {
		  lock (fWriteList)
		  {
			  if (fWriteRunning)
			  {
				  fWriteList.Enqueue(b);
				  return;
			  }
			  fWriteRunning = true; 
			  try
			  {
				  DataConnection.BeginWrite(b, 0, b.Length, new AsyncCallback(cbMainWrite), b);
			  }
			  catch (System.Net.Sockets.SocketException)
			  {
				// When the write fails to start, the frame goes back into the queue and the flag
				// is cleared. The queued frame is sent only when a later completed write drains
				// the queue.
				lock (fWriteList)
				{
				  fWriteList.Enqueue(b);
				}
				fWriteRunning = false;
			  }
			  catch (System.ObjectDisposedException)
			  {
				lock (fWriteList)
				{
				  fWriteList.Enqueue(b);
				}
				fWriteRunning = false;
			  }
		  }
	  }

	  /// <summary>
	  /// Completion callback for every AsyncWrite. After a successful write it starts the next
	  /// queued frame, or marks writing idle if the queue is empty.
	  /// </summary>
	  private void cbMainWrite(IAsyncResult ar)
	  {
		try
		{
		  DataConnection.EndWrite(ar);
		}
		catch (ArgumentException)
		{ // this is a bug with async reader, bury it

		  return;
		}
		catch (System.Net.Sockets.SocketException)
		{
		  lock (fWriteList)
		  {
			// A failed write puts its frame back in the queue instead of dropping it.
			fWriteList.Enqueue((byte[])ar.AsyncState);
		  }
		  return;
		}
		catch (System.ObjectDisposedException)
		{
		  lock (fWriteList)
		  {
			fWriteList.Enqueue((byte[])ar.AsyncState);
		  }
		  return;
		}
		lock (fWriteList)
		{
		  if (fWriteList.Count > 0)
		  {
			byte[] s = (byte[])fWriteList.Dequeue();
			try
			{
			  DataConnection.BeginWrite(s, 0, s.Length, new AsyncCallback(cbMainWrite), s);
			}
			catch (System.Net.Sockets.SocketException)
			{
			  fWriteList.Enqueue(s);
			  fWriteRunning = false;
			  return;
			}
			catch (System.ObjectDisposedException)
			{
			  fWriteList.Enqueue(s);
			  fWriteRunning = false;
			  return;
			}
		  }
		  else
		  {
			fWriteRunning = false;
		  }
		}
	  }
	  
	/// <summary>
	/// Resets per-connection state and hooks the connection events, then starts the welcome
	/// exchange. Servers read the 26-byte welcome first, and clients write theirs first.
	/// </summary>
	protected override void DoSetup()
	  {
		fRunning = true;
		fRemoteSkipAck = false;
		fRemoteSupportsOptions = false;
		fServerExpectAck = 0;
		fWriteRunning = false;

		fLastPackage = DateTime.Now;

		DataConnection.AsyncDisconnect += new EventHandler(CbDisconnect);
		DataConnection.AsyncHaveIncompleteData += new EventHandler(cbHaveIncompleteData);

		if (fIsServer)
		{
		  byte[] lBuffer = new byte[26];
		  try
		  {
			DataConnection.BeginRead(lBuffer, 0, 26, new AsyncCallback(CbServerWelcome), lBuffer);
		  }
		  catch (System.Net.Sockets.SocketException)
		  {
		  }
		  catch (System.ObjectDisposedException)
		  {
		  }
		}
		else
		{
		  // Welcome layout: 6 fixed bytes at 0, the 16-byte GUID at 6, and the 4-byte maximum
		  // package length at 22, 26 bytes in all.
		  byte[] lBuffer = new byte[26];
		  byte[] lGuid = fClientGuid.ToByteArray();
		  PutInArray(lBuffer, ScWelcome, 0); // Welcome message
		  PutInArray(lBuffer, lGuid, 6); // Send our client GUID to server
		  PutInArray(lBuffer, Int32ToBuffer(MaxPackageLen), 22);
		  try
		  {
			DataConnection.BeginWrite(lBuffer, 0, 26, new AsyncCallback(CbClientWelcome), lBuffer);
		  }
		  catch (System.Net.Sockets.SocketException)
		  {
		  }
		  catch (System.ObjectDisposedException)
		  {
		  }

		}
	  }

	  /* client only */

	  private void CbClientWelcome(IAsyncResult ar)
	  {
		// Once the client welcome is written, the same buffer is reused to read the server's
		// 26-byte reply.
		byte[] lBuffer = (byte[])ar.AsyncState;
		try
		{
		  DataConnection.EndWrite(ar);
		  DataConnection.BeginRead(lBuffer, 0, 26, new AsyncCallback(CbClientWelcomeDone), lBuffer);
		}
		catch (ArgumentException)
		{
		  // fixing a bug in InternetPack here for automatic Mono compatibility, since
		  // it's otherwise impossible to reconnect without causing a network stream IO error.
		  return;
		}
		catch (System.Net.Sockets.SocketException)
		{ // this is a bug with async reader, bury it
		  return;
		}
		catch (System.ObjectDisposedException)
		{
		}
	  }

	  /* client only */

	  private void CbClientWelcomeDone(IAsyncResult ar)
	  {
		byte[] lBuffer = (byte[])ar.AsyncState;
		try
		{
		  // A short read counts as an invalid welcome, like a mismatch in the first six bytes.
		  if (DataConnection.EndRead(ar) != 26)
		  {
			lBuffer = null;
		  }
		}
		catch (ArgumentException)
		{
		  // fixing a bug in InternetPack here for automatic Mono compatibility, since
		  // it's otherwise impossible to reconnect without causing a network stream IO error.
		  return;
		}
		catch (System.Net.Sockets.SocketException)
		{
		  lBuffer = null;
		}
		catch (System.ObjectDisposedException)
		{
		  lBuffer = null;
		}
		if (lBuffer != null && SameArray(lBuffer, ScWelcome, 0, 6))
		{
		}
		else
		{
		  try
		  {
			DataConnection.Send(StrToBytes("ROSC: Invalid connection string"));
			DataConnection.Close();
		  }
		  catch (System.Net.Sockets.SocketException)
		  {
		  }
		  catch (System.ObjectDisposedException)
		  {
		  }
		  // The handshake failed, so an error text is sent and the connection closed before the
		  // worker finishes.
		  Done(); // invalid version
		  return;
		}

		// the server told us our new GUID
		byte[] lGuid = new byte[16];
		// The reply carries the GUID the server assigned or confirmed, and the server's package
		// limit, which bounds what SendPackage may send.
		Array.Copy(lBuffer, 6, lGuid, 0, 16);
		fClientGuid = new System.Guid(lGuid);
		fRemoteMaxPackageLen = Int32FromBuffer(lBuffer, 22);
		HaveGuid();
		SetupMainLoop();
	  }

	  /* both sides */

	protected virtual void SetupMainLoop()
	  {
		// A NoAck with id 0 and error 0xFF advertises option support. The peer's cbMainNoAck
		// treats it as that signal rather than as a failure.
		byte[] lPacket = new Byte[6];
		lPacket[0] = ScCmdNoAck;
		lPacket[5] = ScCmdNoAck_ScCmdOptionsSupported;
		AsyncWrite(lPacket);

		byte[] lBuffer = new byte[5];
		try
		{
		  // Starts the header read loop; each later callback issues the next read itself.
		  DataConnection.BeginRead(lBuffer, 0, 5, new AsyncCallback(CbMainRead), lBuffer);
		}
		catch (System.Net.Sockets.SocketException)
		{
		  return;
		}
		catch (System.ObjectDisposedException)
		{
		}

		if (fCurrentTimer != null)
		  fCurrentTimer.Dispose();

		// First tick after 30 seconds and every 30 seconds after that; any earlier timer is
		// disposed first so only one runs.
		fCurrentTimer = new Timer(new TimerCallback(CbTimer), null, 30000, 30000);
	  }

	  /* both sides */

	  protected virtual void CbTimer(object aState)
	  {
		
		// A server closes a link that has had no read activity for over 90 seconds. A client does
		// this only while a ping is still unanswered, and otherwise sends a new ping.
		if (fIsServer)
		{
		  if (DateTime.Now - fLastPackage > TimeoutFragment)
		  {
			try
			{
			  // A NoAck with id 0 and error code 1, the timeout code, is written synchronously
			  // before closing; failures are ignored because the link is being torn down anyway.
			  DataConnection.Write(new byte[] { ScCmdNoAck, 0, 0, 0, 0, 1 }, 0, 6);
			}
			catch { }
			DataConnection.Close();
			Done();
			return;
		  }
		}
		else
		{
		  if (fServerExpectAck != 0)
		  {
			if (DateTime.Now - fLastPackage > TimeoutFragment)
			{
			  try
			  {
				DataConnection.Write(new byte[] { ScCmdNoAck, 0, 0, 0, 0, 1 }, 0, 6);
			  }
			  catch { }
			  DataConnection.Close();
			  Done();
			  return;
			}
		  }
		  else
		  {
			// Send a Ping...
			fServerExpectAck = (int)(DateTime.Now.Ticks & 0x00000000ffffffff);
			// Zero means no ping is pending, so a tick value whose low 32 bits are zero is bumped
			// to 1.
			if (fServerExpectAck == 0)
			  fServerExpectAck = 1;
			// Ping frame: command byte and the 4-byte value, which the peer echoes back in a Pong.
			byte[] lBuffer = new byte[5];
			lBuffer[0] = ScCmdPing;
			PutInArray(lBuffer, Int32ToBuffer(fServerExpectAck), 1);
			AsyncWrite(lBuffer);
		  }
		}
	  }

	  /* server only */

	private void CbServerWelcome(IAsyncResult ar)
	  {
		// Server side of the handshake: it checks the client's welcome, takes the client's GUID
		// and package limit, and writes its reply into the same buffer.
		byte[] lBuffer = (byte[])ar.AsyncState;
		try
		{
		  if (DataConnection.EndRead(ar) != 26)
		  {
			lBuffer = null;
		  }
		}
		catch (ArgumentException)
		{
		  // fixing a bug in InternetPack here for automatic Mono compatibility, since
		  // it's otherwise impossible to reconnect without causing a network stream IO error.
		  return;
		}
		catch (System.Net.Sockets.SocketException)
		{
		  lBuffer = null;
		}
		catch (System.ObjectDisposedException)
		{
		  lBuffer = null;
		}
		if (lBuffer != null && SameArray(lBuffer, ScWelcome, 0, 6))
		{
		}
		else
		{
		  try
		  {
			DataConnection.Send(StrToBytes("ROSC: Invalid connection string"));
			DataConnection.Close();
		  }
		  catch (System.Net.Sockets.SocketException)
		  {
		  }
		  catch (System.ObjectDisposedException)
		  {
		  }
		  Done(); // invalid version
		  return;
		}

		byte[] lGuid = new byte[16];
		Array.Copy(lBuffer, 6, lGuid, 0, 16);
		fClientGuid = new System.Guid(lGuid);
		fRemoteMaxPackageLen = Int32FromBuffer(lBuffer, 22);
		
		// The server returns the client's GUID, or a new one if the client sent an empty GUID,
		// and its own package limit in the same buffer, then writes it back.
		if (fClientGuid == System.Guid.Empty)
		  fClientGuid = System.Guid.NewGuid();
		lGuid = fClientGuid.ToByteArray();
		
		PutInArray(lBuffer, lGuid, 6); // new guid
		PutInArray(lBuffer, Int32ToBuffer(MaxPackageLen), 22);
		try
		{
		  DataConnection.BeginWrite(lBuffer, 0, 26, new AsyncCallback(CbServerWelcomeDone), lBuffer);
		}
		catch (System.Net.Sockets.SocketException)
		{
		}
		catch (System.ObjectDisposedException)
		{
		}
		// Runs as soon as the reply write has started, without waiting for it to complete.
		HaveGuid();
	  }

	/// <summary>
	/// Hook for subclasses, called once the GUID for this connection is known on either side.
	/// </summary>
	protected virtual void HaveGuid()
	  {
	  }

	  /* server only */

	private void CbServerWelcomeDone(IAsyncResult ar)
	  {
		try
		{
		  DataConnection.EndWrite(ar);
		}
		catch (ArgumentException)
		{
		  // fixing a bug in InternetPack here for automatic Mono compatibility, since
		  // it's otherwise impossible to reconnect without causing a network stream IO error.
		  return;
		}
		catch (System.Net.Sockets.SocketException)
		{
		  return;
		}
		catch (System.ObjectDisposedException)
		{
		}

		// The main loop starts only after the welcome reply has been fully written.
		SetupMainLoop();
	  }

	  /* both sides */

	private void CbDisconnect(object sender, EventArgs ea)
	  {
		// Every disconnect ends the worker; Done tolerates being called again.
		Done();
	  }               

	/* both sides */

	private void cbHaveIncompleteData(Object Sender, EventArgs ea)
	  {
			// Partially received data also counts as activity, so slow large packages do not trip
			// the 90-second timeout.
			fLastPackage = DateTime.Now;
	  }

	  /* both sides */

	  /// <summary>
	  /// Method called when receiving an error/timeout from remote host
	  /// </summary>
	  protected virtual void UnknownNoAck(int aId, byte aError)
	  {
	  }

	  /// <summary>
	  /// Handles the option text whose length the header gave, then goes back to reading headers.
	  /// </summary>
	  private void cbMainOptions(IAsyncResult ar)
	  {
		fLastPackage = DateTime.Now;
		try
		{
		  DataConnection.EndRead(ar);
		}
		catch (ArgumentException)
		{
		  // fixing a bug in InternetPack here for automatic Mono compatibility, since
		  // it's otherwise impossible to reconnect without causing a network stream IO error.
		  return;
		}
		catch (System.Net.Sockets.SocketException)
		{
		  return;
		}
		catch (System.ObjectDisposedException)
		{
		  return;
		}
		byte[] lBuffer = ((byte[])ar.AsyncState);
		try
		{
		  // Malformed option text is ignored rather than ending the connection.
		  String lOption = System.Text.Encoding.UTF8.GetString(lBuffer, 0, lBuffer.Length);
		  ReceiveOption(lOption);
		}
		catch { }
		try
		{
		  lBuffer = new byte[5];
		  DataConnection.BeginRead(lBuffer, 0, 5, new AsyncCallback(CbMainRead), lBuffer);
		}
		catch (System.Net.Sockets.SocketException)
		{
		}
		catch (System.ObjectDisposedException)
		{
		}
	  }
	  /// <summary>
	  /// Reads the one error byte that follows a NoAck header. The header's id is kept in
	  /// fStateObject.
	  /// </summary>
	  private void cbMainNoAck(IAsyncResult ar)
	  {
		fLastPackage = DateTime.Now;
		try
		{
		  DataConnection.EndRead(ar);
		}
		catch (ArgumentException)
		{
		  // fixing a bug in InternetPack here for automatic Mono compatibility, since
		  // it's otherwise impossible to reconnect without causing a network stream IO error.
		  return;
		}
		catch (System.Net.Sockets.SocketException)
		{
		  return;
		}
		catch (System.ObjectDisposedException)
		{
		  return;
		}
		byte[] lBuffer = ((byte[])ar.AsyncState);

		// Error 0xFF is the peer's options-supported signal, not the rejection of a package.
		if (lBuffer[0] == ScCmdNoAck_ScCmdOptionsSupported)
		{
		  RemoteSupportsCapabilities();
		}
		else
		{
		  // A NoAck for an id that has no waiting client package, for example one sent by a
		  // server, goes to UnknownNoAck.
		  int lPackageID = (int)fStateObject;
		  SCOutgoingPackage lPackage = GetOutgoingPackage(lPackageID);
		  if (lPackage != null)
		  {
			lPackage.State = SCAckState.NoAck;
			lPackage.NoAckError = lBuffer[0];
			if (lPackage.Event != null)
			{
			  lPackage.Event.Set();
			}
		  }
		  else
		  {
			// Weird, we got NoAck but package doesn't exist?
			// Invoke exception event for subclasses
			UnknownNoAck((int)fStateObject, lBuffer[0]);
		  }
		}

		try
		{
		  DataConnection.BeginRead(lBuffer, 0, 5, new AsyncCallback(CbMainRead), lBuffer);
		}
		catch (System.Net.Sockets.SocketException)
		{
		}
		catch (System.ObjectDisposedException)
		{
		}
	  }
	  /// <summary>
	  /// Reads the 4-byte length that follows a package header into the first bytes of the header
	  /// buffer.
	  /// </summary>
	  private void cbMainPackageLength(IAsyncResult ar)
	  {
		fLastPackage = DateTime.Now;
		try
		{
		  DataConnection.EndRead(ar);
		}
		catch (ArgumentException)
		{
		  // fixing a bug in InternetPack here for automatic Mono compatibility, since
		  // it's otherwise impossible to reconnect without causing a network stream IO error.
		  return;
		}
		catch (System.Net.Sockets.SocketException)
		{
		  return;
		}
		catch (System.ObjectDisposedException)
		{
		  return;
		}
		byte[] lBuffer = ((byte[])ar.AsyncState);
		int lLength = Int32FromBuffer(lBuffer, 0);
		SCPackage lPackage = new SCPackage();
		// Lengths must fall between 0 and our own MaxPackageLen. With a limit of 1000, a length of
		// 1001 or a negative value ends the connection.
		if (lLength < 0 || lLength > MaxPackageLen)
		{
		  try
		  {
			// Reports error 0, too large, for the package id before closing.
			lBuffer = new Byte[] { ScCmdNoAck, 0, 0, 0, 0, 0 };
			PutInArray(lBuffer, Int32ToBuffer((int)fStateObject), 1);
			DataConnection.Send(lBuffer);
			DataConnection.Close();
		  }
		  catch (System.Net.Sockets.SocketException)
		  {
		  }
		  catch (System.ObjectDisposedException)
		  {
		  }
		  Done();
		  return;
		}
		lPackage.Id = (int)fStateObject;
		lPackage.Data = new Byte[lLength];
		try
		{
		  DataConnection.BeginRead(lPackage.Data, 0, lLength, new AsyncCallback(CbMainPackage), lPackage);
		}
		catch (System.Net.Sockets.SocketException)
		{
		}
		catch (System.ObjectDisposedException)
		{
		}
	  }

	  /// <summary>
	  /// Delivers a completed package and acknowledges it unless the peer asked for acks to be
	  /// skipped.
	  /// </summary>
	  private void CbMainPackage(IAsyncResult ar)
	  {
		fLastPackage = DateTime.Now;
		try
		{
		  DataConnection.EndRead(ar);
		}
		catch (ArgumentException)
		{
		  // fixing a bug in InternetPack here for automatic Mono compatibility, since
		  // it's otherwise impossible to reconnect without causing a network stream IO error.
		  return;
		}
		catch (System.Net.Sockets.SocketException)
		{
		  return;
		}
		catch (System.ObjectDisposedException)
		{
		  return;
		}
		SCPackage lPackage = (SCPackage)ar.AsyncState;
		byte[] lBuffer = new byte[5];
		try
		{
		  // The next header read starts before IncomingData runs, so a slow handler does not hold
		  // up the read loop.
		  DataConnection.BeginRead(lBuffer, 0, 5, new AsyncCallback(CbMainRead), lBuffer);
		}
		catch (System.Net.Sockets.SocketException)
		{
		}
		catch (System.ObjectDisposedException)
		{
		}
		try
		{
		  fLastData = DateTime.Now;
		  IncomingData(lPackage);

		  // Send Ack to remote side
		  if (fRemoteSkipAck)
			return;
		  // Ack frame: command byte plus the package id.
		  lBuffer = new byte[5];
		  lBuffer[0] = ScCmdAck;
		  PutInArray(lBuffer, Int32ToBuffer(lPackage.Id), 1);
		}
		catch
		{
		  //Enqueue response failure
		  lBuffer = new byte[6];
		  // Any exception from IncomingData is reported as QueueFull for that id, which a waiting
		  // client turns into an exception.
		  lBuffer[0] = ScCmdNoAck;
		  PutInArray(lBuffer, Int32ToBuffer(lPackage.Id), 1);
		  lBuffer[5] = ScCmdNoAck_QueueFull;
		}
		AsyncWrite(lBuffer);
	  }

	  /// <summary>
	  /// Dispatches on the command byte of each 5-byte header. Every case either starts the next
	  /// read or ends the worker.
	  /// </summary>
	  private void CbMainRead(IAsyncResult ar)
	  {
		fLastPackage = DateTime.Now;
		try
		{
		  DataConnection.EndRead(ar);
		}
		catch (ArgumentException)
		{
		  // fixing a bug in InternetPack here for automatic Mono compatibility, since
		  // it's otherwise impossible to reconnect without causing a network stream IO error.
		  return;
		}
		catch (System.Net.Sockets.SocketException)
		{
		  return;
		}
		catch (System.ObjectDisposedException)
		{
		  return;
		}

		byte[] lBuffer = ((byte[])ar.AsyncState);

		switch (lBuffer[0])
		{
		  case ScCmdPong:
			// A pong whose value differs from the pending ping leaves the ping outstanding.
			if (Int32FromBuffer(lBuffer, 1) == fServerExpectAck)
			{
			  fServerExpectAck = 0;
			}
			try
			{
			  DataConnection.BeginRead(lBuffer, 0, 5, new AsyncCallback(CbMainRead), lBuffer);
			}
			catch (System.Net.Sockets.SocketException)
			{
			}
			catch (System.ObjectDisposedException)
			{
			}
			break;
		  case ScCmdPing:
			// A ping is answered by sending the same five bytes with only the command changed. A
			// new buffer is then used for reading, because the old one now belongs to the queued
			// write.
			lBuffer[0] = ScCmdPong;
			AsyncWrite(lBuffer);
			lBuffer = new byte[5];
			try
			{
			  DataConnection.BeginRead(lBuffer, 0, 5, new AsyncCallback(CbMainRead), lBuffer);
			}
			catch (System.Net.Sockets.SocketException)
			{
			}
			catch (System.ObjectDisposedException)
			{
			}
			break;
		  case ScCmdAck:
		  {
			int lRemoteId = Int32FromBuffer(lBuffer, 1);

			SCOutgoingPackage lPackage;

			/*
			 * get packages from waiting list if none is set (si we can
			 * still run in synchron mode
			 */
			lPackage = GetWaitingForAskEventPackage(lRemoteId);
			// The server's waiting list is checked first, then the client's outgoing list. Only
			// the client entry is marked and signalled, and SendPackage removes it.
			if (lPackage != null)
			{
			  lock (fWaitingForAskEvents)
			  {
				this.fWaitingForAskEvents.Remove(lRemoteId);
			  }
			}
			else
			{
			  lPackage = GetOutgoingPackage(lRemoteId);
			  if (lPackage != null)
			  {
				// set Ack state (for synchron, sent from the sender himself)
				lPackage.State = SCAckState.Ack;
				if (lPackage.Event != null)
				{
				  lPackage.Event.Set();
				}
			  }
			}


			try
			{
			  DataConnection.BeginRead(lBuffer, 0, 5, new AsyncCallback(CbMainRead), lBuffer);
			}
			catch (System.Net.Sockets.SocketException)
			{
			}
			catch (System.ObjectDisposedException)
			{
			}
		  }
			break;
		  case ScCmdNoAck:
			// The header's value is the package id; one more byte carrying the error code follows.
			fStateObject = Int32FromBuffer(lBuffer, 1);
			try
			{
			  DataConnection.BeginRead(lBuffer, 0, 1, new AsyncCallback(cbMainNoAck), lBuffer);
			}
			catch (System.Net.Sockets.SocketException)
			{
			}
			catch (System.ObjectDisposedException)
			{
			}
			break;
		  case ScCmdOptions:
			fStateObject = Int32FromBuffer(lBuffer, 1);
			// The header's value is the option text length, limited like package lengths to
			// between 0 and MaxPackageLen.
			if ((int)fStateObject < 0 || (int)fStateObject > this.MaxPackageLen)
			{
			  // Package size too large
			  try
			  {
				DataConnection.Send(new Byte[] { ScCmdNoAck, 0, 0, 0, 0, scCmdNoAck_UnknownCommand });
				DataConnection.Close();
			  }
			  catch (System.Net.Sockets.SocketException)
			  {
			  }
			  catch (System.ObjectDisposedException)
			  {
			  }
			  Done();
			}
			else
			{
			  lBuffer = new byte[(int)fStateObject];
			  try
			  {
				DataConnection.BeginRead(lBuffer, 0, lBuffer.Length, new AsyncCallback(cbMainOptions), lBuffer);
			  }
			  catch (System.Net.Sockets.SocketException)
			  {
			  }
			  catch (System.ObjectDisposedException)
			  {
			  }
			}
			break;
		  case ScCmdPackage:
			// The header's value is the package id; a 4-byte length follows before the data.
			fStateObject = Int32FromBuffer(lBuffer, 1);
			try
			{
			  DataConnection.BeginRead(lBuffer, 0, 4, new AsyncCallback(cbMainPackageLength), lBuffer);
			}
			catch (System.Net.Sockets.SocketException)
			{
			}
			catch (System.ObjectDisposedException)
			{
			}
			break;
		  // An unknown command gets a NoAck with error 2, then the connection is closed and the
		  // worker ends.
		  default:
			try
			{
			  DataConnection.Send(new Byte[] { ScCmdNoAck, 0, 0, 0, 0, scCmdNoAck_UnknownCommand });
			  DataConnection.Close();
			}
			catch (System.Net.Sockets.SocketException)
			{
			}
			catch (System.ObjectDisposedException)
			{
			}
			Done();
			break;
		}
	  }
	}

}
