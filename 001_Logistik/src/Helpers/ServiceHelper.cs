/*
 * Builds service endpoint URLs, performs JSON HTTP calls and picks the server address to use. Each
 * GetMethodUrl overload reads the DescriptionAttribute on an enum member and appends that text to
 * a base URL. The Get...Url and GetActive...Server methods look first at the settings cached on
 * OOApplicationData.Instance, then fall back to the active row read through SQLiteController. The
 * request helpers return replies as System.Json JsonValue. RemoveOldAddressesToNewServer rewrites
 * the stored Logistik server entry using CreateFullAddress.
 */
using System;
using System.Json;
using System.Net;
using System.Threading.Tasks;
using System.Net.Http;
using System.Text;
using System.Reflection;
using System.ComponentModel;
using System.IO;

using Android.Util;
using Logistik.Models.OrderEntry;
using Logistik.Controllers;
using Logistik.Models;

namespace Logistik.Helpers
{
    public class ServiceHelper
    {
        #region Methods
        public static Uri GetMethodUrl(ERPMethods e, string baseUrl)
        {
            try
            {
                string backendMethod = string.Empty;

                // Reflection finds the enum member by its name. A value that is not a defined
                // member, such as a cast integer, prints as a number, matches no member and leaves
                // the path empty.
                Type type = e.GetType();
                MemberInfo[] memInfo = type.GetMember(e.ToString());

                if (memInfo.Length == 1)
                {
                    // The member's DescriptionAttribute text is the remote method path. A member
                    // without one leaves the path empty and ends in the exception below.
                    object[] attrs = memInfo[0].GetCustomAttributes(typeof(DescriptionAttribute), false);
                    if (attrs.Length == 1)
                    {
                        backendMethod = ((DescriptionAttribute)attrs[0]).Description;
                    }
                }

                if (string.Empty == backendMethod)
                {
                    throw new Exception("Unable to derive url, method not defined.");
                }

                backendMethod = Path.Combine(baseUrl, backendMethod);

                // The combined text must form an absolute URI; otherwise the Uri constructor
                // throws, and the error is logged below and rethrown.
                return new Uri(backendMethod);
            }
            catch (Exception ex)
            {
                Log.Error("ServiceHelper.GetMethodUrl", ex.Message);
                // A bare throw; rethrows the same exception with its stack intact, so callers see
                // the original type and message.
                throw;
            }
        }

        //Logistik service
        public static Uri GetMethodUrl(LogistikMethods e, string baseurl)
        {
            // Uses the same description lookup and combination as the ERPMethods overload, for
            // LogistikMethods values.
            try
            {
                string backendMethod = string.Empty;

                Type type = e.GetType();
                MemberInfo[] memInfo = type.GetMember(e.ToString());

                if (memInfo.Length == 1)
                {
                    object[] attrs = memInfo[0].GetCustomAttributes(typeof(DescriptionAttribute), false);
                    if (attrs.Length == 1)
                    {
                        backendMethod = ((DescriptionAttribute)attrs[0]).Description;
                    }
                }

                if (string.Empty == backendMethod)
                {
                    throw new Exception("Unable to derive url, method not defined.");
                }

                backendMethod = Path.Combine(baseurl, backendMethod);
                return new Uri(backendMethod);
            }
            catch (Exception ex)
            {
                Log.Error("ServiceHelper.GetMethodUrl", ex.Message);
                throw;
            }
        }
  
        public static Uri GetMethodUrl(AuthMethods e, string baseurl)
        {
            // Uses the same lookup as above, for AuthMethods values.
            try
            {
                string backendMethod = string.Empty;

                Type type = e.GetType();
                MemberInfo[] memInfo = type.GetMember(e.ToString());

                if (memInfo.Length == 1)
                {
                    object[] attrs = memInfo[0].GetCustomAttributes(typeof(DescriptionAttribute), false);
                    if (attrs.Length == 1)
                    {
                        backendMethod = ((DescriptionAttribute)attrs[0]).Description;
                    }
                }

                if (string.Empty == backendMethod)
                {
                    throw new Exception("Unable to derive url, method not defined.");
                }

                backendMethod = Path.Combine(baseurl, backendMethod);
                return new Uri(backendMethod);
            }
            catch (Exception ex)
            {
                Log.Error("ServiceHelper.GetMethodUrl", ex.Message);
                throw;
            }
        }

