extern alias server;
using System;
using System.IO;
using AndroidHost;
using Logistik.Controllers;
using Logistik.Models;
using Xunit;
using Srv = server::LogistikServer;

namespace Logistik.Tests
{
    /// <summary>Tests that run the app on the host stand-in share one device at a time.</summary>
    [CollectionDefinition("app", DisableParallelization = true)]
    public class AppCollection { }

    /// <summary>
    /// A fresh phone (empty data folder) and a fresh services stand-in on a free loopback port for each test.
    /// </summary>
    [Collection("app")]
    public abstract class AppTest : IDisposable
    {
        protected readonly Srv.Server Server;
        protected readonly Device Device;

        protected AppTest()
        {
            NewProcess();
            Server = Srv.Server.Start();
            Device = new Device(Path.Combine(Path.GetTempPath(), "logistik-tests", Guid.NewGuid().ToString("N")));
        }

        protected Srv.ServerData Data => Server.Data;

        protected string Run(string command)
        {
            var screen = Device.Run(command);
            Assert.False(screen.StartsWith("error:"), screen);
            return screen;
        }

        /// <summary>Saves the stand-in as the app's server, as Loading saves its demo server, and starts the app:
        /// Loading fetches version, licences and settings and opens the main menu.</summary>
        protected string Boot()
        {
            SQLiteController.SaveServerAddress(new SettingsServerModel
            {
                ActiveOne = true, OurServer = Defs.ApplicationName.Logistik.ToString(), NewAddress = true,
                Protocol = "http", ServerAddress = "127.0.0.1", Port = Server.Port.ToString(), Port1 = Server.Port.ToString(),
                Suffix = "DPServices/", AccessKey = Data.AccessKey,
                ServersFullAddress = "http://127.0.0.1:" + Server.Port + "/DPServices/",
                AddressToShow = "Stand-in"
            });
            return Run("start Loading");
        }

        /// <summary>What a new app process has (the tests share one): no settings fetched, no servers held in memory.</summary>
        internal static void NewProcess()
        {
            Globals.Instance.ServerGeneralSettings = null;
            OOApplication.OOApplicationData.Dispose();
        }

        public virtual void Dispose()
        {
            Device.Dispose();
            Server.Dispose();
            NewProcess();
        }
    }
}
