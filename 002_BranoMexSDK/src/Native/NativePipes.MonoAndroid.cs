using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Security.Principal;
using System.Security.AccessControl;
using System.Threading;
using System.Reflection;
using BranoMex.SDK.Exceptions;

namespace BranoMex.SDK.Native
{
	#region Windows Implementation

	/// <summary>
	/// Windows side of the pipe services: clients open the pipe with CreateFile, and the server
	/// always keeps one instance waiting, creating the next one after each accepted client.
	/// </summary>
	internal class WindowsNativePipe : INativePipeServices
	{
		#region API Imports

		private const int ERROR_PIPE_BUSY = 231;
		private const int ERROR_FILE_NOT_FOUND = 2;
		private const int ERROR_MORE_DATA = 234;
		private const int ERROR_PIPE_CONNECTED = 535;

		private const uint GENERIC_READ = 0x80000000;
		private const uint GENERIC_WRITE = 0x40000000;
		private const uint OPEN_EXISTING = 3;
		private const int INVALID_HANDLE_VALUE = -1;

		private const uint PIPE_ACCESS_DUPLEX = 0x00000003;
		private const uint PIPE_TYPE_MESSAGE = 0x00000004;
		private const uint PIPE_READMODE_MESSAGE = 0x00000002;
		private const uint PIPE_WAIT = 0x00000000;

		[DllImport("kernel32.dll")]
		// Create and connect to an instance of the specified named pipe waiting (if necessary) for a specified time-out interval.
		private static extern bool CallNamedPipe(
			// address of string for pipe name
			string lpNamedPipeName,
			// address of buffer for writing to pipe
			IntPtr lpInBuffer,
			// size of buffer for writing to pipe
			uint nInBufferSize,
			// address of buffer for reading from pipe
			IntPtr lpOutBuffer,
			// size of buffer for reading from pipe
			uint nOutBufferSize,
			// address of variable for number of bytes read
			out uint lpBytesRead,
			// time-out
			uint nTimeOut
		);

		
		[DllImport("kernel32.dll")]
		// Wait for an instance of the specified named pipe to be available for connection
		internal static extern bool WaitNamedPipe(
			// address of named pipe name
			string lpNamedPipeName,
			// time-out interval in milliseconds
			uint nTimeOut
		);


		[DllImport("kernel32.dll", SetLastError = true)]
		internal static extern IntPtr CreateFile(
			// address of name of the file
			string lpFileName,
			// access (read-write) mode
			uint dwDesiredAccess,
			// share mode
			uint dwShareMode,
			// address of security descriptor
			IntPtr lpSecurityAttributes,
			// how to create
			uint dwCreationDisposition,
			// file attributes
			uint dwFlagsAndAttributes,
			// handle of file with attributes to copy
			IntPtr hTemplateFile
		);

		
		[DllImport("kernel32.dll", SetLastError = true)]
		private static extern bool ReadFile(
			// handle of file to read
			IntPtr hFile,
			// address of buffer that receives data
			[Out] byte[] lpBuffer,
			// number of bytes to read
			uint nNumberOfBytesToRead,
			// address of number of bytes read
			out uint lpNumberOfBytesRead,
			// address of overlapped buffer
			[In] IntPtr lpOverlapped
		);

		
		[DllImport("kernel32.dll", SetLastError = true)]
		internal static extern IntPtr CreateNamedPipe(
			// pipe name
			string lpName,
			// pipe open mode
			uint dwOpenMode,
			// pipe-specific modes
			uint dwPipeMode,
			// maximum number of instances
			uint nMaxInstances,
			// output buffer size, in bytes
			uint nOutBufferSize,
			// input buffer size, in bytes
			uint nInBufferSize,
			// time-out interval, in milliseconds
			uint nDefaultTimeOut,
			// security attributes
			SECURITY_ATTRIBUTES lpSecurityAttributes
		);


		[DllImport("kernel32.dll", SetLastError = true)]
		internal static extern bool ConnectNamedPipe(
			// handle of named pipe
			IntPtr hNamedPipe,
			// overlapped structure
			IntPtr lpOverlapped
		);