        // PrintService
        public static Uri GetMethodUrl(PrintServiceMethods e, string baseurl)
        {
            // Uses the same lookup as above, for PrintServiceMethods values.
            try
            {
                string backendMethod = string.Empty;

                Type type = e.GetType();
                MemberInfo[] memInfo = type.GetMember(e.ToString());

                if (memInfo.Length == 1)
                {
                    object[] attrs = memInfo[0].GetCustomAttributes(typeof(DescriptionAttribute), false);
                    if (attrs.Length == 1)
                    {
                        backendMethod = ((DescriptionAttribute)attrs[0]).Description;
                    }
                }

                if (string.Empty == backendMethod)
                {
                    throw new Exception("Unable to derive url, method not defined.");
                }

                backendMethod = Path.Combine(baseurl, backendMethod);
                return new Uri(backendMethod);
            }
            catch (Exception ex)
            {
                Log.Error("ServiceHelper.GetMethodUrl", ex.Message);
                throw;
            }
        }

        //Main Svc
        public static Uri GetMethodUrl(MainSvc e, string baseurl)
        {
            // Uses the same lookup as above, for MainSvc values.
            try
            {
                string backendMethod = string.Empty;

                Type type = e.GetType();
                MemberInfo[] memInfo = type.GetMember(e.ToString());

                if (memInfo.Length == 1)
                {
                    object[] attrs = memInfo[0].GetCustomAttributes(typeof(DescriptionAttribute), false);
                    if (attrs.Length == 1)
                    {
                        backendMethod = ((DescriptionAttribute)attrs[0]).Description;
                    }
                }

                if (string.Empty == backendMethod)
                {
                    throw new Exception("Unable to derive url, method not defined.");
                }
                backendMethod = Path.Combine(baseurl, backendMethod);
                return new Uri(backendMethod);
            }
            catch (Exception ex)
            {
                Log.Error("ServiceHelper.GetMethodUrl", ex.Message);
                throw;
            }
        }


        //ServerStaticURL
        public static Uri GetMethodUrlServerStatic(ServerStaticPrefix s, string baseurl)
        {
            // Uses the same lookup for a ServerStaticPrefix value. The log entry below uses the
            // same tag as the other overloads.
            try
            {
                string backendMethod = string.Empty;

                Type type = s.GetType();
                MemberInfo[] memInfo = type.GetMember(s.ToString());

                if (memInfo.Length == 1)
                {
                    object[] attrs = memInfo[0].GetCustomAttributes(typeof(DescriptionAttribute), false);
                    if (attrs.Length == 1)
                    {
                        backendMethod = ((DescriptionAttribute)attrs[0]).Description;
                    }
                }

                if (string.Empty == backendMethod)
                {
                    throw new Exception("Unable to derive url, method not defined.");
                }

                backendMethod = Path.Combine(baseurl, backendMethod);
                return new Uri(backendMethod);
            }
            catch (Exception ex)
            {
                Log.Error("ServiceHelper.GetMethodUrl", ex.Message);
                throw;
            }
        }

        public static JsonValue GetRequestSync(Uri uri)
        {
            // This synchronous GET blocks the caller until the response arrives and its JSON is
            // parsed.
            var request = (HttpWebRequest)HttpWebRequest.Create(uri);
            request.ContentType = "application/json";
            request.Method = "GET";
            // Timeout is in milliseconds, so the request fails after 10 seconds without a
            // response.
            request.Timeout = 10000;

            JsonValue result;

            // GetResponse throws a WebException for error status codes as well as for network
            // failures.
            using (var response = request.GetResponse())
            using (var stream = response.GetResponseStream())
            {
                // Parsing runs on a pool thread and .Result waits for it, so a parse failure
                // surfaces wrapped in an AggregateException.
                result = Task.Run(() => JsonValue.Load(stream)).Result;
            }

            return result;
        }

        public static async Task<JsonValue> GetRequestAsync(Uri uri)
        {
            // This is the async counterpart of GetRequestSync, but no Timeout is set here.
            var request = (HttpWebRequest)HttpWebRequest.Create(uri);
            request.ContentType = "application/json";
            request.Method = "GET";

            JsonValue result = null;

            using (WebResponse resp = await request.GetResponseAsync())
            using (var stream = resp.GetResponseStream())
            {
                // The awaits sit inside the using blocks, so the response and stream stay open
                // until JsonValue.Load has read them.
                result = await Task.Run(() => JsonValue.Load(stream));
            }
            return result;
        }

