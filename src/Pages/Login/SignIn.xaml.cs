/*
 * Sign-in page that checks both fields are filled, posts the credentials as JSON to the
 * "Data"/"PostCheckLogin" service, and turns the reply into a saved CurrentUser before replacing
 * the app's main page. Any exception from the call or from parsing the reply is shown in red in
 * lblError. The Completed handlers move focus from user ID to password to the login button, and
 * ResetValidators, a focus handler, clears all messages through Reset.
 */
using CalmeTix.Model;
using Newtonsoft.Json;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace CalmeTix.Pages.Login
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SignIn : ContentPage
    {
        public SignIn()
        {
            InitializeComponent();
            Reset();

            TxtUserID.Completed += delegate
                {
                    TxtPassword.Focus();
                };

            TxtPassword.Completed += delegate
            {
                BtnLogin.Focus();
            };
        }

        private void ForgetPassword_Tapped(object sender, EventArgs e)
        {
            this.Navigation.PushAsync(new ForgetPassword());
        }

        private void Register_Tapped(object sender, EventArgs e)
        {
            this.Navigation.PushAsync(new Register());
        }

        private async void BtnLogin_Clicked(object sender, EventArgs e)
        {
            // Both fields are checked before returning, so each blank field shows its own message
            // at once.
            bool isValid = true;
            if (string.IsNullOrEmpty(TxtUserID.Text))
            {
                TxtUserIDValidator.Text = "Enter user ID ";
                isValid = false;
            }
            else
                TxtUserIDValidator.Text = "";

            if (string.IsNullOrEmpty(TxtPassword.Text))
            {
                TxtPasswordValidator.Text = "Password field is blank";
                isValid = false;
            }
            else
                TxtPasswordValidator.Text = "";

            if (isValid)
            {
                try
                {
                    User user = new User() { UserId = TxtUserID.Text, Pwd = TxtPassword.Text };
                    string loginRequest = JsonConvert.SerializeObject(user);


                    string ServiceClassName = "Data";
                    string ServiceMethodName = "PostCheckLogin";

                    string userString = await new RestService().ApiPostAsync(loginRequest, ServiceClassName, ServiceMethodName);
                    User userObj = JsonConvert.DeserializeObject<User>(userString);

                    lblError.Text = "Welcome";
                    lblError.TextColor = Color.Green;
                    CurrentUser currUser = new CurrentUser();
                    currUser.UserID = userObj.UserId;
                    // UserType must parse as an int and UserId as an Int64; a UserId such as "A12"
                    // makes Int64.Parse throw, and the catch shows that message instead of signing
                    // in.
                    currUser.EntityType = (Helper.ENTITY_TYPE)int.Parse(userObj.UserType);
                    currUser.EntityTypeStr = userObj.UserType;
                    currUser.Code = Int64.Parse(userObj.UserId);
                    currUser.Name = userObj.Name;
                    currUser.pwd= userObj.Pwd;
    
                    Helper.SaveCurrentUser(currUser);
                    // Replacing MainPage instead of pushing drops this page from the navigation
                    // stack, so back cannot return to sign-in.
                    App.Current.MainPage = new MasterPage();
                }
                catch (Exception ex)
                {
                    // This overwrites the green "Welcome" if a parse step after it failed.
                    lblError.Text = ex.Message.ToString();
                    lblError.TextColor = Color.Red;
                }


            }
        }

        private void ResetValidators(object sender, FocusEventArgs e)
        {
            Reset();
        }
        private void Reset()
        {
            // The chained assignment sets all three labels to the empty string.
            TxtPasswordValidator.Text = lblError.Text= TxtUserIDValidator.Text = "";
        }
    }
}