		[DllImport("kernel32.dll")]
		internal static extern bool CloseHandle(
			// handle to object
			IntPtr hObject
		);


		[DllImport("kernel32.dll")]
		internal static extern bool DisconnectNamedPipe(
			IntPtr hNamedPipe
		);


		[DllImport("kernel32.dll")]
		internal static extern bool FlushFileBuffers(
			// handle to object
			IntPtr hFile
		);


		[DllImport("kernel32.dll")]
		internal static extern bool SetNamedPipeHandleState(
			// pipe handle 
			IntPtr hNamedPipe,
			// new pipe mode 
			ref uint lpMode,
			// maximum number of bytes to collect on client 
			IntPtr lpMaxCollectionCount,
			// maximum time to wait before sending data 
			IntPtr lpCollectDataTimeout
		);

		#endregion

		#region Constructor

		public WindowsNativePipe()
		{
		}

		#endregion

		#region INativePipeServices Members

		/// <summary>
		/// Connect to a named pipe.
		/// </summary>
		/// <param name="aServer">The server name (usually computer name) to connect to</param>
		/// <param name="aPath">The path of the pipe to connect to</param>
		/// <returns>A network stream object to communicate on</returns>
		public Stream Connect(string aServer, string aPath)
		{
			// A null or empty server name becomes ".", which is the local machine.
			if (String.IsNullOrEmpty(aServer))
				aServer = ".";

			string fullName = string.Format("\\\\{0}\\pipe\\{1}", aServer, aPath);

			// The whole connect loop gives up about five seconds after this point, whatever the
			// error was.
			int wTick = Environment.TickCount + 5000;
			IntPtr handle = IntPtr.Zero;

			while (!IsHandleValid(handle = CreateFile(fullName, GENERIC_READ | GENERIC_WRITE, 0, IntPtr.Zero, OPEN_EXISTING, 0, IntPtr.Zero)))
			{
				int err = Marshal.GetLastWin32Error();

				// Only two errors are retried: "file not found", meaning no server is listening
				// yet, and "pipe busy", meaning every instance is taken. Any other error, or
				// passing the deadline, throws with the Win32 code.
				if ((Environment.TickCount > wTick) || (err != ERROR_FILE_NOT_FOUND && err != ERROR_PIPE_BUSY))
					throw new IOException("Unable to connect to pipe. Error code " + err.ToString());

				// A busy pipe waits up to 5 s for a free instance. A missing pipe is polled every
				// 500 ms, so about ten attempts fit before the deadline.
				if (err == ERROR_PIPE_BUSY)
					WaitNamedPipe(fullName, 5000);
				else
					System.Threading.Thread.Sleep(500);
			}

			// The server creates message-type pipes. Message read mode makes each ReadFile return
			// at most one message.
			uint mode = PIPE_READMODE_MESSAGE;
			SetNamedPipeHandleState(handle, ref mode, IntPtr.Zero, IntPtr.Zero);


			return new MyFileStream(handle);
		}

		/// <summary>
		/// CreateFile signals failure with INVALID_HANDLE_VALUE (-1). Zero is rejected as well.
		/// </summary>
		private static bool IsHandleValid(IntPtr aHandle)
		{
			return ((aHandle != IntPtr.Zero) && (aHandle != new IntPtr(INVALID_HANDLE_VALUE)));
		}

		/// <summary>
		/// Create a server and listen for connections to come along
		/// </summary>
		/// <param name="aServer">The server name; "." is used when empty</param>
		/// <param name="aPath">The name of the pipe</param>
		/// <param name="AllowAll">Whether or not to allow anyone to connect to the pipe (as opposed to just the creator of said pipe)</param>
		public INativePipeServer Listen(string aServer, string aPath, bool AllowAll)
		{
			if (String.IsNullOrEmpty(aServer))
				aServer = ".";

			if (string.IsNullOrEmpty(aPath))
				throw new IOException("Path needs to be set before the server can be started");

			string fullName = string.Format("\\\\{0}\\pipe\\{1}", aServer, aPath);

			return new ListenerServer(fullName, AllowAll);
		}

