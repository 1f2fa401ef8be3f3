/*
 * Plain data holders: a package carries an integer id and a byte payload, the outgoing form adds
 * an acknowledgement state, an error number and an AutoResetEvent, and the event form adds a
 * timestamp; every member is a get/set over its own field.
 */
using System;
using System.Threading;
using BranoMex.SDK.Types;
using BranoMex.SDK.Helpers;

namespace BranoMex.SDK
{
	public class SCPackage
	{
		private int fId;
		private byte[] fData;

		public int Id
		{
			get { return this.fId; }
			set { this.fId = value; }
		}

		public byte[] Data
		{
			get { return this.fData; }
			set { this.fData = value; }
		}
	}

	public class SCOutgoingPackage : SCPackage
	{
		private SCAckState fState;
		private int fNoAckError;
		private AutoResetEvent fEvent;

		public SCAckState State
		{
			get { return fState; }
			set { fState = value; }
		}

		public int NoAckError
		{
			get { return fNoAckError; }
			set { fNoAckError = value; }
		}

		public AutoResetEvent Event
		{
			get { return fEvent; }
			set { fEvent = value; }
		}
	}

	public class SCEventPackage : SCOutgoingPackage
	{
		private DateTime fTime;

		public DateTime Time
		{
			get { return this.fTime; }
			set { this.fTime = value; }
		}
	}
}
