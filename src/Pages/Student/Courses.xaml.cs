/*
 * Loads the current student's incomplete courses into lstNotCompleted. The constructor starts an
 * asynchronous REST fetch keyed by the user's code, deserializes the JSON into a list, and shows
 * any error as an alert.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace CalmeTix.Pages.Student
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class Courses : ContentPage
    {
        CurrentUser currentUser = Helper.GetCurrentUser();
        public Courses()
        {
            InitializeComponent();

            // LoadData is async void, so the constructor returns before the list fills.
            LoadData();

        }

        private async void LoadData()
        {
            try
            {
                RestService restService = new RestService();

                // A null currentUser throws here and surfaces through the catch alert.
                var result = await restService.ApiGetAsyncParameter("Data", "GetIncompleteList", "?StudentId=" + currentUser.Code);

                var notcompletedlist = JsonConvert.DeserializeObject<List<Model.NotCompletedCourses>>(result);

                lstNotCompleted.ItemsSource = notcompletedlist;

                lstNotCompleted.IsRefreshing = false;
            }
            catch (Exception e)
            {
                await DisplayAlert("Error", e.Message.ToString(), "OK");
            }
            finally
            {
                // Runs after errors too, so the refresh spinner always stops.
                lstNotCompleted.IsRefreshing = false;
            }
        }
    }

}