        public static async Task<JsonValue> PostRequestAsync(Uri uri, string json)
        {
            try
            {
                // A new handler and client are built for every call. Passing false means that
                // disposing the client leaves the handler undisposed.
                var handler = new HttpClientHandler();

                using (var client = new HttpClient(handler, false))
                {
                    var stringContent = new StringContent(json, Encoding.UTF8, "application/json");

                    HttpResponseMessage response;

                    try
                    {
                        response = await client.PostAsync(uri, stringContent);
                    }
                    catch (Exception ex)
                    {
                        // A transport failure is rethrown with a Swedish message that carries only
                        // the original message text, not the original exception.
                        throw new Exception("Kunde inte PostAsync operationen." + "Fel:" + ex.Message);
                    }

                    try
                    {
                        // The body is parsed as JSON whatever the status code, so an error reply
                        // that is not JSON fails here.
                        return JsonValue.Parse(await response.Content.ReadAsStringAsync());
                    }
                    catch (Exception ex)
                    {
                        throw new Exception("Kunde inte läsa content(ReadAsStryngAsync) operationen." + "Fel:" + ex.Message);
                    }

                }

            }
            catch (Exception ex)
            {
                Log.Error("ServiceHelper.PostRequestAsync", ex.Message);
                // Every failure, including the two inner ones, is wrapped once more. A failed post
                // therefore reads "Kunde inte utföra operationen.Fel:Kunde inte PostAsync
                // operationen.Fel:" followed by the original message. Only this outer wrapper
                // keeps its cause as InnerException.
                throw new Exception("Kunde inte utföra operationen." + "Fel:" + ex.Message, ex);
            }
        }

        internal static JsonValue PostRequestSync(Uri uri, string json)
        {
            try
            {
                // This synchronous POST uses a 30-second timeout: the JSON is written to the
                // request stream, and the reply is parsed from the response stream.
                var httpWebReq = (HttpWebRequest)WebRequest.Create(uri);
                httpWebReq.ContentType = "application/json; charset=utf-8";
                httpWebReq.Method = "POST";
                httpWebReq.Timeout = 30000;


                JsonValue result = null;


                // The writer is disposed, closing the request stream, before GetResponse is
                // called, so the body is complete when the request goes out.
                using (var streamWriter = new System.IO.StreamWriter(httpWebReq.GetRequestStream()))
                {
                    streamWriter.Write(json);
                }
                using (var response = httpWebReq.GetResponse())
                using (var stream = response.GetResponseStream())
                {
                    result = JsonValue.Load(stream);
                }

                return result;
            }
            catch (Exception ex)
            {
                Log.Error("ServiceHelper.PostRequestSync", ex.Message);
                throw;
            }
        }

        public static string GetFriendlyVersion(Models.OrderEntry.Version resp)
        {
            return string.Format("{0}.{1}.{2}.{3}", new object[] { resp.Major, resp.Minor, resp.Release, resp.Build });
        }

        public static string GetLogistikServiceUrl()
        {
            // The cached Logistik server is used only when it has a non-empty full address.
            // Otherwise the active LogistikRO row is read from SQLite on each call, without being
            // cached.
            if (OOApplication.OOApplicationData.Instance.LogistikServer != null && !string.IsNullOrEmpty(OOApplication.OOApplicationData.Instance.LogistikServer.ServersFullAddress))
            {
                return OOApplication.OOApplicationData.Instance.LogistikServer.ServersFullAddress;
            }
            else
            {
                var logsvr = SQLiteController.GetActiveServer(ServerStaticPrefix.LogistikRO);
                if (logsvr != null)
                {
                    return logsvr.ServersFullAddress;
                }
            }

            // Returns an empty string, never null, when neither source has a server.
            return string.Empty;
        }

        public static string GetOrderOnlineServiceUrl()
        {
            // Follows the same order as GetLogistikServiceUrl for the OO4 server, with the OO4Svc
            // row as fallback.
            if (OOApplication.OOApplicationData.Instance.OO4Server != null && !string.IsNullOrEmpty(OOApplication.OOApplicationData.Instance.OO4Server.ServersFullAddress))
            {
                return OOApplication.OOApplicationData.Instance.OO4Server.ServersFullAddress;
            }
            else
            {
                var logsvr = SQLiteController.GetActiveServer(ServerStaticPrefix.OO4Svc);
                if (logsvr != null)
                {
                    return logsvr.ServersFullAddress;
                }
            }

            return string.Empty;
        }

