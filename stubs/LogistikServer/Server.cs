// Part of the services stand-in (stubs/LogistikServer): the HTTP listener on 127.0.0.1, the routing of {Service}/{Method} and the exe's Main.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace LogistikServer
{
    public sealed partial class Server : IDisposable
    {
        static readonly string[] Services = { "Logistik", "OO4Svc", "MainService", "AuthService", "PrintService" };
        readonly Dictionary<string, Func<string, object>> routes = new(StringComparer.OrdinalIgnoreCase);
        readonly HttpListener listener = new();

        public ServerData Data { get; }
        public int[] Ports { get; }
        public int Port => Ports[0];
        /// <summary>Receives one line per request when set (the exe sets it to the console).</summary>
        public Action<string> Log;

        Server(ServerData data, int[] ports)
        {
            Data = data;
            Ports = ports.Select(p => p != 0 ? p : FreePort()).ToArray();
            RegisterLogistik();
            RegisterOrderOnline();
            RegisterOthers();
            foreach (var p in Ports) listener.Prefixes.Add("http://127.0.0.1:" + p + "/");
            listener.Start();
            new Thread(Listen) { IsBackground = true, Name = "LogistikServer" }.Start();
        }

        /// <summary>Starts the services on the given ports (0 or none: a free port), with the seed file (default: seed.json beside the assembly).</summary>
        public static Server Start(string seedFile = null, params int[] ports) =>
            new Server(ServerData.Load(seedFile ?? Path.Combine(AppContext.BaseDirectory, "seed.json")), ports.Length == 0 ? new[] { 0 } : ports);

        public void Dispose() => listener.Close();

        static int FreePort()
        {
            var l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }

        void Listen()
        {
            while (true)
            {
                HttpListenerContext c;
                try { c = listener.GetContext(); } catch { return; }
                ThreadPool.QueueUserWorkItem(_ => Handle(c));
            }
        }

        void Handle(HttpListenerContext c)
        {
            var segs = c.Request.Url.AbsolutePath.Split('/', StringSplitOptions.RemoveEmptyEntries);
            string method = segs.LastOrDefault() ?? "", svc = segs.Length > 1 ? segs[^2] : "", json;
            // A path without a known service (the old remote-call channel's .../json/Method) goes to the first service with that method.
            var key = routes.ContainsKey(svc + "/" + method) ? svc + "/" + method : Services.Select(s => s + "/" + method).FirstOrDefault(routes.ContainsKey);
            int status = 200;
            try
            {
                string body = new StreamReader(c.Request.InputStream, Encoding.UTF8).ReadToEnd();
                if (key == null) { status = 404; json = new JObject { ["ErrorMessage"] = "Okänd metod: " + svc + "/" + method }.ToString(Formatting.None); }
                else lock (Data) json = JsonConvert.SerializeObject(routes[key](body));
            }
            catch (Exception e) { status = e is JsonException ? 400 : 500; json = new JObject { ["State"] = -1, ["Success"] = false, ["ErrorMessage"] = "Felaktig begäran: " + e.Message }.ToString(Formatting.None); }
            Log?.Invoke($"{DateTime.Now:HH:mm:ss} {c.Request.HttpMethod} {c.Request.Url.AbsolutePath} -> {key ?? "?"} {status}");
            try
            {
                var bytes = Encoding.UTF8.GetBytes(json);
                c.Response.StatusCode = status;
                c.Response.ContentType = "application/json; charset=utf-8";
                c.Response.ContentLength64 = bytes.Length;
                c.Response.OutputStream.Write(bytes, 0, bytes.Length);
                c.Response.Close();
            }
            catch (Exception) { } // the caller has gone
        }

        /// <summary>A handler's refusal: answered in the error shape of the method's response type.</summary>
        sealed class Fault : Exception { public Fault(string m) : base(m) { } }

        /// <summary>Registers Service/Method; Logistik and OO4Svc requests must carry the access key.</summary>
        void On<TReq, TRes>(string svc, string method, Func<TReq, TRes> handler)
        {
            bool keyed = svc == "Logistik" || svc == "OO4Svc";
            routes[svc + "/" + method] = body =>
            {
                var req = string.IsNullOrWhiteSpace(body) ? default : JsonConvert.DeserializeObject<TReq>(body);
                var key = req?.GetType().GetProperty("AccessKey")?.GetValue(req) as string;
                try
                {
                    if (keyed && key != Data.AccessKey) throw new Fault("Fel åtkomstnyckel (AccessKey)");
                    return handler(req);
                }
                catch (Fault f) { return Error(typeof(TRes), f.Message); }
            };
        }

        /// <summary>The response type's own error members set (State -1, Success false, Nr -1, Message), plus ErrorMessage.</summary>
        static JObject Error(Type t, string message)
        {
            var o = JObject.FromObject(Activator.CreateInstance(t));
            foreach (var (name, value) in new (string, JToken)[] { ("State", -1), ("Success", false), ("Nr", -1), ("Message", message) })
                if (o.ContainsKey(name)) o[name] = value;
            o["ErrorMessage"] = message;
            return o;
        }

        static bool Has(string s, string v) => (s ?? "").IndexOf((v ?? "").Trim(), StringComparison.OrdinalIgnoreCase) >= 0;
        static bool Starts(string s, string v) => (s ?? "").StartsWith((v ?? "").Trim(), StringComparison.OrdinalIgnoreCase);
        static bool Eq(string a, string b) => !string.IsNullOrWhiteSpace(b) && string.Equals((a ?? "").Trim(), b.Trim(), StringComparison.OrdinalIgnoreCase);
        /// <summary>Equal, or the same number with leading zeros (a GTIN-14 "0…" and its EAN-13).</summary>
        static bool SameBarcode(string a, string b) => Eq(a, b) || (!string.IsNullOrEmpty(a) && (b ?? "").Trim().All(char.IsDigit) && a.All(char.IsDigit) && a.TrimStart('0') == (b ?? "").Trim().TrimStart('0') && a.TrimStart('0') != "");

        public static void Main(string[] args)
        {
            string seed = null;
            var ports = new List<int>();
            for (int i = 0; i < args.Length; i++)
                if (args[i] == "--seed") seed = args[++i];
                else ports.Add(int.Parse(args[i]));
            using var server = Start(seed, ports.Count > 0 ? ports.ToArray() : new[] { 8733, 8104 });
            server.Log = Console.WriteLine;
            Console.WriteLine("LogistikServer: " + string.Join(" ", server.Ports.Select(p => "http://127.0.0.1:" + p + "/")) + " access key \"" + server.Data.AccessKey + "\". Enter stops it.");
            if (Console.ReadLine() == null) Thread.Sleep(Timeout.Infinite);
        }
    }
}
