/*
 * Drives a sign-up screen: on construction it clears the error labels and starts loading the
 * user-type and country-code pickers from the REST service. On register, every field is checked
 * and its label is set or cleared, and only when all pass is a UserApi built from the inputs. Type
 * ID 1 goes on to a supplier agreement page carrying that data; any other type is posted for
 * saving and, when the reply contains "Saved", leads to an OTP page keyed by the user name.
 * Service failures are shown as alerts titled Registration.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CalmeTix.Model;
using Newtonsoft.Json;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace CalmeTix.Pages.Login
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class Register : ContentPage
    {
        public Register()
        {
            InitializeComponent();

            // Labels are cleared before the lists start loading, so no error text shows when the
            // page first appears.
            ResetValidators();
            BindItems();
        }
        /// <summary>
        /// async void started from the constructor, so the page can show before either list is
        /// filled; the pickers stay empty until both calls return. A failed call is shown in an
        /// alert and the busy indicator stops.
        /// </summary>
        private async void BindItems()
        {
            actBusy.IsVisible = true;
            actBusy.IsRunning = true;            

            var restService = new RestService();

            try
            {
                var retvalue = await restService.ApiGetAsync("Registration", "getEntityTypes");
                var entityTypes = JsonConvert.DeserializeObject<List<EntityApi>>(retvalue);
                // The admin type is never offered; only the first matching entry is removed.
                var excluded = entityTypes.Where(row => row.ID == (int)Helper.ENTITY_TYPE.ADMIN).ToList();

                if (excluded.Count > 0)
                {
                    entityTypes.Remove(excluded[0]);
                }

                // The filtered list becomes the picker source, so the selected EntityApi's ID is
                // what later becomes TYPE.
                UserType.ItemsSource = entityTypes ;


                var Language = Helper.GetLanguagePreferred();
                // The language is upper-cased and appended as a query string, for example a
                // preference of "en" sends "?Language=EN". This call runs only after the entity
                // types load; an exception in the first call skips it.
                var retCountryvalue = await restService.ApiGetAsyncParameter("HajjCompany", "getAgentCountriesByLanguage", "?Language=" + Language.ToUpper());
                var CountryLst = JsonConvert.DeserializeObject<List<AgentCountry>>(retCountryvalue);

                txtCountryCode.ItemsSource = CountryLst;
            }
            catch (Exception ex)
            {
                await DisplayAlert("Registration", ex.Message.ToString(), "OK");
            }

            // Placed after the try/catch so the indicator stops whether loading succeeded or an
            // alert was shown.
            actBusy.IsVisible = false;
            actBusy.IsRunning = false;
        }
        private void ResetValidators()
        {
            TxtEmailValidator.Text = TxtPasswordValidator.Text = "";
            TxtUserTypelValidator.Text = TxtUserNamelValidator.Text = TxtMobileNolValidator.Text = "";            
        }
        private void ForgetPassword_Tapped(object sender, EventArgs e)
        {
            Navigation.PushAsync(new Pages.Login.ForgetPassword());
        }
        /// <summary>
        /// Checks email and password the same way registration does, setting each field's label to
        /// a message or clearing it.
        /// </summary>
        private void BtnLogin_Clicked(object sender, EventArgs e)
        {
            bool isValid = true;
            if (!Helper.IsValidEmail(TxtEmail.Text))
            {
                TxtEmailValidator.Text = "Enter valid eMail Address";
                isValid = false;
            }
            else
            {
                TxtEmailValidator.Text = "";
            }

            if (string.IsNullOrEmpty(TxtPassword.Text))
            {
                TxtPasswordValidator.Text = "Password field is blank";
                isValid = false;
            }
            else
            {
                TxtPasswordValidator.Text = "";
            }
        }        

        private async void BtnRegister_Clicked(object sender, EventArgs e)
        {
            // Every check runs even after one fails, so all invalid fields show their messages at
            // once; isValid only records whether any check failed.
            bool isValid = true;
            if (!Helper.IsValidEmail(TxtEmail.Text))
            {
                TxtEmailValidator.Text = "Enter valid eMail Address";
                isValid = false;
            }
            else
            {
                TxtEmailValidator.Text = "";
            }

            if (string.IsNullOrEmpty(TxtPassword.Text))
            {
                TxtPasswordValidator.Text = "Password field is blank";
                isValid = false;
            }
            else
            {
                TxtPasswordValidator.Text = "";
            }

            // Both a country selection and a mobile number are required, and a single shared label
            // reports either one missing.
            if (txtCountryCode.SelectedItem == null || string.IsNullOrEmpty(txtMobile.Text))
            {
                TxtMobileNolValidator.Text = "Invalid Mobile or Counbtry Code";
                isValid = false;
            }
            else
            {
                TxtMobileNolValidator.Text = "";
            }

            if (string.IsNullOrEmpty(TxtUserName.Text))
            {
                TxtUserNamelValidator.Text = "Required";
                isValid = false;
            }
            else
            {
                TxtUserNamelValidator.Text = "";
            }
                        
            if (UserType.SelectedItem == null)
            {
                TxtUserTypelValidator.Text = "Required";
                isValid = false;
            }
            else
            {
                TxtUserTypelValidator.Text = "";
            }

            if (isValid)
            {
                // MOBILE joins the chosen country's code with the typed number minus one leading
                // zero: code "44" and "07700123" give "447700123", while "0077" becomes "077".
                // TYPE is the selected ID as a string, which the next check compares with "1".
                var data = new UserApi
                {
                    USERID = TxtUserName.Text,
                    PWD = TxtPassword.Text,
                    MOBILE = ((AgentCountry)txtCountryCode.SelectedItem).CountryCode + (txtMobile.Text.StartsWith("0") ? txtMobile.Text.Substring(1) : txtMobile.Text),
                    EMAIL = TxtEmail.Text,                    
                    TYPE = ((EntityApi)UserType.SelectedItem).ID.ToString(),
                };

                // Type ID 1 is not posted here; the unsaved data is handed to the agreement page
                // instead.
                if (data.TYPE == "1")
                {
                    await Navigation.PushAsync(new CalmeTix.Pages.Login.SupplierAgreement(data));
                }
                else
                {

                    var json = JsonConvert.SerializeObject(data);
                    try
                    {
                        var retvalue = await new RestService().ApiPostAsync(json,"Registration","RegistrationSave_OTP");
                        // The reply body is read as a JSON string. Success is recognised only by
                        // that text containing "Saved", and any other text is shown to the user as
                        // it is.
                        var retdata = JsonConvert.DeserializeObject<String>(retvalue);


                        if (retdata.Contains("Saved"))
                        {
                            await DisplayAlert("Registration", "Saved.. Please Enter OTP ", "OK");
                            // The OTP page receives only the user name typed into the form.
                            await Navigation.PushAsync(new OTP(TxtUserName.Text));
                        }
                        else
                        {
                            await DisplayAlert("Registration", retdata, "OK");
                        }



                    }
                    catch (Exception ex)
                    {
                        // Errors from the post or from reading its reply end up here and are shown
                        // as an alert, and the user stays on the form.
                        await DisplayAlert("Registration", ex.Message.ToString(), "OK");
                    }


                }               
            }
        }
    }
}
