/*
 * Shows a login form that sends the typed username and password to the server through
 * ApplicationController.LogIn and then opens the next screen. OnCreate fills in both fields and
 * ticks the remember box when the starting intent carries a JSON UserData under "LoggedUser".
 * BtnLogin_Clicked rejects an empty username and turns any exception from LogInToServer into a red
 * message in login_failed. LogInToServer shows its own red message when the returned user has no
 * username. On success it can store the user through SQLiteController, marks the login as done in
 * the shared OOApplicationData settings, and picks the next activity from two server status flags
 * in Globals before finishing.
 */
using System;
using System.Threading.Tasks;

using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;

using Logistik.Models;

using Logistik.Controllers;
using Android.Graphics;

namespace Logistik.Activities
{
     [Activity(Label = "Logga in")]
    public class Login : Activity
    {
        /// <summary>
        /// These views are looked up in OnCreate, and BtnLogin_Clicked and LogInToServer read them
        /// later, so OnCreate has to run before either handler fires.
        /// </summary>
        EditText usernameTxt;
        EditText passwordTxt;
        /// <summary>
        /// A single status line that every branch below writes to, in white for a missing username
        /// and in red for failures.
        /// </summary>
        TextView login_failed;
        CheckBox login_remember_User;

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            SetContentView(Resource.Layout.test);

            ActionBar.SetHomeButtonEnabled(true);
            ActionBar.SetDisplayHomeAsUpEnabled(true);

            // This is null or empty when the caller passed no saved user, and then the fields stay
            // blank.
            string loggedUserString = this.Intent.GetStringExtra("LoggedUser");

            usernameTxt = FindViewById<EditText>(Resource.Id.login_username);
            passwordTxt = FindViewById<EditText>(Resource.Id.login_password);
            login_failed = FindViewById<TextView>(Resource.Id.login_failed);
            login_remember_User = FindViewById<CheckBox>(Resource.Id.login_remember_User);

            Button login_btn = FindViewById<Button>(Resource.Id.login_btn);

            login_btn.Click += BtnLogin_Clicked;
            usernameTxt.FocusChange += UsernameTxt_FocusChange;

            if (!string.IsNullOrEmpty(loggedUserString))
            {
                // The extra is read as JSON for UserData, and the stored password goes back into
                // the password field as plain text.
                UserData userData = Newtonsoft.Json.JsonConvert.DeserializeObject<UserData>(loggedUserString);
                usernameTxt.Text = userData.Username;
                passwordTxt.Text = userData.Password;
                login_remember_User.Checked = true;
            }

        }



        void UsernameTxt_FocusChange(object sender, View.FocusChangeEventArgs e)
        {
            // The status text is cleared only when the username field gains focus, so an earlier
            // error stays visible until the user returns to edit.
            if (e.HasFocus)
            {
                login_failed.Text = string.Empty;
            }
        }

      

        
        async void BtnLogin_Clicked(object sender, EventArgs e)
        {

            // A username made only of spaces passes this check and is still sent to the server.
            if (!string.IsNullOrEmpty(usernameTxt.Text))
            {

                try
                {

                    await LogInToServer(usernameTxt.Text, passwordTxt.Text);

                }
                catch 
                {
                    // This catch covers exceptions from the network call and from the navigation
                    // after it, so both show the same red message.
                    RunOnUiThread(() =>
                    {
                        login_failed.SetTextColor(Android.Graphics.Color.Red);
                        login_failed.Text = "Inloggningen misslyckades.";
                    });
                }

            }
            else
            {
                RunOnUiThread(() =>
                {
                    login_failed.SetTextColor(Android.Graphics.Color.White);
                    login_failed.Text = "Inget användarnamn har angivits.";
                });

            }

        }

        async Task<UserData> LogInToServer(string username, string pass)
        {

            // The previous message is cleared before the call, while the handler is still on the
            // UI thread.
            login_failed.Text = string.Empty;


           var apiController = new ApplicationController();

           // If LogIn returns null, reading Username on the next line throws, and the catch in
           // BtnLogin_Clicked shows the failure message.
           UserData userData = await ApplicationController.LogIn(OOApplication.OOApplicationData.Instance.OO4Server.AccessKey, username, pass);

            // A non-empty username in the reply is the only test for success.
            if (!string.IsNullOrEmpty(userData.Username))
            {
                if (login_remember_User.Checked)
                {
                    // The saved password is the text the user typed, not a value from the server
                    // reply.
                    SQLiteController.SaveLoginUser(userData, passwordTxt.Text);
                }

                OOApplication.OOApplicationData.Instance.SettingsOO4.LogIn_Done = true;

                //Check if both modules are On
                if (Globals.Instance.ServerGeneralSettings.LogistikAppStatus && Globals.Instance.ServerGeneralSettings.OrderOnlineAppStatus)
                {
                    Intent newActivity = new Intent(this, typeof(MainActivity));
                    StartActivity(newActivity);
                    Finish();
                }
                else if (Globals.Instance.ServerGeneralSettings.LogistikAppStatus && !Globals.Instance.ServerGeneralSettings.OrderOnlineAppStatus)
                {
                    Intent newActivity = new Intent(this, typeof(MainActivity));
                    StartActivity(newActivity);
                    Finish();
                }
                else if (Globals.Instance.ServerGeneralSettings.OrderOnlineAppStatus && !Globals.Instance.ServerGeneralSettings.LogistikAppStatus)
                {
                    Intent newActivity = new Intent(this, typeof(OrderEntryMainView));
                    StartActivity(newActivity);
                    Finish();
                }

            }
            else
            {
                RunOnUiThread(() =>
                {
                    login_failed.SetTextColor(Android.Graphics.Color.Red);
                    login_failed.Text = "Fel användarnamn/lösenord";
                });

            }

            // BtnLogin_Clicked only awaits this task and never reads its result.
            return null;
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            int id = item.ItemId;

            // The toolbar Up arrow behaves like Back. Both branches end in the base call.
            if (id == Android.Resource.Id.Home)
            {
                this.OnBackPressed();
            }
            else
            {
                return base.OnOptionsItemSelected(item);
            }

            return base.OnOptionsItemSelected(item);
        }
    }
}
