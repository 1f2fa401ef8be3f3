/*
 * A parameter is a typed entity with a ParamFlags value, stored by name in the Flag attribute.
 */
using System;
using System.Xml;
using BranoMex.SDK.Rodl.Base;

namespace BranoMex.SDK.Rodl
{
	public class RodlParameter : RodlTypedEntity
	{
		private ParamFlags fParamFlag;

		public ParamFlags ParamFlag
		{
			get
			{
				return fParamFlag;
			}
			set
			{
				if (fParamFlag != value)
				{
					fParamFlag = value;
					OnPropertyChanged("ParamFlag");
				}
			}
		}

		protected internal override void LoadFromNode(XmlNode aNode)
		{
			base.LoadFromNode(aNode);
			// Parsing ignores case, and a missing Flag attribute or a name not in ParamFlags
			// throws. Assigning through the property raises a change notification when the flag
			// differs.
			ParamFlag = (ParamFlags)Enum.Parse(typeof(ParamFlags), aNode.Attributes["Flag"].Value, true);
		}

		protected internal override void SaveToNode(XmlNode aNode, bool aFlattenUsedRODLs)
		{
			base.SaveToNode(aNode, aFlattenUsedRODLs);
			(aNode as XmlElement).SetAttribute("Flag", ParamFlag.ToString());
		}
	}
}
