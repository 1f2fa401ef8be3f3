/*
 * Loads all saved server addresses from SQLite into a list bound to the list view and opens one of
 * them in the edit form. On Save it checks the input, fills the edited model or a new one, builds
 * its full URL and display text, and stores it. If the address is ticked active, it is also made
 * the active server. editedServer links the form to the list: ShowServer sets it to the tapped
 * model, or to null for Add, and Save writes into that same object, so an edit changes the
 * existing entry instead of adding another. A failed save keeps the screen open with the error
 * shown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Android.App;
using Android.OS;
using Android.Views;
using Android.Widget;
using Logistik.Adapters;
using Logistik.Controllers;
using Logistik.Models;

namespace Logistik
{
    /// <summary>
    /// Lists the saved server addresses and edits one of them, or a new one: host, ports, suffix,
    /// name, access key and whether it is the active server. GalbemexServerSettings reads the list
    /// again when this screen closes.
    /// </summary>
    [Activity(Label = "Serveradresser")]
    public class ServerSettings : Activity
    {
        private ListView serversListView;
        private Spinner protocolSpinner;
        private EditText nameTxt, addressTxt, portTxt, portROTxt, suffixTxt, accessKeyTxt;
        private CheckBox activeChk;
        private List<SettingsServerModel> servers;
        private SettingsServerModel editedServer;

        /// <summary>
        /// Order matters: index 0 is http and index 1 is https, and ShowServer relies on this when
        /// it picks the spinner position.
        /// </summary>
        private readonly string[] protocols = new string[] { Defs.ServerProtocol.http.ToString(), Defs.ServerProtocol.https.ToString() };

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            SetContentView(Resource.Layout.ServerSettings);

            ActionBar.SetHomeButtonEnabled(true);
            ActionBar.SetDisplayHomeAsUpEnabled(true);

            serversListView = FindViewById<ListView>(Resource.Id.dataServersListView);
            protocolSpinner = FindViewById<Spinner>(Resource.Id.serverProtocolSpinnerTxt);
            nameTxt = FindViewById<EditText>(Resource.Id.serverNameTxt);
            addressTxt = FindViewById<EditText>(Resource.Id.serverAddressTxt);
            portTxt = FindViewById<EditText>(Resource.Id.serverPortTxt);
            portROTxt = FindViewById<EditText>(Resource.Id.serverPortROTxt);
            suffixTxt = FindViewById<EditText>(Resource.Id.suffixServerTxt);
            accessKeyTxt = FindViewById<EditText>(Resource.Id.serverAccessKeyTxt);
            activeChk = FindViewById<CheckBox>(Resource.Id.serverActiveChk);

            var adapter = new ArrayAdapter<string>(this, Resource.Layout.SpinnerItem, protocols);
            adapter.SetDropDownViewResource(Resource.Layout.SpinnerDropDownItem);
            protocolSpinner.Adapter = adapter;

            FindViewById<Button>(Resource.Id.addServerBtn).Click += (s, e) => ShowServer(null);
            FindViewById<Button>(Resource.Id.saveServerBtn).Click += SaveServerBtn_Click;
            FindViewById<Button>(Resource.Id.cancellServerBtn).Click += (s, e) => Finish();
            // e.Position indexes the same list the adapter shows, so the tapped row's own model is
            // opened for editing.
            serversListView.ItemClick += (s, e) => ShowServer(servers[e.Position]);

            // A null result from GetServers becomes an empty list, so the adapter and ShowServer's
            // Count check always have a list.
            servers = new SQLiteController().GetServers() ?? new List<SettingsServerModel>();
            serversListView.Adapter = new ServerRowAdapter(this, servers);

            // The active address is opened for editing; with none saved the form starts empty.
            ShowServer(servers.FirstOrDefault(x => x.ActiveOne) ?? servers.FirstOrDefault());
        }

        /// <summary>
        /// Fills the form from a saved address, or with the defaults of a new one when null.
        /// </summary>
        private void ShowServer(SettingsServerModel server)
        {
            // Set before the null substitution below, so a new address keeps editedServer null and
            // Save creates a fresh model instead of writing into the placeholder.
            editedServer = server;
            if (server == null)
            {
                // The first address ever added starts ticked active, since no other exists; later
                // new ones start unticked.
                server = new SettingsServerModel { Protocol = Defs.ServerProtocol.http.ToString(), Suffix = "DPServices", ActiveOne = servers.Count == 0 };
            }
            // Any protocol other than the exact https text, including null, selects http.
            protocolSpinner.SetSelection(server.Protocol == Defs.ServerProtocol.https.ToString() ? 1 : 0);
            nameTxt.Text = server.Name;
            addressTxt.Text = server.ServerAddress;
            portTxt.Text = server.Port;
            portROTxt.Text = server.Port1;
            suffixTxt.Text = server.Suffix;
            accessKeyTxt.Text = server.AccessKey;
            activeChk.Checked = server.ActiveOne;
        }

        private void SaveServerBtn_Click(object sender, EventArgs e)
        {
            // Only host and port are required; the name, second port, suffix and key may be left
            // empty.
            if (string.IsNullOrWhiteSpace(addressTxt.Text) || string.IsNullOrWhiteSpace(portTxt.Text))
            {
                Toast.MakeText(this, "Ange serveradress och port", ToastLength.Short).Show();
                return;
            }

            // A new model is tagged with the Logistik application name; an edited one keeps the
            // value it already had.
            SettingsServerModel server = editedServer ?? new SettingsServerModel { OurServer = Defs.ApplicationName.Logistik.ToString() };
            server.Protocol = protocolSpinner.SelectedItem.ToString();
            server.Name = nameTxt.Text.Trim();
            server.ServerAddress = addressTxt.Text.Trim();
            server.Port = portTxt.Text.Trim();
            server.Port1 = portROTxt.Text.Trim();
            server.Suffix = suffixTxt.Text.Trim();
            server.AccessKey = accessKeyTxt.Text.Trim();
            server.ActiveOne = activeChk.Checked;
            // Marked new, so the start-up rewrite of old-style addresses leaves it alone.
            server.NewAddress = true;

            // Full address as the app builds it elsewhere: protocol://host:port/suffix/
            if (!server.Suffix.EndsWith("/"))
            {
                // An empty suffix becomes a single slash, so the address then ends in a double
                // slash after the port.
                server.Suffix += "/";
            }
            StringBuilder sb = new StringBuilder();
            sb.Append(server.Protocol);
            sb.Append("://");
            sb.Append(server.ServerAddress);
            sb.Append(":");
            sb.Append(server.Port);
            sb.Append("/");
            sb.Append(server.Suffix);
            server.ServersFullAddress = sb.ToString();
            // The list shows the name when one is given, otherwise the full address.
            server.AddressToShow = string.IsNullOrEmpty(server.Name) ? server.ServersFullAddress : server.Name;

            try
            {
                SQLiteController.SaveServerAddress(server);
                // SetActiveServer is only called for an address ticked active; unticking calls
                // nothing here.
                if (server.ActiveOne)
                {
                    SQLiteController.SetActiveServer(server);
                }
                Toast.MakeText(this, "Serveradressen är sparad", ToastLength.Short).Show();
                Finish();
            }
            catch (Exception ex)
            {
                // The screen stays open so the input can be corrected and saved again, and
                // editedServer already holds the new values.
                Toast.MakeText(this, "Kunde inte spara serveradressen: " + ex.Message, ToastLength.Long).Show();
            }
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            if (item.ItemId == Android.Resource.Id.Home)
            {
                OnBackPressed();
                return true;
            }
            return base.OnOptionsItemSelected(item);
        }
    }
}
