/*
 * A struct entity with one extra option, AutoCreateProperties, kept in XML as the AutoCreateParams
 * attribute. It also has a rule that a struct without an ancestor must declare at least one field.
 */
using BranoMex.SDK.Rodl.Base;
using System.Xml;
using System.Collections.Generic;

namespace BranoMex.SDK.Rodl
{
    public class RodlStruct : RodlStructEntity
    {
        private bool fAutoCreateProperties;

        public RodlStruct() : base()
        {
			AutoCreateProperties = false;
        }

        public bool AutoCreateProperties
        {
            get 
            {
                return fAutoCreateProperties;
            }
            set
            {
                fAutoCreateProperties = value;
            }
        }

        protected internal override void LoadFromNode(XmlNode aNode)
        {
            base.LoadFromNode(aNode);

            // When the attribute is absent, the current value is kept, which is false after
            // construction. Any value other than "1" means false.
            if (aNode.Attributes["AutoCreateParams"] != null)
            {
                AutoCreateProperties = aNode.Attributes["AutoCreateParams"].Value == "1";
            }
        }

        protected internal override void SaveToNode(XmlNode aNode, bool aFlattenUsedRODLs)
        {
            base.SaveToNode(aNode, aFlattenUsedRODLs);

            // Only a true value is written; since an absent attribute loads as false, false
            // round-trips without it.
            if (AutoCreateProperties)
            {
                (aNode as XmlElement).SetAttribute("AutoCreateParams", "1");
            }
        }

        public override void Validate(IList<ValidationError> aErrorList, bool aSkipWarnings)
        {
            base.Validate(aErrorList, aSkipWarnings);
            // A struct that names an ancestor may have no items of its own without being reported.
            if (string.IsNullOrEmpty(AncestorName) && Items.Count == 0)
            {
                aErrorList.Add(new ValidationError(ValidationErrorType.ElementsListIsEmpty, this));
            }
        }
    }
}
