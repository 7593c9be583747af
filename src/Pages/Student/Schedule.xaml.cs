/*
 * Fetches the current student's schedule from a REST endpoint, groups it by day into expandable
 * headers and lets the user open one day at a time in the list view lstDay. The constructor starts
 * LoadData, which deserializes the JSON into scheduleList and calls Populate_Days to build
 * MasterData, one header per distinct day. Header_Clicked then reads both shared collections, so
 * it only works after loading has finished.
 */
using System;
using System.Linq;
using System.Collections.ObjectModel;
using System.Collections.Generic;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using CalmeTix.Model;
using Newtonsoft.Json;


namespace CalmeTix.Pages.Student
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class Schedule : ContentPage
    {
        /// <summary>
        /// The field initializer runs before the constructor; its Code becomes the Id query value
        /// in LoadData.
        /// </summary>
        private CurrentUser currentUser = Helper.GetCurrentUser();
        private ObservableCollection<ScheduleHeader> MasterData { get; set; }
        List<GrpDet> scheduleList;
        public Schedule()
        {
           
            InitializeComponent();

            // LoadData is async void, so the constructor returns before the data arrives; any
            // failure is shown as an alert inside LoadData.
            LoadData();
        }

        private async void LoadData()
        {
            try
            {
                string result = await new RestService().ApiGetAsyncParameter("Data", "GetStudentSchedule", "?Id=" + currentUser.Code.ToString());
                scheduleList = JsonConvert.DeserializeObject<List<GrpDet>>(result);
                Populate_Days();

          
            }
            catch (Exception ex)
            {
                await DisplayAlert("Error", ex.Message.ToString(), "OK");
            }

        }

        private void Populate_Days()
        {
            // Days are sorted by their text in descending order, not by weekday.
            var rsDays = scheduleList.Select(row => new { row.GrpDay }).Distinct().OrderByDescending(row=> row.GrpDay).ToList();

            MasterData = new ObservableCollection<ScheduleHeader>();

            // Letters go to non-blank days in list order, so the first gets "A" and the second
            // "B"; skipped blank days use no letter.
            char c = 'A';

            foreach (var day in rsDays)
            {
                if (day.GrpDay.Trim() != "")
                {
                    MasterData.Add(new ScheduleHeader { LongName= day.GrpDay,ShortName=(c++).ToString(), IsExpanded="False" });

                }
                
                
            }

            lstDay.ItemsSource = MasterData;
        }

        private void TxtSearch_TextChanged(object sender, TextChangedEventArgs e)
        {
           
        }

        private void listDay_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        private void Header_Clicked(object sender, EventArgs e)
        {
            var cmd = "";
           
            // The day name comes from the label's text or from the image button's
            // CommandParameter.
            if (sender.ToString().Contains("Label"))
            {
                cmd = ((Label)sender).Text;
            }
            else
            {
                cmd = ((ImageButton)sender).CommandParameter.ToString();
            }
            lstDay.BeginRefresh();
            int index = -1;
            for (int i = 0; i < MasterData.Count; i++)
            {
                if (MasterData[i].LongName == cmd)
                {
                    index = i;
                    break;
                }

            }
            // If no header matches, nothing changes.
            if (index != -1)
            {
                // Every header is emptied and collapsed first, so only one day is open. Clicking
                // an open day rebuilds it rather than closing it.
                foreach (ScheduleHeader scdHdr in MasterData)
                {
                    scdHdr.Clear();
                    scdHdr.IsExpanded = "False";

                }
                foreach (GrpDet row in scheduleList.Where(row=> row.GrpDay== cmd).ToList())
                {
                 
                   
                 
                    MasterData[index].Add(new ScheduleDetails { CourseCode = row.CourseCode,GrpCode = row.GrpCode, CourseName =row.CourseName, GrpTime = row.GrpTime, RoomNo= row.RoomNo,BackColor="Transparent",ForeColor="Black" });
                    // A day is marked expanded only if at least one row matches it.
                    MasterData[index].IsExpanded = "True";
               
                   
                }
                if (MasterData[index].Count > 0)
                {
                    // A title row goes at index 0 above the data rows, so a day with three groups
                    // shows four entries.
                    MasterData[index].Insert(0, new ScheduleDetails { CourseCode = "Course",GrpCode="Group", CourseName = "Name", GrpTime = "Time", RoomNo="Room", BackColor = "#31C8D6", ForeColor = "White" });

                }


            }


            lstDay.EndRefresh();
            

        }
    }

   
}
