/*
 * Server connection settings stored through sqlite-net and loaded from Android shared preferences.
 * The two factory methods read a full server address from different preference keys. When one is
 * present, an OrderHelper method parses it into a new model that replaces the empty one, and the
 * access key is then read on top of it.
 */
using System;
using Android.Content;
using Logistik.Helpers;
using SQLite;

namespace Logistik.Models
{
    public class SettingsServerModel
    {
        [PrimaryKey, AutoIncrement, NotNull]
        public int Id { get; set; }

        public string OurServer { get; set; }

        public string Protocol { get; set; }

        public string ServerAddress { get; set; }

        public string ServersFullAddress { get; set; }

        public string Port { get; set; }

        public string Port1 { get; set; }

        public string Suffix { get; set; }

        public string Name { get; set; }

        public string AddressToShow { get; set; }

        public bool ActiveOne { get; set; }

        public string AccessKey { get; set; }

        public string ServerVersion { get; set; }

        public bool NewAddress { get; set; }

        public SettingsServerModel()
        {
            OurServer = String.Empty;
            Protocol = String.Empty;
            ServerAddress = String.Empty;
            ServersFullAddress = String.Empty;
            Port = String.Empty;
            Port1 = String.Empty;
            Suffix = String.Empty;
            Name = String.Empty;
            AddressToShow = String.Empty;
            ActiveOne = false;
            AccessKey = String.Empty;
            ServerVersion = String.Empty;
            NewAddress = false;

        }

        public static SettingsServerModel CreateFromPrefs(ISharedPreferences prefs)
        {
            SettingsServerModel serverSettings = new SettingsServerModel();

            serverSettings.ServersFullAddress = prefs.GetString(Defs.PREF_GALBEMEX_SERVICE_HOST_004, string.Empty);

            // The replacement discards the first object, so the preference reads below must come
            // after this branch or their values would be lost.
            if (!String.IsNullOrEmpty(serverSettings.ServersFullAddress))
            {
                serverSettings = OrderHelper.SetOO4ServerModelFromURL(serverSettings.ServersFullAddress);
            }

            // Read whether or not an address was found, so an empty address still yields a model
            // with a version and an access key.
            serverSettings.ServerVersion = prefs.GetString(Defs.SharedPrefs.OO4ServerVersion, string.Empty);
            serverSettings.AccessKey = prefs.GetString("AccessKey", string.Empty);

            return serverSettings;
        }

        /// <summary>
        /// Same flow as CreateFromPrefs, but with the "Galbemex Service Host" key and the Logistik
        /// parser. It reads no server version, so ServerVersion keeps whatever the parser or the
        /// constructor set.
        /// </summary>
        internal static SettingsServerModel CreateFromPrefsLogistik(ISharedPreferences prefs)
        {
            SettingsServerModel serverSettings = new SettingsServerModel();

            serverSettings.ServersFullAddress = prefs.GetString("Galbemex Service Host", string.Empty);

            if (!String.IsNullOrEmpty(serverSettings.ServersFullAddress))
            {
                serverSettings = OrderHelper.SetLogistikServerModelFromURL(serverSettings.ServersFullAddress);
            }

            serverSettings.AccessKey = prefs.GetString("AccessKey", string.Empty);

            return serverSettings;
        }
    }
}
