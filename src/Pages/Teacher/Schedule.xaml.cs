/*
 * Fetches the current user's schedule as JSON from a REST endpoint, keyed by the user's Code, and
 * turns it into GrpDet rows held in scheduleList. From those rows it fills a picker with one entry
 * per course code and name, then preselects the first entry. Each picker change filters
 * scheduleList by course code into the list view. The selection handler reads scheduleList, so the
 * fetch must finish before a selection can show rows.
 */
using CalmeTix.Model;
using CalmeTix.Pages.Policy;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace CalmeTix.Pages.Teacher
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class Schedule : ContentPage
    {
        #region Variables
        List<GrpDet> scheduleList;
        CurrentUser currentUser = Helper.GetCurrentUser();
        #endregion


        #region Forms

        public Schedule()
        {
            InitializeComponent();
            // LoadData is async void, so the constructor returns before the data arrives and the
            // page first appears with empty controls.
            LoadData();
        }
        #endregion

        #region LoadingData
        private async void LoadData()
        {
            try
            {
                RestService rs = new RestService();
                string json = await rs.ApiGetAsyncParameter("Data", "GetInstructorSchedule", "?Id=" + currentUser.Code.ToString());
                scheduleList = JsonConvert.DeserializeObject<List<GrpDet>>(json);

                Populate_Instructor();

                lstInBox.IsRefreshing = false;
            }
            catch (System.Exception e)
            {
                // Any failure in the request, parsing or population ends up here, and the user
                // sees only the exception message.
                await DisplayAlert("Error", e.Message.ToString(), "OK");
            }
            finally
            {
                lstInBox.IsRefreshing = false;
            }
        }

        private void Populate_Instructor()
        {

            // A course with several schedule rows maps to repeated code/name pairs, and Distinct
            // is meant to reduce them to one picker entry.
            var entries = (from row in scheduleList
                           select new CoursePair<string, string>(row.CourseCode, row.CourseName))
                           .Distinct().ToList();

            var InsSource = new List<lstInstructor>();

            foreach (var course in entries)
            {
                InsSource.Add(new lstInstructor()
                {
                    InstructorId = course.CourseCode,
                    InstructorName = course.CourseName
                });
            }
            listInstructor.ItemsSource = InsSource;

            // The guard avoids indexing an empty list. Setting SelectedIndex raises
            // SelectedIndexChanged, which fills the list view for the first course.
            if (InsSource.Count > 0)
            {
                listInstructor.SelectedIndex = 0;
                listInstructor.SelectedItem = InsSource[0];

            }
        }
        #endregion
        
        #region Actions
        void TxtSearch_TextChanged(System.Object sender, Xamarin.Forms.TextChangedEventArgs e)
        {

        }
        void ListInstructor_SelectedIndexChanged(System.Object sender, System.EventArgs e)
        {
            if (listInstructor.SelectedItem == null)
                return;

            var sItem = ((lstInstructor)listInstructor.SelectedItem).InstructorId;
            // Choosing a course with code C shows only the rows whose CourseCode equals C.
            var Schedule = scheduleList.Where(row => row.CourseCode == sItem).ToList();
            lstInBox.ItemsSource = Schedule;

        }
        #endregion
    }
}