		#endregion

		#region Extra Classes

		/// <summary>
		/// Client stream that reads through ReadFile directly. When a message is larger than count,
		/// ERROR_MORE_DATA is taken as success with a partial read, and the rest comes on later
		/// reads.
		/// </summary>
		private class MyFileStream : FileStream
		{
			public MyFileStream(IntPtr aHandle) : base(aHandle, FileAccess.ReadWrite, true) {}

			public override int Read(byte[] array, int offset, int count)
			{
				byte[] tempArray = null;

				// ReadFile always fills from the start of the buffer it gets. A nonzero offset
				// therefore reads into a temporary array, and only the bytes received are copied
				// to the offset.
				if (offset != 0)
					tempArray = new byte[count];

				bool release = false;
				uint read;
				try
				{
					// The added reference stops the handle from being closed while its raw value
					// is in use. It is released only if AddRef succeeded.
					SafeFileHandle.DangerousAddRef(ref release);
					if (!ReadFile(SafeFileHandle.DangerousGetHandle(), (tempArray == null) ? array : tempArray, (uint)count, out read, IntPtr.Zero))
					{
						int err = Marshal.GetLastWin32Error();
						if (err != ERROR_MORE_DATA)
							Marshal.ThrowExceptionForHR(Marshal.GetHRForLastWin32Error());
					}
				}
				finally
				{
					if (release)
						SafeFileHandle.DangerousRelease();
				}

				if (tempArray != null)
					Array.Copy(tempArray, 0, array, offset, (int)read);

				return (int)(count = (int)read);
			}
		}

		/// <summary>
		/// Server-side stream. Close flushes so the client can read everything written, then
		/// disconnects the client, and only then closes the handle.
		/// </summary>
		private class PipeStream : FileStream
		{
			public PipeStream(IntPtr p) : base(p, FileAccess.ReadWrite, true) {}
			public override void Close()
			{
				FlushFileBuffers(Handle);
				DisconnectNamedPipe(Handle);
				base.Close();
			}
		}

		private class ListenerServer : INativePipeServer
		{
			private string fPath;
			private bool fAllowAll;
			private IntPtr fHandle;

			public ListenerServer(string aPath, bool aAllowAll)
			{
				fPath = aPath;
				fAllowAll = aAllowAll;

				// The first instance exists from construction on, so clients can connect before
				// Accept is called.
				CreatePipe();
			}

			private void CreatePipe()
			{
				// The unmanaged descriptor is only needed during CreateNamedPipe and is freed when
				// this block ends.
				using (SECURITY_ATTRIBUTES lpsa = SECURITY_ATTRIBUTES.GetNullACL())
				{
					// Up to 255 instances, 4 KB buffers in each direction, and a 1000 ms default
					// wait. Without AllowAll, null attributes give the default security.
					fHandle = CreateNamedPipe(
						fPath,
						PIPE_ACCESS_DUPLEX,
						PIPE_TYPE_MESSAGE | PIPE_WAIT,
						255,
						4 * 1024,
						4 * 1024,
						1000,
						fAllowAll ? lpsa : null
					);

					// Failure comes back as INVALID_HANDLE_VALUE (-1), so any value at or below
					// zero is treated as an error.
					if (fHandle.ToInt64() <= 0)
						Marshal.ThrowExceptionForHR(Marshal.GetHRForLastWin32Error());
				}
			}

			public Stream Accept()
			{
				// This blocks until a client connects. ERROR_PIPE_CONNECTED means a client arrived
				// between CreateNamedPipe and this call, and that also counts as success.
				if (ConnectNamedPipe(fHandle, IntPtr.Zero) || ((Marshal.GetLastWin32Error() == ERROR_PIPE_CONNECTED)))
				{
					// If Close has already cleared the handle, null is returned instead of a
					// stream.
					if (fHandle == IntPtr.Zero)
						return null;

					// The connected handle now belongs to the returned stream. A fresh instance is
					// created for the next client.
					Stream retVal = new PipeStream(fHandle);

					CreatePipe();

					return retVal;
				}
				else
				{
					throw new IOException("Unable to accept connection");
				}
			}

