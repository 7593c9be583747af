/*
 * Checks that a user ID was entered, passes it with "Registration" and "ForgetPassword" to
 * RestService.ApiPostAsync, shows the STATUS of the parsed UserApi reply in an alert, then pops
 * this page.
 */
using System;
using CalmeTix.Controls;
using CalmeTix.Model;
using Newtonsoft.Json;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace CalmeTix.Pages.Login
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ForgetPassword : ContentPage
    {
        public ForgetPassword()
        {
            InitializeComponent();
        }

        private async void BtnSubmit_Clicked(object sender, EventArgs e)
        {
            bool isValid = true;
            // A null or empty ID skips the request; an ID of only spaces still goes through.
            if (string.IsNullOrEmpty(TxtUserID.Text))
            {
                TxtUserIDValidator.Text = "Enter user ID ";
                isValid = false;
            }

            if (isValid)
            {
                try
                {
                    string Result = await new RestService().ApiPostAsync(TxtUserID.Text,"Registration", "ForgetPassword");
                    UserApi response = JsonConvert.DeserializeObject<UserApi>(Result);
                    await DisplayAlert("Password", response.STATUS, "OK");
                    // Reached only if the call, the parse and the alert all succeed.
                    await Navigation.PopAsync();
                }
                catch (Exception ex)
                {
                    // A failure shows its message under the field and leaves the page open for
                    // another try.
                    TxtUserIDValidator.Text = ex.Message.ToString();
                }


            }


        }
    }
}
