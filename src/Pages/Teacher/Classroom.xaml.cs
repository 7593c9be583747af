/*
 * Shows the signed-in instructor's schedule: LoadData fetches it as JSON from the REST service
 * into scheduleList, Populate_Instructor turns it into a course list, and picking a course filters
 * that list's groups into lstInBox. Tapping a group opens ChangeClassRoom for it, and
 * pull-to-refresh repeats the whole load.
 */
using CalmeTix.Model;
using CalmeTix.Pages.Policy;
using Newtonsoft.Json;
using Plugin.LocalNotifications;
using System;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
namespace CalmeTix.Pages.Teacher
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class Classroom : ContentPage
    {
        /// <summary>
        /// Shared by the populate and selection handlers; it stays null until the first load
        /// succeeds.
        /// </summary>
        List<Grp> scheduleList;
        CurrentUser currentUser = Helper.GetCurrentUser();
        public Classroom ()
		{
			InitializeComponent ();
            // LoadData is async void, so the constructor returns before the schedule arrives.
            LoadData();
            lstInBox.RefreshCommand = new Command(() => { LoadData(); });
        }
         private async void LoadData()
        {
            try
            {
                // The user's code becomes the query string, e.g. code 42 gives "?Id=42".
                var response = await (new RestService ()).ApiGetAsyncParameter("Data", "GetInstructorSchedule", "?Id=" + currentUser.Code.ToString());
                scheduleList = JsonConvert.DeserializeObject<List<Grp>>(response);
                Populate_Instructor();
            }
            catch (Exception ex)
            {
                // Network, parse or user errors all end here, and the page keeps whatever it
                // showed before.
                await DisplayAlert("Error", ex.Message.ToString(), "OK");
            }
            finally
            {
                // Runs after success or failure, so the refresh spinner always stops.
                lstInBox.IsRefreshing = false;
            }
        }
        void Populate_Instructor()
        {
            List<CoursePair<string,string>> entries = (from row in scheduleList
                               select new CoursePair<string, string>(row.CourseCode, row.CourseName)).Distinct().ToList();
            List<lstInstructor> courses = new List<lstInstructor>();
            foreach (var course in entries)
            {
                courses.Add(new lstInstructor() { InstructorId = course.CourseCode, InstructorName = course.CourseName });
            }
            listInstructor.ItemsSource = courses;
            if (courses.Count > 0)
            {
                listInstructor.SelectedIndex = 0;
                // Choosing the first course raises ListInstructor_SelectedIndexChanged, which
                // fills the group list. With an empty schedule nothing is selected and the group
                // list is emptied.
                listInstructor.SelectedItem = courses[0];
            }
            else
            {
                lstInBox.ItemsSource = null;
            }
        }
        private void TxtSearch_TextChanged(object sender, TextChangedEventArgs e)
        {

        }
        private void ListInstructor_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (listInstructor.SelectedItem == null)
                return;            
            string sItem = ((lstInstructor)listInstructor.SelectedItem).InstructorId;
            // Keeps only rows of the chosen course, e.g. CourseCode "X" yields just the groups of
            // "X".
            List<Grp> groups = (from row in scheduleList where row.CourseCode == sItem select row).ToList();
                lstInBox.ItemsSource = groups;
        }
        async void LstInBox_ItemSelected(object sender, SelectedItemChangedEventArgs e)
        {
            if (e.SelectedItem == null)
                return;
            Grp grp = (Grp)e.SelectedItem;
            // Clearing the selection afterwards lets the same group be tapped again, and the null
            // check above ignores the event that clearing raises.
            await Navigation.PushAsync(new ChangeClassRoom(grp));
            ((ListView)sender).SelectedItem = null;
        }
    }
}
