/*
 * Event sinks reuse the service entity behaviour and add one rule: a named ancestor must be
 * another event sink.
 */
using System.Collections.Generic;
using BranoMex.SDK.Rodl.Base;

namespace BranoMex.SDK.Rodl
{
	public class RodlEventSink : RodlServiceEntity
	{
		public override void Validate(IList<ValidationError> aErrorList, bool aSkipWarnings)
		{
			base.Validate(aErrorList, aSkipWarnings);

			if (string.IsNullOrEmpty(AncestorName))
				return;

            RodlEntity aAnc = AncestorEntity;
			if (!(aAnc is RodlEventSink))
			{
				aErrorList.Add(new ValidationError(ValidationErrorType.AncestorTypeNotValid, this));
			}
        }
	}
}
