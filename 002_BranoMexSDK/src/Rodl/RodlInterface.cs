/*
 * Models an interface as a complex entity whose items are RodlOperation entries. It adds a typed
 * indexer and a name listing that walks the owner service's default interface and, optionally,
 * those of its ancestor services.
 */
using System;
using System.Collections.Generic;
using BranoMex.SDK.Rodl.Base;

namespace BranoMex.SDK.Rodl
{
    public class RodlInterface : RodlComplexEntity
    {
		public RodlInterface()
			: base("Operation", typeof(RodlOperation))
        {
        }

        public new RodlOperation this[int aIndex]
        {
            get
            {
                return (RodlOperation)Items[aIndex];
            }
            set
            {
                Items[aIndex] = value;
            }
        }

        /// <summary>
        /// Lists operation names from the owner service's default interface, then from each
        /// ancestor's when aIncludeAncestors is true; with no service owner the list is empty.
        /// Example: service B with operation X and ancestor A with operation Y gives [X, Y], or
        /// just [X] when aIncludeAncestors is false.
        /// </summary>
        public override IList<string> GetItemList(bool aIncludeAncestors)
        {
            RodlServiceEntity aOwner = Owner as RodlServiceEntity;
            IList<String> aNames = new List<String>();
            if (aOwner == null)
                return aNames;

            String aStartName = aOwner.Name;

            RodlInterface aIntf = aOwner.DefaultInterface;
            do
            {
                foreach (RodlEntity aOp in aIntf.Items)
                {
                    aNames.Add(aOp.Name);
                }

                aOwner = aOwner.AncestorEntity as RodlServiceEntity;
                if (aOwner != null)
                {
                    // An ancestor named like the starting service, ignoring case, is treated as a
                    // cycle. This check runs on the first ancestor even when aIncludeAncestors is
                    // false.
                    if (String.Compare(aOwner.Name, aStartName, StringComparison.OrdinalIgnoreCase) == 0)
                    {
                        throw new RodlCircularReferenceException(aStartName);
                    }
                    aIntf = aOwner.DefaultInterface;
                }
            }
            while ((aOwner != null) && (aIncludeAncestors));

            return aNames;
        }
    }
}
