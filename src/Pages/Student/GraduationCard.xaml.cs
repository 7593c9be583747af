/*
 * Fetches the signed-in student's profile from the REST service, binds it to the page, and picks
 * an honor label and card image from the overall GPA. The constructor starts the load without
 * awaiting it, so the page shows before the data arrives, and any error along the way is shown in
 * an alert.
 */
using System;
using CalmeTix.Model;
using Newtonsoft.Json;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace CalmeTix.Pages.Student
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class GraduationCard : ContentPage
    {
        public GraduationCard()
        {
            InitializeComponent();
            // Fire-and-forget: the constructor returns at the first await inside this method.
            LoadCurrentUser();
        }

        private async void LoadCurrentUser()
        {
            try
            {
                CurrentUser currentUser = Helper.GetCurrentUser();

                RestService restService = new RestService();
                var content = await restService.ApiGetAsyncParameter("Data", "GetStudent", "?Id=" + currentUser.Code); //Dynamic URL

                StudentProfile p = JsonConvert.DeserializeObject<StudentProfile>(content);
                BindingContext = p;

                // Example: a GPA of 4.6 fails this test and lands in the second-honor branch. A
                // NaN GPA matches no branch, so the label and image stay unchanged.
                if (p.OverAllGpa >= 4.75)
                {
                    lblHonor.Text = "FIRST HONOR DEGREE";
                    CardType.Source = "CTE_CardGold.png";
                }
                else if (p.OverAllGpa >= 4.5 && p.OverAllGpa < 4.75)
                {
                    lblHonor.Text = "SECOND HONOR DEGREE";
                    CardType.Source = "CTE_CardSilver.png";
                }
                else if (p.OverAllGpa < 4.5)
                {
                    lblHonor.Text = "NO HONOR";
                    CardType.Source = "CTE_CardBiege.png";
                }

                StudentPhoto.Source = "http://studentcard.example/Uploaddoc/" + p.StudentId + ".jpg";
                System.Threading.Thread.Sleep(200);
            }
            catch (Exception ex)
            {
                await DisplayAlert("Error", ex.Message.ToString(), "OK");
            }
        }
    }
}
