/*
 * Looks up bookings through the Logistik web service. Each method reads the active Logistik server
 * record from local SQLite storage and stamps its access key and the current user onto a request.
 * It serializes the request to JSON with Microsoft-style dates, posts it to the method URL built
 * from that server's address, and deserializes the reply text into the matching response type.
 */
using Logistik.Helpers;
using LogistikService;
using Logistik.Controllers;
using Newtonsoft.Json;
using System;
using System.Threading.Tasks;

namespace Logistik.WS
{
    public class BookingHelper
    {
        public static async Task<GetBookingsResponse> GetBookings(GetBookingsRequest req)
        {
            var activeServer = SQLiteController.GetActiveServer(ServerStaticPrefix.Logistik);

            // Credentials are overwritten here, so any AccessKey or UserId the caller already set
            // on req is replaced by the active server's key and the current user.
            req.AccessKey = activeServer.AccessKey;
            req.UserId = ApplicationController.GetCurrentUser();

            JsonSerializerSettings settings = new JsonSerializerSettings();
            settings.DateFormatHandling = DateFormatHandling.MicrosoftDateFormat;

            string requestString = JsonConvert.SerializeObject(req, settings);

            return JsonConvert.DeserializeObject<GetBookingsResponse>((await ServiceHelper.PostRequestAsync(ServiceHelper.GetMethodUrl(LogistikMethods.GetBookings, activeServer.ServersFullAddress), requestString)).ToString());
        }

        public static async Task<GetSingleBookingResponse> GetSingleBooking(long docno)
        {
            var activeServer = SQLiteController.GetActiveServer(ServerStaticPrefix.Logistik);

            var req = new GetSingleBookingRequest();
            req.AccessKey = activeServer.AccessKey;
            req.UserId = ApplicationController.GetCurrentUser();
            // docno is sent as BookingNo and is the only caller-supplied value in this request.
            req.BookingNo = docno;

            JsonSerializerSettings settings = new JsonSerializerSettings();
            settings.DateFormatHandling = DateFormatHandling.MicrosoftDateFormat;

            string requestString = JsonConvert.SerializeObject(req, settings);
            return JsonConvert.DeserializeObject<GetSingleBookingResponse>((await ServiceHelper.PostRequestAsync(ServiceHelper.GetMethodUrl(LogistikMethods.GetSingleBooking, activeServer.ServersFullAddress), requestString)).ToString());
        }
    }
}
