/*
 * A date-time paired with a time zone offset in minutes, where int.MaxValue marks a value with no
 * zone. Conversions treat the stored ticks as wall-clock time at that offset, equality compares
 * the resulting UTC instants, and the serializer hooks write and read the two fields in a fixed
 * order. TypeManager builds instances through XsDateTime_Activator, which yields a value with no
 * zone.
 */
using System;
using BranoMex.SDK;
using BranoMex.SDK.Types;

namespace BranoMex.SDK.Types
{
	[Remotable(ActivatorClass = typeof(XsDateTime_Activator))]
	public class XsDateTime : ComplexType
	{
		private DateTime __DateTime;
		private int __TimeZoneOffset;

		public XsDateTime(DateTime aDateTime)
		{
			switch (aDateTime.Kind)
			{
				// Local takes the machine's current offset, Unspecified gets no zone, and Utc or
				// any other kind gets offset 0.
				case DateTimeKind.Local:
					__TimeZoneOffset = LocalOffset();
					break;
				case DateTimeKind.Unspecified:
					__TimeZoneOffset = int.MaxValue;
					break;
				case DateTimeKind.Utc:
				default:
					__TimeZoneOffset = 0;
					break;
			}
			__DateTime = aDateTime;
		}

		public XsDateTime(DateTime aDateTime, int TimezoneOffset)
		{
			__TimeZoneOffset = TimezoneOffset;
			__DateTime = aDateTime;
		}

		public XsDateTime()
		{
			__TimeZoneOffset = int.MaxValue;
		}

		public bool UseTimeZone
		{
			get
			{
				return __TimeZoneOffset != int.MaxValue;
			}
			set
			{
				if (value)
				{
					// Turning the zone on keeps an existing offset and only replaces the no-zone
					// marker with 0.
					if (__TimeZoneOffset == int.MaxValue)
						__TimeZoneOffset = 0;
				}
				else
					__TimeZoneOffset = int.MaxValue;
			}
		}

		public static int LocalOffset()
		{
			DateTime lLocalNow = DateTime.Now;
			// Minutes that local time runs ahead of UTC at this moment, e.g. 120 on a UTC+2
			// machine.
			var lDiff = lLocalNow - lLocalNow.ToUniversalTime();
			return (int)lDiff.TotalMinutes;
		}

		public DateTime ToLocal()
		{
			int lOffset = __TimeZoneOffset;
			// Shifts by the gap between the stored and local offsets: 10:00 stored at 120 on a
			// 60-minute machine gives 09:00; the result still carries DateTimeKind.Utc.
			if (lOffset == int.MaxValue)
				lOffset = 0;
			else
				lOffset = lOffset - LocalOffset();
			return new DateTime(__DateTime.Ticks, DateTimeKind.Utc).AddMinutes(-(lOffset));
		}

		public DateTime ToUtc()
		{
			int lOffset = __TimeZoneOffset;
			if (lOffset == int.MaxValue)
				lOffset = 0;
			// Subtracts the offset: 10:00 at offset 120 gives 08:00 UTC; a value with no zone
			// keeps its ticks unchanged.
			return new DateTime(__DateTime.Ticks, DateTimeKind.Utc).AddMinutes(-(lOffset));
		}

		public virtual DateTime DateTime
		{
			get { return __DateTime;  }
			set { __DateTime = value; }
		}

		public virtual int TimeZoneOffset
		{
			get { return __TimeZoneOffset;  }
			set { __TimeZoneOffset = value; }
		}

        public override void ReadComplex(Serializer aSerializer)
        {
            if (aSerializer.RecordStrictOrder)
            {
                this.DateTime = aSerializer.ReadDateTime("DateTime");
                this.TimeZoneOffset  = aSerializer.ReadInt32("TimeZoneOffset");
            }
            else
            {
                this.DateTime = aSerializer.ReadDateTime("DateTime");
                this.TimeZoneOffset  = aSerializer.ReadInt32("TimeZoneOffset");
            }
        }

        public override void WriteComplex(Serializer aSerializer)
        {
            // Both branches write DateTime then TimeZoneOffset, matching the read order in
            // ReadComplex.
            if (aSerializer.RecordStrictOrder)
            {
                aSerializer.WriteDateTime("DateTime", this.DateTime);
                aSerializer.WriteInt32("TimeZoneOffset", this.TimeZoneOffset);
            }
            else
            {
                aSerializer.WriteDateTime("DateTime", this.DateTime);
                aSerializer.WriteInt32("TimeZoneOffset", this.TimeZoneOffset);
            }
        }
	
		public override bool Equals(object obj)
		{
			if (obj is XsDateTime)
            {
				var other = obj as XsDateTime;
                // So 10:00 at offset 120 equals 08:00 at offset 0.
                return ToUtc() == other.ToUtc();
			}
            return false;
        }
		
        /// <summary>
        /// The hash uses the UTC instant, so equal values with different offsets hash alike.
        /// </summary>
        public override int GetHashCode()
        {
			return ToUtc().GetHashCode();
        }
	}
	
	[Activator()]
	public class XsDateTime_Activator : TypeActivator
    {
		public override object CreateInstance()
        {
			return new XsDateTime();
        }
    }
}
