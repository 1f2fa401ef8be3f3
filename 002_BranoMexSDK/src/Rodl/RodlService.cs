/*
 * A service adds a role list to the service entity behaviour, loaded and saved after the base
 * data, and requires any named ancestor to be another service.
 */
using System.Collections.Generic;
using BranoMex.SDK.Rodl.Base;
using System.Xml;

namespace BranoMex.SDK.Rodl
{
    public class RodlService : RodlServiceEntity
    {
		private RodlRoles fRoles = new RodlRoles();

		public RodlRoles Roles
		{
			get
			{
				return fRoles;
			}
		}

		protected internal override void LoadFromNode(XmlNode aNode)
		{
			base.LoadFromNode(aNode);
			fRoles.Clear();
			fRoles.LoadFromNode(aNode);
		}

		protected internal override void SaveToNode(XmlNode aNode, bool aFlattenUsedRODLs)
		{
			base.SaveToNode(aNode, aFlattenUsedRODLs);
			fRoles.SaveToNode(aNode, aFlattenUsedRODLs);
		}

		public override void Validate(IList<ValidationError> aErrorList, bool aSkipWarnings)
		{
			base.Validate(aErrorList, aSkipWarnings);

			if (string.IsNullOrEmpty(AncestorName))
				return;

            RodlEntity aAnc = AncestorEntity;
			// A null AncestorEntity also fails the is test, so an ancestor name that yields no
			// entity is reported here as well.
			if (!(aAnc is RodlService))
			{
				aErrorList.Add(new ValidationError(ValidationErrorType.AncestorTypeNotValid, this));
			}
        }
	}
}
