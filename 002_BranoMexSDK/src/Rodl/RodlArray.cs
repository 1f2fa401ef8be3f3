/*
 * Describes an array type whose element type is a single type name. The name is read from and
 * written to the DataType attribute of a child ElementType element, and validation checks it
 * against the owning library's simple and custom types.
 */
using System.Xml;
using BranoMex.SDK.Rodl.Base;
using System.Collections.Generic;

namespace BranoMex.SDK.Rodl
{
    public class RodlArray : RodlEntity
    {
		#region fields
		private string fElementType;
		#endregion

		#region properties
		public string ElementType
		{
			get
			{
				return fElementType;
			}
			set
			{
				if (fElementType != value)
				{
					fElementType = value;
					OnPropertyChanged("ElementType");
				}
			}
		}
		#endregion

		#region Saving and Loading
		protected internal override void LoadFromNode(XmlNode aNode)
		{
			base.LoadFromNode(aNode);

			foreach (XmlNode el in aNode.ChildNodes)
			{
				// Only the first ElementType child is read, and the loop stops there even if that
				// child has no DataType. In that case fElementType keeps its previous value.
				if (el.LocalName == "ElementType")
				{
					if (el.Attributes["DataType"] != null)
						fElementType = FixLegacyTypes(el.Attributes["DataType"].Value);

					break;
				}
			}
		}

		protected internal override void SaveToNode(XmlNode aNode, bool aFlattenUsedRODLs)
		{
			base.SaveToNode(aNode, aFlattenUsedRODLs);

			// The ElementType element is added even when no type is set; the DataType attribute is
			// written only for a non-null type.
			XmlElement etype = GetOrAddElement(aNode, "ElementType");
			if (fElementType != null)
				etype.SetAttribute("DataType", fElementType);
		}
		#endregion

		#region Validation
		public override void Validate(IList<ValidationError> aErrorList, bool aSkipWarnings)
		{
			base.Validate(aErrorList, aSkipWarnings);

			if (string.IsNullOrEmpty(ElementType))
			{
				aErrorList.Add(new ValidationError(ValidationErrorType.DataTypeNotSpecified, this));
				// Returning here keeps a missing type from also being reported as not valid.
				return;
			}

			// With no owner library the type name cannot be checked, so only the empty case is
			// reported.
			RodlLibrary aLib = OwnerLibrary;
			if (aLib != null && !aLib.IsValidType(ElementType))
            {
                aErrorList.Add(new ValidationError(ValidationErrorType.DataTypeNotValid, this));
            }
		}
		#endregion
	}
}
