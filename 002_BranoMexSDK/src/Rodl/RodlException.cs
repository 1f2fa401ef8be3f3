/*
 * Exceptions are struct-like entities with one added rule: a named ancestor must itself be an
 * exception, and no ancestor name means no check.
 */
using System.Collections.Generic;
using BranoMex.SDK.Rodl.Base;

namespace BranoMex.SDK.Rodl
{
    public class RodlException : RodlStructEntity
    {
		public override void Validate(IList<ValidationError> aErrorList, bool aSkipWarnings)
		{
			base.Validate(aErrorList, aSkipWarnings);

			if (string.IsNullOrEmpty(AncestorName))
				return;

            RodlEntity aAnc = AncestorEntity;
			if (!(aAnc is RodlException))
			{
				aErrorList.Add(new ValidationError(ValidationErrorType.AncestorTypeNotValid, this));
			}
        }
    }
}
