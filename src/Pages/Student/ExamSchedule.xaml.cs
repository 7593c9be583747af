/*
 * Shows the signed-in student's exam schedule. LoadData fetches the student's exams from the
 * service as JSON and stores them in examList. Populate_Group fills the selector with each
 * distinct group code, and ListInstructor_SelectedIndexChanged shows in lstInBox only the exams of
 * the chosen group. examList is the shared state, so the selection handler depends on LoadData
 * having filled it first.
 */
using CalmeTix.Model;
using Newtonsoft.Json;
using System;
using System.Linq;
using System.Collections.Generic;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace CalmeTix.Pages.Student
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ExamSchedule : ContentPage
    {

        List<ExamSch> examList;
        /// <summary>
        /// Read once when the page is built; its Code is the id sent to the service.
        /// </summary>
        readonly CurrentUser currentUser = Helper.GetCurrentUser();
        public ExamSchedule()
        {

            InitializeComponent();
            LoadData();

        }

        /// <summary>
        /// The constructor calls this without awaiting it, so the page appears before the data
        /// arrives. Any failure, including a null list from deserializing, ends in the error alert.
        /// </summary>
        async void LoadData()
        {

            try
            {

                var rest = new RestService();

                var json = await rest.ApiGetAsyncParameter("Data", "GetExamScheduleByStudent", "?Id=" + currentUser.Code.ToString());
                examList = JsonConvert.DeserializeObject<List<ExamSch>>(json);
                Populate_Group();
                lstInBox.IsRefreshing = false;
            }
            catch (Exception ex)
            {
                await DisplayAlert("Error", ex.Message.ToString(), "OK");
            }
            finally
            {
                // Clearing the refresh flag here covers both the success path and the error path.
                lstInBox.IsRefreshing = false;
            }



        }





        void Populate_Group()
        {

            // Anonymous types compare by value, so Distinct merges rows that share a group code.
            // For example, exams in groups A, A and B give two entries.
            var courses = (from row in examList select new { Code = row.GrpCode }).Distinct().ToList();
            List<lstInstructor> lstQ = new List<lstInstructor>();

            foreach (var q in courses)
            {
                lstQ.Add(new lstInstructor { InstructorId = q.Code });
            }
            listInstructor.ItemsSource = lstQ;

            if (lstQ.Count > 0)
            {
                listInstructor.SelectedIndex = 0;
                listInstructor.SelectedItem = lstQ[0];
            }


        }

        void Populate_Instructor()
        {

            var courses = (from row in examList select new { Code = row.CourseCode, Name = row.CourseName }).Distinct().ToList();
            List<lstInstructor> lstQ = new List<lstInstructor>();

            foreach (var q in courses)
            {
                lstQ.Add(new lstInstructor { InstructorId = q.Code, InstructorName = q.Name });
            }
            listInstructor.ItemsSource = lstQ;

            if (lstQ.Count > 0)
            {
                listInstructor.SelectedIndex = 0;
                listInstructor.SelectedItem = lstQ[0];
            }


        }



        private void TxtSearch_TextChanged(object sender, TextChangedEventArgs e)
        {


        }

        private void ListInstructor_SelectedIndexChanged(object sender, EventArgs e)
        {
            string sItem = ((lstInstructor)listInstructor.SelectedItem).InstructorId;
            // Filters on GrpCode because each selector entry carries its group code in
            // InstructorId.
            var t = (from row in examList where row.GrpCode == sItem select row).ToList();
            lstInBox.ItemsSource = t;
        }


    }



}
