/*
 * Holds the SDK version string as an internal compile-time constant.
 */
using System;

namespace BranoMex.SDK
{
    #region Class DesignTimeConsts

    internal class DesignTimeConsts
    {
        public const string Version = "6.0.55.957";
    }

    #endregion
}
