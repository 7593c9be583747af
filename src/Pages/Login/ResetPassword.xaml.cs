/*
 * Lets the signed-in user change their password. The button handler checks the fields in a fixed
 * order and compares the old password with the saved current user's pwd. It then posts a
 * serialized User to PostChangePassword, and on a true reply saves the new password locally and
 * swaps the main page. lblError is the only feedback and is cleared on load and on focus.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using CalmeTix.Model;
using Newtonsoft.Json;
using Xamarin.Essentials;

namespace CalmeTix.Pages.Login
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ResetPassword : ContentPage
    {
        public ResetPassword()
        {
            InitializeComponent();
            // Reset reads lblError, which exists only after InitializeComponent has run.
            Reset();
        }
        private async void BtnLogin_Clicked(object sender, EventArgs e)
        {
            CurrentUser currentUser = Helper.GetCurrentUser();
            lblError.Text = "";
            if (string.IsNullOrEmpty(TxtOldPassword.Text))
            {
                lblError.Text = "Empty old Password";
                return;
            }
            if (string.IsNullOrEmpty(TxtPassword.Text))
            {
                lblError.Text = "Password field is blank";
                return;
            }
            // The old password is checked against the stored pwd before any network call, so a
            // mismatch never reaches the server.
            if (TxtOldPassword.Text != currentUser.pwd)
            {
                lblError.Text = "Invalid Old Password";
                return;
            }
            if (TxtPassword.Text != TxtConfirmPassword.Text)
            {
                lblError.Text = "Mismatched Password";
                return;
            }
            try
            {
                var u = new User();
                u.UserId = currentUser.Code.ToString();
                u.Pwd = TxtPassword.Text;
                u.OldPwd = TxtOldPassword.Text;
                u.UserType = currentUser.EntityType.ToString();
                string json = JsonConvert.SerializeObject(u);
                RestService rs = new RestService();

                // The reply body is parsed as a JSON bool; non-bool text throws and ends up in the
                // catch below.
                var status = JsonConvert.DeserializeObject<bool>(await rs.ApiPostAsync(json, "Data", "PostChangePassword"));
                if (!status)
                {
                    lblError.Text = "Password could not be changed";
                    lblError.TextColor = Color.White;
                    return;
                }

                lblError.Text = "Welcome";
                lblError.TextColor = Color.White;
                // The stored pwd is updated only after the server confirms, so the next
                // old-password check uses the new value.
                currentUser.pwd = TxtPassword.Text;
                Helper.SaveCurrentUser(currentUser);
                // Assigning MainPage replaces this page and its whole navigation stack.
                Xamarin.Forms.Application.Current.MainPage = new MasterPage();
            }
            catch (Exception ex)
            {
                lblError.Text = ex.Message.ToString();
                lblError.TextColor = Color.White;
            }
        }

        /// <summary>
        /// Focus handler that clears any earlier error message.
        /// </summary>
        private void ResetValidators(object sender, FocusEventArgs e)
        {
            Reset();
        }

        private void Reset()
        {
            lblError.Text = "";
        }
    }
}
