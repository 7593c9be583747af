/*
 * Shows the supplier agreement document in a web view and, on Register, posts the pending
 * registration to the API and moves to OTP entry. The UserApi given to the constructor is
 * serialized as it is; the parameterless constructor leaves it null. Cancel pops back to the
 * previous page.
 */
using System;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using CalmeTix.Model;
using Newtonsoft.Json;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace CalmeTix.Pages.Login
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SupplierAgreement : ContentPage
    {
        UserApi _user;
        public SupplierAgreement()
        {
            InitializeComponent();
            LoadWebView();

        }
        public SupplierAgreement(UserApi user)
        {
            _user = user;
            InitializeComponent();
            LoadWebView();
        }

        private void LoadWebView()
        {
            webView.Source = new UrlWebViewSource { Url = "https://drive.google.com/viewerng/viewer?embedded=true&url=http://docs.portal.example/UploadDoc/SupplieAgreement.pdf" };    
        }

        async void BtnRegister_Clicked(object sender, System.EventArgs e)
        {

            string strJson = JsonConvert.SerializeObject(_user);
            try
            {
                RestService rs = new RestService();
                // The response body is itself a JSON string, so it is deserialized to a string
                // before the text check; a failed call or parse lands in the catch and is shown as
                // an alert.
                string result = JsonConvert.DeserializeObject<string>(await rs.ApiPostAsync(strJson, "Registration", "RegistrationSave_OTP"));
                // Any result containing "Saved" counts as success; any other text is shown to the
                // user as the error.
                if (result.Contains("Saved"))
                {
                    await DisplayAlert("Registration", "Saved.. Please Enter OTP ", "OK");
                    await Navigation.PushAsync(new OTP(_user.USERID));
                }
                else
                {
                    await DisplayAlert("Registration", result, "OK");
                }

            }
            catch (Exception x)
            {
                await DisplayAlert("Registration", x.Message.ToString(), "OK");
            }
        }

        async void BtnCancel_Clicked(object sender, System.EventArgs e)
        {
            await Navigation.PopAsync();
        }
    }
}
