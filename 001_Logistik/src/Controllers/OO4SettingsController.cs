/*
 * Sends a JSON text by HTTP POST on a background thread while a progress dialog is shown, then
 * shows a success or error alert. Execute must get the URL as its first parameter and the request
 * body as its second. OnPreExecute creates the dialog that OnPostExecute later hides. A null
 * result from DoInBackground is the only signal of failure passed between them.
 */
using System;
using System.IO;
using System.Json;
using System.Net;
using Android.App;
using Android.Content;
using Android.OS;
using OO4Service;

namespace Logistik.Controllers
{
    public class OO4SettingsController : AsyncTask
    {
        /// <summary>
        /// Created in OnPreExecute and hidden in OnPostExecute, which both run on the UI thread
        /// around DoInBackground.
        /// </summary>
        ProgressDialog _progressDialog;
        Context _context;
        public OO4SettingsController(Context context)
        {
            _context = context;
        }

        protected override void OnPreExecute()
        {
            base.OnPreExecute();
            _progressDialog = ProgressDialog.Show(_context, "Jobbar", "Vänlingen vänta..");
        }
        /// <summary>
        /// Runs off the UI thread. Any exception, from a bad URL to a network error or a reply that
        /// isn't JSON, is logged and becomes null, so OnPostExecute shows the error alert.
        /// </summary>
        protected override Java.Lang.Object DoInBackground(params Java.Lang.Object[] @params)
        {
            try
            {
                // Fewer than two parameters throws here and also ends in the catch with null.
                var httpWebRequest = (HttpWebRequest)WebRequest.Create(@params[0].ToString());
                httpWebRequest.ContentType = "application/json; charset=utf-8";
                httpWebRequest.Method = "POST";

                JsonValue response = null;
                
                // The body must be written and the request stream closed before GetResponse sends
                // the request.
                using (var streamWriter = new StreamWriter(httpWebRequest.GetRequestStream()))
                {
                    streamWriter.Write(@params[1].ToString());
                }

                using (var tresponse = httpWebRequest.GetResponse())
                {
                    using (var stream = tresponse.GetResponseStream())
                    {
                        response = JsonValue.Load(stream);
                    }
                }
                // The JSON is re-serialized to a string. Any non-null reply counts as success, and
                // its content is not shown to the user.
                return response.ToString();
            }
            catch (Exception e)
            {
                Android.Util.Log.Error("ServiceHelper.PostRequestAsync", e.Message);
                return null;
            }
        }
        protected override void OnPostExecute(Java.Lang.Object result)
        {
            base.OnPostExecute(result);
            _progressDialog.Hide();
            if (result == null)
            {
                new AlertDialog.Builder(_context)
                    .SetTitle("Fel")
                    .SetMessage("Kunde inte utföra operationen.")
                    .Show();
                return;
            }
            new AlertDialog.Builder(_context)
                .SetTitle("Login Successful")
                .SetMessage("Great success!")
                .Show();
        }
    }
}
