/*
 * A content page whose construction loads an external GPA calculator site into its web view. A
 * separate method can fetch the current user's student profile from the REST service and bind it
 * to the page.
 */
using CalmeTix.Model;
using Newtonsoft.Json;
using Plugin.LocalNotifications;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace CalmeTix.Pages.Student
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class GuessGPA : ContentPage
    {
        /// <summary>
        /// Set before the constructor body runs, so its Code is ready when LoadCurrentUser builds
        /// the request.
        /// </summary>
        private CurrentUser currentUser = Helper.GetCurrentUser();
        public GuessGPA()
        {
            InitializeComponent();
            // Must follow InitializeComponent, which assigns the XAML-named webView.
            LoadData();
        }
        private async void LoadCurrentUser()
        {

            try
            {
                RestService webService = new RestService();
                // The query string is built by hand, so Code 42 gives "?Id=42".
                string webData = await webService.ApiGetAsyncParameter("Data", "GetStudent", "?Id=" + currentUser.Code.ToString());
                StudentProfile webUser = JsonConvert.DeserializeObject<StudentProfile>(webData);

                BindingContext = webUser;
                System.Threading.Thread.Sleep(200);

            }
            catch (Exception ex)
            {
                await DisplayAlert("Error", ex.Message.ToString(), "OK");
            }
        }
        void SendNotification()
        {
            // Uses notification id 1, due two seconds after now.
            CrossLocalNotifications.Current.Show("priviVex", "Hello priviVex", 1,DateTime.Now.AddSeconds(2));
        }


        private async void LoadData()
        {

            try
            {
                var source = new UrlWebViewSource();
                source.Url = "http://gpacalc.net/";
                webView.Source = source;
            }
            catch (Exception ex)
            {
                // Shows errors as an alert, since an async void method cannot pass exceptions to
                // its caller.
                await DisplayAlert("Error", ex.Message.ToString(), "OK");
            }
        }
    }
}
