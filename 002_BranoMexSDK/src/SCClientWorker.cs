/*
 * Client-side worker that forwards protocol callbacks to its owning SuperTcpClientChannel and
 * rebuilds the connection when it drops. Every callback copies fOwner into a local and returns if
 * it is null, because Done clears it once this worker is finished. fConnectEvent is reset in
 * DoSetup, set when the main loop starts, and reset again at the end of Done. CbTimer disconnects
 * idle links with reconnecting suppressed.
 */
using System;
using BranoMex.InternetPack;
using System.Threading;

namespace BranoMex.SDK
{
	public class SCClientWorker : SuperTcpChannelWorker
	{
		SuperTcpClientChannel fOwner;
		bool fSkipReconnect;

		public bool Connected { get { return fConnected; } set { fConnected = value; } }
		bool fConnected;
		public ManualResetEvent ConnectEvent { get { return fConnectEvent; } }
		ManualResetEvent fConnectEvent;

		public SCClientWorker(SuperTcpClientChannel aOwner)
		{
			fConnectEvent = new ManualResetEvent(false);
			fOwner = aOwner;
		}

		protected override void UnknownNoAck(int aId, byte aError)
		{
			SuperTcpClientChannel lOwner = fOwner;
			if (lOwner == null)
				return;

			lOwner.UnknownNoAck(aId, aError);
		}

		public override void Done()
		{
			base.Done();
			SuperTcpClientChannel lOwner = fOwner;
			if (lOwner == null)
				return;
			if (lOwner.fWorker != this) // We got replaced before calling Done(), ignore reconnects
				return;
			fOwner = null;
			lOwner.fWorker = null;
			lOwner.TriggerDisconnected();
			// Runs on the thread that called Done. After each ReconnectTimeout pause it connects,
			// builds a fresh worker with the owner's settings and installs it. Any exception just
			// retries, and the loop ends on success or once the condition no longer holds.
			while (lOwner.Active && (lOwner.AutoReconnect && !fSkipReconnect))
			{
				Thread.Sleep(lOwner.ReconnectTimeout);
				try
				{
					Connection lConnection = lOwner.fTcpClient.Connect(lOwner.Hostname, lOwner.Port);
					SCClientWorker lWorker = new SCClientWorker(lOwner);
					lWorker.DataConnection = lConnection;
					lWorker.SkipAck = lOwner.SkipAck;
					lWorker.AckWaitTimeout = lOwner.AckWaitTimeout;
					lWorker.ClientGuid = lOwner.ClientGuid;
					lWorker.Setup();
					lWorker.Connected = true;
					lOwner.fWorker = lWorker;
				}
				catch
				{
					continue;
				}
				break;
			}
			fConnectEvent.Reset();
			fSkipReconnect = false;
		}

		public override int MaxPackageLen
		{
			get { return fOwner.MaxPackageSize; }
		}

		protected override void SetupMainLoop()
		{
			base.SetupMainLoop();
			fConnected = true;
			fConnectEvent.Set();
			SuperTcpClientChannel lOwner = fOwner;
			if (lOwner == null)
				return;
			lOwner.TriggerConnected();
		}

		protected override void DoSetup()
		{
			this.IsServer = false;
			fConnected = false;
			fConnectEvent.Reset();
			base.DoSetup();
		}

		protected override void IncomingData(SCPackage aPackage)
		{
			SuperTcpClientChannel lOwner = fOwner;
			if (lOwner == null)
				return;
			lOwner.IncomingData(aPackage);
		}

		protected override void HaveGuid()
		{
			SuperTcpClientChannel lOwner = fOwner;
			if (lOwner == null)
				return;
			lOwner.ClientGuid = ClientGuid;
		}

		protected override void CbTimer(object aState)
		{
			SuperTcpClientChannel lOwner = fOwner;
			if (lOwner == null)
				return;
			base.CbTimer(aState);
			if (lOwner.IdleTimeoutMinutes > 0)
			{
				// Counts whole minutes since the last sent or received package, truncated: with a
				// limit of 5, being idle for 5.9 minutes gives 5 and disconnects.
				if ((int)(DateTime.Now - LastData).TotalMinutes >= lOwner.IdleTimeoutMinutes)
				{
					// The flag is set first, as the disconnect can end the worker and run Done.
					fSkipReconnect = true;
					DataConnection.Disconnect();
				}
			}
		}
	}
}
