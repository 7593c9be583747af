/*
 * Loads the signed-in instructor's record from a REST endpoint, binds it to the page, and posts an
 * update built from that bound record when the button is clicked. The current user is read once,
 * when the page object is created, and both paths use it. The update relies on the load having
 * already set the binding context.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using CalmeTix.Model;
using Newtonsoft.Json;

namespace CalmeTix.Pages.Teacher
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class Profile : ContentPage
    {
        /// <summary>
        /// Field initializers run before the constructor body, so this is set before
        /// LoadCurrentUser reads its Code.
        /// </summary>
        CurrentUser currentUser = Helper.GetCurrentUser();
        public Profile()
        {
            InitializeComponent();
            // The load is async void, so the constructor returns before the binding context is
            // set.
            LoadCurrentUser();
        }

        async void LoadCurrentUser()
        {
            try
            {
                RestService rs = new RestService();
                string response = await rs.ApiGetAsyncParameter("Data", "GetInstructor", "?Id=" + currentUser.Code.ToString());

                Instructor ins = JsonConvert.DeserializeObject<Instructor>(response);
                BindingContext = ins;

                System.Threading.Thread.Sleep(200);
            }
            catch (Exception ec)
            {
                await DisplayAlert("Error", ec.Message.ToString(), "OK");
            }

        }


        private async void BtnUpdate_Clicked(object sender, EventArgs e)
        {
            // If loading has not finished, ins is null and the property reads below throw inside
            // the try, which shows the error alert.
            Instructor ins = (Instructor)BindingContext;
            try
            {
                User reqAuth = new User
                {
                    UserId = currentUser.UserID,
                    Pwd = ins.Pwd,
                    OldPwd = ins.Pwd,
                    UserType = currentUser.EntityTypeStr,
                    Name = ins.InstructorName
                };
                string jsonAuth = JsonConvert.SerializeObject(reqAuth);

                RestService rs = new RestService();
                string response = await rs.ApiPostAsync(jsonAuth, "Data", "PostChangePassword");
                // The response is decoded as a JSON string, and only the literal "true" shows the
                // confirmation. Any other result shows nothing.
                string result = JsonConvert.DeserializeObject<string>(response);
                if (result == "true")
                {
                    await DisplayAlert("Registration", "Updated", "OK");
                }

            }

            catch (Exception ec)
            {
                await DisplayAlert("Error", ec.Message.ToString(), "OK");
            }
        }
    }
}