        public static Models.SettingsServerModel GetActiveLogistikServer()
        {           
            // Unlike GetLogistikServiceUrl, a server found in SQLite is stored on
            // OOApplicationData.Instance, so later calls take the cached branch.
            if (OOApplication.OOApplicationData.Instance.LogistikServer != null && !string.IsNullOrEmpty(OOApplication.OOApplicationData.Instance.LogistikServer.ServersFullAddress))
            {
                return OOApplication.OOApplicationData.Instance.LogistikServer;
            }
            else
            {
                var logsvr = SQLiteController.GetActiveServer(ServerStaticPrefix.LogistikRO);
                if (logsvr != null)
                {
                    OOApplication.OOApplicationData.Instance.LogistikServer = logsvr;
                    return logsvr;
                }
            }

            // Returns an empty model instead of null, so callers cannot detect a missing server by
            // testing for null.
            return new SettingsServerModel();
        }

        public static Models.SettingsServerModel GetActiveOO4Server()
        {
            // Uses the same lookup and caching as GetActiveLogistikServer, for the OO4 server.
            if (OOApplication.OOApplicationData.Instance.OO4Server != null && !string.IsNullOrEmpty(OOApplication.OOApplicationData.Instance.OO4Server.ServersFullAddress))
            {
                return OOApplication.OOApplicationData.Instance.OO4Server;
            }
            else
            {
                var logsvr = SQLiteController.GetActiveServer(ServerStaticPrefix.OO4Svc);
                if (logsvr != null)
                {
                    OOApplication.OOApplicationData.Instance.OO4Server = logsvr;
                    return logsvr;
                }
            }

            return new SettingsServerModel();
        }

        internal static Models.SettingsServerModel GetActiveServer()
        {
            return SQLiteController.GetActiveServer1();
        }

        internal static void RemoveOldAddressesToNewServer()
        {
            // Reads the stored entries for both applications; at most one of the two branches
            // below runs.
            var logisikmodell = SQLiteController.GetActiveServerByAppName(Defs.ApplicationName.Logistik.ToString());
            var ordermodel = SQLiteController.GetActiveServerByAppName(Defs.ApplicationName.OrderOnline.ToString());
            // In the first branch, the Logistik entry still has its old address. Its port is kept
            // in Port1, and it gets the DPServices suffix plus the OrderOnline port, or 8733 when
            // no OrderOnline entry exists.
            if (logisikmodell != null && !logisikmodell.NewAddress)
            {
                //set portnummer och Suffix
                logisikmodell.Port1 = logisikmodell.Port;
                logisikmodell.Suffix = "DPServices";
                logisikmodell.NewAddress = true;
                if (ordermodel != null)
                {
                    logisikmodell.Port = ordermodel.Port;
                }
                else
                {
                    logisikmodell.Port = "8733";
                }
                //Force new full path to bypass old hardcoded link
                logisikmodell.ServersFullAddress = CreateFullAddress(logisikmodell);

                // All stored addresses are deleted before the rebuilt entry is saved, so storage
                // ends with only this entry. Saving first would let the delete remove it.
                SQLiteController.DeleteAllServerAddresses();
                SQLiteController.SaveServerAddress(logisikmodell);

            }
            else if (logisikmodell != null && ordermodel != null && !ordermodel.NewAddress)
            {
                // In the second branch, Logistik is already migrated but the OrderOnline entry is
                // not. Its port is copied over and storage is again reduced to the Logistik entry,
                // with Port1 left unchanged.
                logisikmodell.Port = ordermodel.Port;
                logisikmodell.Suffix = "DPServices";
                logisikmodell.NewAddress = true;
                logisikmodell.ServersFullAddress = CreateFullAddress(logisikmodell);
                SQLiteController.DeleteAllServerAddresses();
                SQLiteController.SaveServerAddress(logisikmodell);
            }
        }

        private static string CreateFullAddress(SettingsServerModel logmodel)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(logmodel.Protocol);
            sb.Append("://");
            sb.Append(logmodel.ServerAddress);
            sb.Append(":");
            sb.Append(logmodel.Port);
            sb.Append("/");
            sb.Append(logmodel.Suffix);
            sb.Append("/");
            return sb.ToString();
        }


        #endregion Methods
    }


}
