/*
 * Verifies a one-time code: the submit handler checks the entry is filled, sends the user ID and
 * code to Registration/VerifyOTP through RestService and reads the reply as an integer. A reply of
 * 1 confirms and pops pages back to SignIn; anything else asks the user to retry.
 */
using System;
using System.Net;
using System.Net.Http;
using Newtonsoft.Json;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
namespace CalmeTix.Pages.Login
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class OTP : ContentPage
    {
        /// <summary>
        /// Set only by the userID constructor; stays null when the parameterless one is used.
        /// </summary>
        string _userID;
        public OTP()
        {
            InitializeComponent();
        }
        public OTP(string userID)
        {
            InitializeComponent();
            _userID = userID;
        }
        private async void BtnSubmit_Clicked(object sender, EventArgs e)
        {
            bool isValid = true;
            if (string.IsNullOrEmpty(TxtOTP.Text))
            {
                TxtUserIDValidator.Text = "Enter OTP";
                isValid = false;
            }
            if (isValid)
            {
                try
                {
                    RestService service = new RestService();
                    // Both values are URL-encoded so characters such as & or = cannot split the
                    // query parameters.
                    string result = await service.ApiGetAsyncParameter("Registration", "VerifyOTP", string.Format("?UserID={0}&Otp={1}", WebUtility.UrlEncode(_userID), WebUtility.UrlEncode(TxtOTP.Text)));
                    int resultID = JsonConvert.DeserializeObject<int>(result);
                    if (resultID == 1)
                    {
                        await DisplayAlert("Password", "Thank You! Login Please", "OK");
                        gotoSignIn();
                    }
                    else
                        await DisplayAlert("Password", "Invalid .. Try Again", "OK");

                }
                catch (Exception ex)
                {
                    // Network and JSON-parsing failures land here and are shown in the validator
                    // label.
                    TxtUserIDValidator.Text = ex.Message.ToString();
                }
            }
        }
        void gotoSignIn()
        {
            // Walks from the top of the stack downward, popping each page until a SignIn page is
            // found.
            for (int b = Navigation.NavigationStack.Count - 1; b >= 0; b--)
            {
                if (Navigation.NavigationStack[b].GetType() == typeof(SignIn))
                {
                    break;
                }
                else
                {
                    Navigation.PopAsync();
                }
            }
        }
    }
}
