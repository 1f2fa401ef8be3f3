/*
 * A field is a typed entity with no behaviour beyond its base class.
 */
using BranoMex.SDK.Rodl.Base;

namespace BranoMex.SDK.Rodl
{
    public class RodlField : RodlTypedEntity
    {
        public RodlField()
            : base()
        {
        }
    }
}
