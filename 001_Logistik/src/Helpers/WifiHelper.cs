/*
 * Reports whether the device has a connected network. Any active network counts, and the mobile
 * network is checked as a second chance.
 */
using System;
using Android.Content;
using Android.Net;
using Android.Util;

namespace Logistik.Helpers
{
    public class WifiHelper
    {
        public static bool VerifyConnectionState(Context context)
        {
            try
            {
                var cm = (ConnectivityManager)context.GetSystemService(Context.ConnectivityService);

                var activeNetworkInfo = cm.ActiveNetworkInfo;
                if (activeNetworkInfo != null && activeNetworkInfo.IsConnected)
                {
                    return true;
                }

                // GetNetworkInfo returns null when the device has no mobile network type. The
                // resulting exception is caught and logged, and the method returns false.
                var status = cm.GetNetworkInfo(ConnectivityType.Mobile).GetState();
                if (NetworkInfo.State.Connected == status)
                {
                    return true;
                }                
                
            }
            catch (Exception ex)
            {
                Log.Error("VerifyingWifiState", ex.Message);
            }

            return false;
        }

    }
}
