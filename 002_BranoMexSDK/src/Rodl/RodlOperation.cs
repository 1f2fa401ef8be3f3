/*
 * An operation is a complex entity whose items are RodlParameter entries, plus a role list read
 * from and written to the same XML node after the base data. Result picks out the parameter
 * flagged as the return value.
 */
using System.Xml;
using BranoMex.SDK.Rodl.Base;

namespace BranoMex.SDK.Rodl
{
	public class RodlOperation : RodlComplexEntity
	{
        private RodlRoles fRoles = new RodlRoles();

		public RodlOperation ()
			: base("Parameter", typeof(RodlParameter))
		{
        }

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
            // Clearing first keeps a second load from appending to roles already held, because
            // RodlRoles.LoadFromNode only adds entries.
            fRoles.Clear();
            fRoles.LoadFromNode(aNode);
        }

        protected internal override void SaveToNode(XmlNode aNode, bool aFlattenUsedRODLs)
        {
            base.SaveToNode(aNode, aFlattenUsedRODLs);
            fRoles.SaveToNode(aNode, aFlattenUsedRODLs);
        }

        public new RodlParameter this[int aIndex]
		{
			get
			{
				return (RodlParameter)Items[aIndex];
			}
			set
			{
				Items[aIndex] = value;
			}
		}

        /// <summary>
        /// Returns the first parameter whose flag is Result, or null when the operation has none.
        /// </summary>
        public RodlParameter Result
        {
            get
            {
                foreach (RodlParameter param in this)
                {
                    if (param.ParamFlag == ParamFlags.Result)
                    {
                        return param;
                    }
                }

                return null;
            }
        }
	}
}