			public void Dispose()
			{
				Close();
			}

			public void Close()
			{
				IntPtr handle = Interlocked.Exchange(ref fHandle, IntPtr.Zero);
				if (handle != IntPtr.Zero)
				{
					uint read;
					// Connecting to its own pipe with a 1 ms timeout lets a thread blocked in
					// ConnectNamedPipe return before the handle is closed.
					CallNamedPipe(fPath, IntPtr.Zero, 0, IntPtr.Zero, 0, out read, 1);

					CloseHandle(handle);
				}
			}
		}

		/// <summary>
		/// The field order and types must match the Win32 SECURITY_ATTRIBUTES layout: length,
		/// descriptor pointer, inherit flag.
		/// </summary>
		[StructLayout(LayoutKind.Sequential)]
		internal sealed class SECURITY_ATTRIBUTES : IDisposable
		{
			private int nLength;

			private IntPtr lpSecurityDescriptor;

			private int bInheritHandle;

			private SECURITY_ATTRIBUTES() { }

			/// <summary>
			/// Frees the unmanaged descriptor if Dispose was never called.
			/// </summary>
			~SECURITY_ATTRIBUTES()
			{
				Dispose();
			}

			#region IDisposable Members

			public void Dispose()
			{
				lock (this)
				{
					if (lpSecurityDescriptor != IntPtr.Zero)
					{
						Marshal.FreeHGlobal(lpSecurityDescriptor);
						lpSecurityDescriptor = IntPtr.Zero;
					}
				}
			}

			#endregion

			// read and write access to the pipe, without the right to create further pipe instances
			private const int PIPE_CLIENT_ACCESS = (0x00120089 | 0x00120116) & ~0x00000004;
			private const int PIPE_OWNER_ACCESS = 0x001F01FF;

			/// <summary>
			/// Builds a DACL that grants everyone client access and, when the current user is
			/// known, owner access. The caller must dispose the result to free the unmanaged
			/// descriptor.
			/// </summary>
			public static SECURITY_ATTRIBUTES GetNullACL()
			{
				SecurityIdentifier everyone = new SecurityIdentifier(WellKnownSidType.WorldSid, null);
				SecurityIdentifier owner = WindowsIdentity.GetCurrent().User;

				RawAcl dacl = new RawAcl(GenericAcl.AclRevision, 2);
				dacl.InsertAce(0, new CommonAce(AceFlags.None, AceQualifier.AccessAllowed, PIPE_CLIENT_ACCESS, everyone, false, null));
				if (owner != null)
					dacl.InsertAce(1, new CommonAce(AceFlags.None, AceQualifier.AccessAllowed, PIPE_OWNER_ACCESS, owner, false, null));

				RawSecurityDescriptor rawSD = new RawSecurityDescriptor(ControlFlags.DiscretionaryAclPresent, owner, null, null, dacl);
				SECURITY_ATTRIBUTES sa = new SECURITY_ATTRIBUTES();
				sa.nLength = Marshal.SizeOf(typeof(SECURITY_ATTRIBUTES));
				// A nonzero value lets child processes inherit the pipe handle.
				sa.bInheritHandle = 1;
				byte[] rawsd = new byte[rawSD.BinaryLength];
				rawSD.GetBinaryForm(rawsd, 0);
				// The struct holds a pointer, so the descriptor bytes are copied into unmanaged
				// memory, which Dispose frees.
				sa.lpSecurityDescriptor = Marshal.AllocHGlobal(rawsd.Length);
				Marshal.Copy(rawsd, 0, sa.lpSecurityDescriptor, rawsd.Length);
				return sa;
			}
		}

		#endregion
	}

	#endregion

	#region Mono Implementation

