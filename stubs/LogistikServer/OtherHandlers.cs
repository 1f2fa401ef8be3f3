// Part of the services stand-in (stubs/LogistikServer): AuthService, MainService (version and update files) and PrintService (label printing).
using System;
using System.Collections.Generic;
using System.Linq;
using AuthService;
using MainService;
using PrintService;

namespace LogistikServer
{
    public sealed partial class Server
    {
        void RegisterOthers()
        {
            On<AuthorizeRequest, AuthorizeResponse>("AuthService", "Authorize", r =>
            {
                var u = Data.Users.FirstOrDefault(x => Eq(x.Username, r?.Username) && x.Password == r.Password);
                return u == null ? new AuthorizeResponse { State = -1 } : new AuthorizeResponse { Email = u.Email, Salesman = u.Salesman, Ourref = u.Ourref };
            });
            // Answered to GET and POST, as GetServerVersionResponse (Release) and ServerVersion (Revision) both read it.
            On<object, object>("MainService", "GetServerVersion", r => { var v = Ver(Data.ServerVersion); return new { v.Major, v.Minor, v.Build, v.Revision, Release = v.Revision }; });
            On<GetUpdateInformationRequest, GetUpdateInformationResponse>("MainService", "GetUpdateInformation", r => new GetUpdateInformationResponse
            {
                Application = Data.Update.Application, Version = Ver(Data.Update.Version),
                Files = Data.Update.Files.Select(f => new GetUpdateInformationResponseFile { Filename = f.Filename, Description = f.Description, Size = f.Bytes.Length }).ToArray()
            });
            // Chunk ChunkNo of a file, in chunks of 65536 bytes (the app's CHUNKSIZE).
            On<GetUpdateFileRequest, GetUpdateFileResponse>("MainService", "GetUpdateFile", r =>
            {
                var f = Data.Update.Files.FirstOrDefault(x => Eq(x.Filename, r.Filename)) ?? throw new Fault("Filen " + r.Filename + " finns inte");
                return new GetUpdateFileResponse { BS64Data = Convert.ToBase64String(f.Bytes.Skip(r.ChunkNo * 65536).Take(65536).ToArray()) };
            });
            On<object, List<Template>>("PrintService", "GetTemplates", r => Data.Templates.ToList());
            On<PrintArticleRequest, PrintResponse>("PrintService", "PrintArticle", r =>
            {
                var a = Art(r.ArticleNo);
                var t = Data.Templates.FirstOrDefault(x => Eq(x.Code, r.Template) || Eq(x.DisplayName, r.Template)) ?? throw new Fault("Okänd etikettmall " + r.Template);
                var printer = string.IsNullOrEmpty(r.Printer) ? Data.Printers.FirstOrDefault() : Data.Printers.FirstOrDefault(x => Eq(x, r.Printer));
                if (printer == null) throw new Fault("Okänd skrivare " + r.Printer);
                if (r.Copies < 1) throw new Fault("Antal etiketter måste vara minst 1");
                Data.Printed.Add(new PrintJob { Kind = "Etikett", Reference = a.ArticleNo, Template = t.Code, Copies = r.Copies, Printer = printer, Printed = true });
                return new PrintResponse();
            });
        }

        static ServerVersion Ver(string s)
        {
            var v = Version.Parse(s);
            return new ServerVersion { Major = v.Major, Minor = v.Minor, Build = Math.Max(0, v.Build), Revision = Math.Max(0, v.Revision) };
        }
    }
}
