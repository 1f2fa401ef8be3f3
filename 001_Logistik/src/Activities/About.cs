using System;
using System.Text;
using System.Reflection;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using Android.Widget;
using Newtonsoft.Json;

namespace Logistik.Activities
{
    [Activity(Label = "Om oss")]
    public class About : Activity
    {
        /// <summary>
        /// These fields are null until OnCreate binds them and are filled in by PopulateInfoOnView.
        /// </summary>
        private TextView appversion;
        private TextView serverversion;
        private TextView appTitle;
        private TextView appDetails;
        private TextView appCompanyName;
        private TextView appCopyright;

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            // Android requires window features to be requested before SetContentView adds content,
            // so this call cannot move below the next line.
            RequestWindowFeature(WindowFeatures.ActionBar);
            SetContentView(Resource.Layout.About);

            //Action bar
            ActionBar.NavigationMode = ActionBarNavigationMode.Standard;
            ActionBar.SetHomeButtonEnabled(true);
            ActionBar.SetDisplayHomeAsUpEnabled(true);

            appversion = FindViewById<TextView>(Resource.Id.textViewAppVersion);
            serverversion = FindViewById<TextView>(Resource.Id.textViewServerVersion);
            appTitle = FindViewById<TextView>(Resource.Id.textViewApptitel);
            appDetails = FindViewById<TextView>(Resource.Id.textViewAppdetails);
            appCompanyName = FindViewById<TextView>(Resource.Id.textViewApptillverkareName);
            appCopyright = FindViewById<TextView>(Resource.Id.textViewAppcopyright);
            // Device make and model are written directly because no other method needs these
            // views.
            FindViewById<TextView>(Resource.Id.textViewAppDeviceMake).Text = Android.OS.Build.Manufacturer;
            FindViewById<TextView>(Resource.Id.textViewAppDeviceModel).Text = Android.OS.Build.Model;
            PopulateInfoOnView();
        }

        public string AssemblyProduct
        {
            get
            {
                object[] attributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyProductAttribute), false);
                if (attributes.Length == 0)
                {
                    return string.Empty;
                }
                return ((AssemblyProductAttribute)attributes[0]).Product;
            }
        }
        public string AssemblyCompany
        {
            get
            {
                object[] attributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyCompanyAttribute), false);
                if (attributes.Length == 0)
                {
                    return string.Empty;
                }
                return ((AssemblyCompanyAttribute)attributes[0]).Company;
            }
        }
        public string AssemblyCopyright
        {
            get
            {
                object[] attributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyCopyrightAttribute), false);
                if (attributes.Length == 0)
                {
                    return string.Empty;
                }
                return ((AssemblyCopyrightAttribute)attributes[0]).Copyright;
            }
        }
        public string AssemblyDescription
        {
            get
            {
                object[] attributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyDescriptionAttribute), false);
                if (attributes.Length == 0)
                {
                    return string.Empty;
                }
                return ((AssemblyDescriptionAttribute)attributes[0]).Description;
            }
        }

        /// <summary>
        /// Populate info on view
        /// </summary>
        private void PopulateInfoOnView()
        {
            //Get server version from json object
            if (Globals.Instance.ServerGeneralSettings != null && Globals.Instance.ServerGeneralSettings.ServerVersion != null)
            {
                StringBuilder sb = new StringBuilder();
                sb.Append(Globals.Instance.ServerGeneralSettings.ServerVersion.major.ToString());
                sb.Append(".");
                sb.Append(Globals.Instance.ServerGeneralSettings.ServerVersion.minor.ToString());
                sb.Append(".");
                sb.Append(Globals.Instance.ServerGeneralSettings.ServerVersion.build.ToString());
                sb.Append(".");
                sb.Append(Globals.Instance.ServerGeneralSettings.ServerVersion.revision.ToString());

                serverversion.Text = sb.ToString();
            }

            // Get version information from app assembly
            Version ver = Assembly.GetExecutingAssembly().GetName().Version;

            //write info on screen
            appversion.Text = ver.ToString();
            // A missing assembly attribute gives an empty string, so that view is left blank
            // rather than raising an error.
            appCompanyName.Text = this.AssemblyCompany;
            appTitle.Text = this.AssemblyProduct;
            appDetails.Text = this.AssemblyDescription;
            appCopyright.Text = this.AssemblyCopyright;
        }

        public override bool OnCreateOptionsMenu(IMenu menu)
        {
            base.OnCreateOptionsMenu(menu);
            // Inflates the same menu resource as the order entry screens; returning true makes the
            // menu show.
            MenuInflater.Inflate(Resource.Menu.customer_order_entry, menu);

            return true;
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            // The base result is not used; the method returns true for every item, whether or not
            // it is handled.
            base.OnOptionsItemSelected(item);
            var i = item.ItemId;
            switch (i)
            {
                case Resource.Id.generalMenuItem_Settings:
                    Intent intentUserSettings = new Intent(this, typeof(UserSettings));
                    StartActivity(intentUserSettings);
                    break;


                // Home is the up arrow enabled in OnCreate and behaves exactly like the Back
                // button.
                case Android.Resource.Id.Home:
                    OnBackPressed();
                    break;

                case Resource.Id.generalMenuItem_Logistik:

                    // The Logistik status is checked first, so it wins when both apps are enabled;
                    // when neither flag is true, the menu item does nothing.
                    if (Globals.Instance.ServerGeneralSettings.LogistikAppStatus == true)
                    {
                        Intent intentLogisti = new Intent(this, typeof(MainActivity));
                        StartActivity(intentLogisti);

                    }
                    else if(Globals.Instance.ServerGeneralSettings.OrderOnlineAppStatus == true)
                    {
                        Intent intentDONSL = new Intent(this, typeof(OrderEntryMainView));
                        StartActivity(intentDONSL);
                    }
                   
                    break;
            }

            return true;
        }
    }
}
