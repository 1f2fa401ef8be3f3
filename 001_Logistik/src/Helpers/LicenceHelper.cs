/*
 * Fetches the licensed features from the service and maps each LicenceFeature value to its feature
 * key string. GetLicences swallows every failure and returns null, so callers must check for null
 * before reading the features.
 */
using System;
using System.Threading.Tasks;
using Android.Content;
using Android.Util;
using Logistik.WS;
using LogistikService;

namespace Logistik.Helpers
{
    public class LicenceHelper
    {
        /// <summary>
        /// These are the feature key strings. GetPropertyNameFor returns each one for exactly one
        /// enum member.
        /// </summary>
        private static readonly string FeatureBest = "FEATURE_BEST";
        private static readonly string FeatureInleverans = "FEATURE_INLEVERANS";
        private static readonly string FeatureInleveransMixed = "FEATURE_INLEVERANS_MIXED";
        private static readonly string FeatureInventering = "FEATURE_INVENTERING";
        private static readonly string FeatureManuellIn = "FEATURE_MANUELLINLEVERANS";
        private static readonly string FeatureManuellUt = "FEATURE_MANUELLUTLEVERANS";
        private static readonly string FeatureOrderLeverans = "FEATURE_ORDERLEVERANS";
        private static readonly string FeatureOrderPlock = "FEATURE_ORDERPLOCKNING";

        /// <summary>
        /// Each of these eight members has a case in GetPropertyNameFor.
        /// </summary>
        public enum LicenceFeature
        {
            Orderplock,
            OrderLeverans,
            Inventering,
            Inleverans,
            ManuellUt,
            ManuellIn,
            Bestallning,
            InleveransMixed
        }

        public static async Task<GetLicenseFeaturesResponse> GetLicences(Context context)
        {
            try
            {
                return await LicenseHelper.GetLicenseFeatures();

            }
            catch (Exception ex)
            {
                // Any exception is only logged by its message, and the method then falls through
                // to return null.
                Log.Error("GetLicences", ex.Message);
            }

            return null;
            
        }

        private static string GetPropertyNameFor(LicenceFeature feature)
        {
            switch (feature)
            {
                case LicenceFeature.Bestallning:
                    return FeatureBest;
                case LicenceFeature.Inleverans:
                    return FeatureInleverans;
                case LicenceFeature.InleveransMixed:
                    return FeatureInleveransMixed;
                case LicenceFeature.Inventering:
                    return FeatureInventering;
                case LicenceFeature.ManuellIn:
                    return FeatureManuellIn;
                case LicenceFeature.ManuellUt:
                    return FeatureManuellUt;
                case LicenceFeature.OrderLeverans:
                    return FeatureOrderLeverans;
                case LicenceFeature.Orderplock:
                    return FeatureOrderPlock;
                default:
                    // This is reached only for values outside the eight members, such as a cast
                    // integer like (LicenceFeature)99.
                    throw new Exception("Feature not implemented:");
            }
        }
    }
}
