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
        List<Grp> x;
        CurrentUser currentUser = Helper.GetCurrentUser();
        public Classroom ()
		{
			InitializeComponent ();
            LoadData();
            lstInBox.RefreshCommand = new Command(() => { LoadData(); });
        }
         /// <summary>
         /// async void returns at its first await, so the constructor never waits for the data, and
         /// any failure must be caught inside this method.
         /// </summary>
         private async void LoadData()
        {
            try
            {
                var response = await (new RestService ()).ApiGetAsyncParameter("Data", "GetInstructorSchedule", "?Id=" + currentUser.Code.ToString());
                x = JsonConvert.DeserializeObject<List<Grp>>(response);
                Populate_Instructor();
            }
            catch (Exception ex)
            {
                await DisplayAlert("Error", ex.Message.ToString(), "OK");
            }
            finally
            {
                // Runs on success and failure alike, so a pull-to-refresh spinner never stays
                // stuck.
                lstInBox.IsRefreshing = false;
            }
        }
        void Populate_Instructor()
        {
            List<CoursePair<string,string>> lst = (from row in x
                               select new CoursePair<string, string>(row.CourseCode, row.CourseName)).Distinct().ToList();
            List<lstInstructor> lst2 = new List<lstInstructor>();
            foreach (var control in lst)
            {
                lst2.Add(new lstInstructor() { InstructorId = control.CourseCode, InstructorName = control.CourseName });
            }
            listInstructor.ItemsSource = lst2 as System.Collections.IList;
            if (lst2.Count > 0)
            {
                listInstructor.SelectedIndex = 0;
                // Choosing the first course raises ListInstructor_SelectedIndexChanged, which
                // fills the group list. With an empty schedule nothing is selected and the group
                // list is emptied.
                listInstructor.SelectedItem = lst2[0];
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
            // The selection can become null while the picker's items are being replaced.
            if (listInstructor.SelectedItem == null)
                return;            
            // InstructorId holds the course code, so only groups of the chosen course are listed.
            string sItem = ((lstInstructor)listInstructor.SelectedItem).InstructorId;
            List<Grp> _lstTS = (from row in x where row.CourseCode == sItem select row).ToList();
                lstInBox.ItemsSource = _lstTS;
        }
        async void LstInBox_ItemSelected(object sender, SelectedItemChangedEventArgs e)
        {
            if (e.SelectedItem == null)
                return;
            Grp ss = ((Grp)e.SelectedItem);
            // Clearing the selection afterwards lets the same group be tapped again. The resulting
            // null event is ignored above.
            await Navigation.PushAsync(new ChangeClassRoom(ss));
            ((ListView)sender).SelectedItem = null;
        }
    }
}