	/// <summary>
	/// Unix side: Unix domain sockets from Mono.Posix, reached by reflection so there is no
	/// compile-time reference to that assembly.
	/// </summary>
	internal class MonoNativePipe : INativePipeServices
	{
		#region Vars

		internal static System.Reflection.Assembly fAssembly;
		internal static System.Type fUnixClient;
		internal static System.Type fUnixListener;

		#endregion

		#region Constructors

		public MonoNativePipe() { }

		#endregion

		#region Methods

		/// <summary>
		/// Later calls return at once. GetType with true throws if either type is missing from the
		/// assembly.
		/// </summary>
		internal static void Load()
		{
			if (fAssembly != null)
				return;

			// sideload Mono.Posix assembly
			fAssembly = System.Reflection.Assembly.Load("Mono.Posix, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=0738eb9f132ed756");
			fUnixClient = fAssembly.GetType("Mono.Unix.UnixClient", true);
			fUnixListener = fAssembly.GetType("Mono.Unix.UnixListener", true);
		}

		#endregion

		#region INativePipeServices Members

		/// <summary>
		/// Connect to a unix pipe
		/// </summary>
		/// <param name="aHost">Normally null for unix pipes as they can only be local</param>
		/// <param name="aPath">The path of the pipe to connect to</param>
		/// <returns>A stream object to communicate on</returns>
		public Stream Connect(string aHost, string aPath)
		{
			// Unix sockets can only connect to the local machine
			if (aHost != null && aHost != "" && aHost != ".") 
				throw new IOException("Only local pipes supported under Mono");

			Load();
			object client = Activator.CreateInstance(fUnixClient, new object[] {aPath});
			return (Stream)fUnixClient.InvokeMember(
				"GetStream",
				BindingFlags.Public | BindingFlags.Instance | BindingFlags.InvokeMethod,
				null,
				client,
				new object[] { }
			);
		}


		/// <summary>
		/// Listen on a UnixStream for connections
		/// </summary>
		public INativePipeServer Listen(string aHost, string aPath, bool aAllowAll)
		{
			Load();

			// Unix sockets can only connect to the local machine
			if (aHost != null && aHost != "" && aHost != ".") 
				throw new IOException("Only local pipes supported under Mono");

			return new ListenerServer(aPath, aAllowAll);
		}

		#endregion

		#region Extra Classes

		private class ListenerServer : INativePipeServer
		{
			/// <summary>
			/// Backlog passed to the listener's Start method.
			/// </summary>
			private const int MaximumPendingConnections = 5;

			private object fListener;

			public ListenerServer(string aPath, bool aAllowAll)
			{
				fListener = Activator.CreateInstance(fUnixListener, new object[] {aPath});
				fUnixListener.InvokeMember(
					"Start", 
					BindingFlags.Public | BindingFlags.Instance | BindingFlags.InvokeMethod,
					null,
					fListener,
					new object[] {MaximumPendingConnections});
			}

			/// <summary>
			/// Blocks until a client connects. Each accepted client gets its own stream.
			/// </summary>
			public Stream Accept()
			{
				object client = fUnixListener.InvokeMember(
					"AcceptUnixClient",
					BindingFlags.Public | BindingFlags.Instance | BindingFlags.InvokeMethod,
					null,
					fListener,
					new object[] { });

				return (Stream)fUnixClient.InvokeMember(
					"GetStream",
					BindingFlags.Public | BindingFlags.Instance | BindingFlags.InvokeMethod,
					null,
					client,
					new object[] { }
				);
			}

			public void Close()
			{
				if (fListener != null)
				{
					fUnixListener.InvokeMember(
						"Stop",
						BindingFlags.Public | BindingFlags.Instance | BindingFlags.InvokeMethod,
						null,
						fListener,
						new object[] { }
					);

					((IDisposable)fListener).Dispose();
				}

				// After the first Close, later calls do nothing.
				fListener = null;
			}

			public void Dispose()
			{
				Close();
			}
		}

		#endregion
	}

	#endregion
}
