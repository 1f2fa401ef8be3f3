/*
 * Header name-to-value map; the internal constructor limits creation to this assembly.
 */
using System.Collections.Generic;

namespace BranoMex.SDK
{
    public class IntHttpHeader : Dictionary<string, string>, IHttpHeader
    {
        internal IntHttpHeader()
        {
        }
    }
}
