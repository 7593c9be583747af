/*
 * Shows the signed-in student's profile and sends edits back. The constructor loads the student
 * record by the current user's code and binds it as the page's BindingContext. The update handler
 * reads that same bound object back, so it depends on the load having completed. Any exception in
 * either step is shown as an alert.
 */
using System;
using Newtonsoft;
using Newtonsoft.Json;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using CalmeTix.Model;

namespace CalmeTix.Pages.Student
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class Profile : ContentPage
    {
        /// <summary>
        /// Read once when the page is created; both the query and the update take their identifiers
        /// from it.
        /// </summary>
        CurrentUser currentUser = Helper.GetCurrentUser();

        public Profile()
        {
            InitializeComponent();
            LoadCurrentUser();
        }
        private async void LoadCurrentUser()
        {
            try
            {
                RestService restService = new RestService();
                string query = "?Id=" + currentUser.Code.ToString();
                var json = await restService.ApiGetAsyncParameter("Data", "GetStudent", query);
                var user = JsonConvert.DeserializeObject<StudentProfile>(json);
                BindingContext = user;
                System.Threading.Thread.Sleep(200);

            }
            catch (Exception ex)
            {
                await DisplayAlert("Error", ex.Message.ToString(), "OK");
            }
        }

        private async void BtnUpdate_Clicked(object sender, EventArgs e)
        {
            // If loading failed, BindingContext is null, and the first property read throws inside
            // the try, which shows the error alert.
            StudentProfile stuProfile = (StudentProfile)this.BindingContext;

            try
            {
                User user = new User();
                user.UserId = currentUser.UserID;
                user.Pwd = stuProfile.Pwd;
                user.OldPwd = stuProfile.Pwd;
                user.UserType = currentUser.EntityTypeStr;
                user.Name = stuProfile.StudentName;

                var cjson = JsonConvert.SerializeObject(user);
                RestService restService = new RestService();
                var data = await restService.ApiPostAsync(cjson, "Data", "PostChangePassword");
                // The reply is a JSON string; only "true" shows confirmation, and any other reply
                // shows nothing.
                if (JsonConvert.DeserializeObject<string>(data) == "true")
                {
                    await DisplayAlert("Registration", "Updated", "OK");
                }
            }
            catch (Exception ex)
            {
                await DisplayAlert("Error", ex.Message.ToString(), "OK");
            }
        }
    }
}
