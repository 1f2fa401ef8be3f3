/*
 * Models an enumeration as a complex entity whose items are RodlEnumValue entries, registered with
 * the base under the EnumValue name. It adds a typed indexer over those items and a validation
 * rule that an enumeration must have at least one value.
 */
using System.Collections.Generic;
using BranoMex.SDK.Rodl.Base;

namespace BranoMex.SDK.Rodl
{
    public class RodlEnumValue : RodlEntity
    {
        public RodlEnumValue()
            : base()
        {
        }
    }

    public class RodlEnum : RodlComplexEntity
    {
        public RodlEnum()
            : base("EnumValue", typeof(RodlEnumValue))
        {
        }

        public new RodlEnumValue this[int aIndex]
        {
            get
            {
                return (RodlEnumValue)Items[aIndex];
            }
            set
            {
                Items[aIndex] = value;
            }
        }

		public override void Validate(IList<ValidationError> aErrorList, bool aSkipWarnings)
		{
			base.Validate(aErrorList, aSkipWarnings);
			if (Items.Count == 0)
			{
			    aErrorList.Add(new ValidationError(ValidationErrorType.ElementsListIsEmpty, this));
			}
		}
    }
}
