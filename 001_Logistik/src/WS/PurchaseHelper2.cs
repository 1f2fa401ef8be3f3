/*
 * Sends purchase documents to the Logistik web service. CreateBooking posts a booking the caller
 * has built. CreateDispatchNote posts a dispatch note built from a TInkommandeFS that holds a
 * header (huvud) and rows (rader). Both read the active Logistik server, set its access key and
 * the current user on the request, serialize with Microsoft-style dates, post to that server's
 * method URL and deserialize the reply.
 */
using System;
using System.Linq;
using System.Threading.Tasks;

using Newtonsoft.Json;
using LogistikService;
using Logistik.Helpers;
using Logistik.Controllers;
using Logistik.Models;

namespace Logistik.WS
{
    class PurchaseHelper2
    {
        internal static async Task<CreateBookingResponse> CreateBooking(CreateBookingRequest req, int mode)
        {
            var activeServer = SQLiteController.GetActiveServer(ServerStaticPrefix.Logistik);

            req.AccessKey = activeServer.AccessKey;
            req.UserId = ApplicationController.GetCurrentUser();

            JsonSerializerSettings settings = new JsonSerializerSettings();
            settings.DateFormatHandling = DateFormatHandling.MicrosoftDateFormat;

            string requestString = JsonConvert.SerializeObject(req, settings);
            return JsonConvert.DeserializeObject<CreateBookingResponse>((await ServiceHelper.PostRequestAsync(ServiceHelper.GetMethodUrl(LogistikMethods.CreateBooking, activeServer.ServersFullAddress), requestString)).ToString());
        }

        internal static async Task<CreateDeliveryNoteResponse> CreateDispatchNote(TInkommandeFS indata)
        {
            var activeServer = SQLiteController.GetActiveServer(ServerStaticPrefix.Logistik);

            var req = new CreateDeliveryNoteRequest();
            req.AccessKey = activeServer.AccessKey;
            req.UserId = ApplicationController.GetCurrentUser();
            // Header fields are copied one-to-one onto the request, with no checks or conversions
            // here.
            req.ArrivalDate = indata.huvud.ankomstdatum;
            req.Remark1 = indata.huvud.anm1;
            req.Remark2 = indata.huvud.anm2;
            req.Remark3 = indata.huvud.anm3;
            req.DispatchNoteDate = indata.huvud.foljesedeldatum;
            req.DeliveryNumber = indata.huvud.foljesedelsnr;
            req.SupplierNo = indata.huvud.levnr;
            req.Project = indata.huvud.projekt;
            req.ProfitCentre = indata.huvud.resenh;
            // Each row becomes one request item. An empty bestnr gives a null BookingNo, and any
            // other value is parsed as a 64-bit integer. So "1042" becomes 1042, while text such
            // as "A1" throws FormatException and a value beyond long range throws
            // OverflowException, which stops the call before anything is posted. ToArray runs the
            // mapping once, here, rather than during serialization.
            req.Items = indata.rader.Select(w => new CreateDeliveryNoteRequestItem
            {
                ArticleNo = w.artnr,
                BookingNo = w.bestnr == string.Empty ? default(long?) : Convert.ToInt64(w.bestnr),
                QuantityDelivered = w.lev,
                SupplierArticleNo = w.levartnr,
                Project = w.projekt,
                ProfitCentre = w.resenh,
                QuantityBackOrder = w.rest,
                Barcode = w.streckkod,
                Text = w.text,
                IsTextRow = w.textrad,
                OriginalRowNo = w.ursprradnr,
            }).ToArray();

            JsonSerializerSettings settings = new JsonSerializerSettings();
            settings.DateFormatHandling = DateFormatHandling.MicrosoftDateFormat;

            string requestString = JsonConvert.SerializeObject(req, settings);
            return JsonConvert.DeserializeObject<CreateDeliveryNoteResponse>((await ServiceHelper.PostRequestAsync(ServiceHelper.GetMethodUrl(LogistikMethods.CreateDeliveryNote, activeServer.ServersFullAddress), requestString)).ToString());
        }
    }
}
