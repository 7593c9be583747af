/*
 * Shows a page that fetches every instructor's schedule from a REST endpoint, fills a picker with
 * the distinct instructors found, and lists the schedule rows of the selected instructor. Loading
 * starts in the constructor and runs without being awaited; once the shared schedules field is
 * set, Populate_Instructor fills the picker, and the selection handler filters that same field.
 */
using CalmeTix.Model;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace CalmeTix.Pages.Student
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class Classroom : ContentPage
    {
        readonly CurrentUser currentUser = Helper.GetCurrentUser();
        /// <summary>
        /// Set only by LoadData and read by both other methods, so it stays null until the request
        /// succeeds.
        /// </summary>
        List<Grp> schedules;
        public Classroom()
        {
            InitializeComponent();
            LoadData();
        }

        private async void LoadData()
        {
            try
            {
                var retVal = await new RestService().ApiGetAsyncParameter("Data", "GetInstructorSchedule", "?Id=ALL");
                schedules = JsonConvert.DeserializeObject<List<Grp>>(retVal);
                Populate_Instructor();
                lstInBox.IsRefreshing = false;

            }
            catch (Exception ex)
            {

                await DisplayAlert("Error", ex.Message.ToString(), "OK");
            }
            finally
            {
                // Clears the refresh indicator after a failure as well.
                lstInBox.IsRefreshing = false;
            }
        }

        private void Populate_Instructor()
        {

            List<lstInstructor> datasource = new List<lstInstructor>();
            // Anonymous types compare by value, so Distinct drops repeated id and name pairs; one
            // id with two different names yields two entries.
            foreach (var i in schedules.Select(row => new { row.InstructorId, row.InstructorName }).Distinct().ToList())
            {
                datasource.Add(new lstInstructor
                {
                    InstructorId = i.InstructorId,
                    InstructorName = i.InstructorName
                });
            }
            listInstructor.ItemsSource = datasource;
            if (datasource.Count>0)
            {
                listInstructor.SelectedIndex = 0;
                listInstructor.SelectedItem = datasource[0];
            }
        }

        private void TxtSearch_TextChanged(object sender, TextChangedEventArgs e)
        {
        }

        private void ListInstructor_SelectedIndexChanged(object sender, EventArgs e)
        {
            // If nothing is selected, SelectedItem is null and this line throws.
            var sItem = ((lstInstructor)listInstructor.SelectedItem).InstructorId;
            List<Grp> datasource =  schedules.Where(row => row.InstructorId == sItem).ToList();
            lstInBox.ItemsSource = datasource;
            
        }
    }
}
