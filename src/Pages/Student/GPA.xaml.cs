/*
 * Fetches the logged-in student's profile from a web API and binds it to this page, and a button
 * swaps this page for GuessGPA. The user is read once, when the page is created.
 */
using CalmeTix.Model;
using Newtonsoft.Json;
using Plugin.LocalNotifications.Abstractions;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Plugin.LocalNotifications;

namespace CalmeTix.Pages.Student
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class GPA : ContentPage
    {
        CurrentUser currentUser = Helper.GetCurrentUser();
        public GPA()
        {
            InitializeComponent();
            LoadCurrentUser();
        }

        /// <summary>
        /// Async void lets the constructor start the fetch without awaiting it; any failure is
        /// caught here and shown as an alert.
        /// </summary>
        private async void LoadCurrentUser()
        {
            try
            {
                RestService restService = new RestService();

                // The student code becomes the query string, so code 42 requests "?Id=42".
                string json = await restService.ApiGetAsyncParameter("Data", "GetStudent", "?Id=" + currentUser.Code.ToString());
                StudentProfile profile = JsonConvert.DeserializeObject<StudentProfile>(json);

                BindingContext = profile;
                System.Threading.Thread.Sleep(200);
            }
            catch (Exception e)
            {
                await DisplayAlert("Error", e.Message.ToString(), "OK");
            }


        }

        private void SendNotification()
        {
            // Schedules notification id 1 to appear two seconds from now.
            CrossLocalNotifications.Current.Show
   ("priviVex",
   $"Hello priviVex",
   1,
   DateTime.Now.AddSeconds(2)
);
        }



        private void Button_Clicked(object sender, EventArgs e)
        {
            // Neither navigation call is awaited, so the push starts while the pop may still be
            // running.
            Navigation.PopAsync();
            Navigation.PushAsync(new GuessGPA());
        }
    }
}
