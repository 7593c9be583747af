/*
 * Shows the current user's group messages in a list, lets the user filter them with search text,
 * and removes a message when its label is tapped. The constructor starts an asynchronous load. The
 * load picks a fetch endpoint by the user's entity type, deserializes the JSON reply into
 * messageList and binds it to the list. Searching filters that cached list without refetching. A
 * tap posts an update for the tapped message id and then reloads from the server.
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
    public partial class StudentMessage : ContentPage
    {
        /// <summary>
        /// Read once when the page is created; only the tap handler reads the current user again.
        /// </summary>
        CurrentUser currentUser = Helper.GetCurrentUser();

        List<Message> messageList;

        public StudentMessage()
        {
            InitializeComponent();

            LoadMessages();
        }


        private async void LoadMessages()
        {
            try
            {
                // Stays empty if the user is neither a student nor a teacher.
                string ep = "";

                // Students
                if (currentUser.EntityType == Helper.ENTITY_TYPE.STUDENT)
                {
                    ep = "GetGroupMsgListByStudent";
                }
                // Teacher
                else if (currentUser.EntityType == Helper.ENTITY_TYPE.TEACHER)
                {
                    ep = "GetGroupMsgListByInstructor";
                }

                // The user's code is sent as the Id query parameter, so code 42 gives "?Id=42".
                string jMessageList = await new RestService().ApiGetAsyncParameter("Data", ep, "?Id=" + currentUser.Code.ToString());

                messageList = JsonConvert.DeserializeObject<List<Message>>(jMessageList);

                lstInBox.ItemsSource = messageList;

                lstInBox.IsRefreshing = false;
            }
            catch (Exception ex)
            {
                // A failed request or deserialization shows an alert, and messageList keeps its
                // previous value.
                await DisplayAlert("Error", ex.Message.ToString(), "OK");
            }
            finally
            {
                lstInBox.IsRefreshing = false;
            }
        }



        private void TxtSearch_TextChanged(object sender, TextChangedEventArgs e)
        {
            // messageList stays null until the first load finishes, so typing before then does
            // nothing.
            if (messageList == null)
                return;

            // Null text becomes empty, and every string contains the empty string, so clearing the
            // box shows all rows again. Lowercasing both sides makes the match case-insensitive.
            string lowerText = (txtSearch.Text ?? "").ToLower();

            var filteredList = messageList.Where(row =>
                     (row.CourseCode != null && row.CourseCode.ToLower().Contains(lowerText)) ||
                     (row.CourseName != null && row.CourseName.ToLower().Contains(lowerText)) ||
                     (row.InstructorId != null && row.InstructorId.ToLower().Contains(lowerText)) ||
                     (row.InstructorName != null && row.InstructorName.ToLower().Contains(lowerText)) ||
                     (row.Msg != null && row.Msg.ToLower().Contains(lowerText)) ||
                     (row.Subject != null && row.Subject.ToLower().Contains(lowerText))).ToList();

            lstInBox.ItemsSource = filteredList;
        }

        private async void TapGestureRecognizer_Tapped(object sender, EventArgs e)
        {
            var lbl = (Label)sender;
            // The tapped label's ClassId is used as the message id.
            string id = lbl.ClassId;

            // Remove Msg from List
            try
            {
                // Only MsgId and InstructorId carry real values; the other fields get fixed filler
                // text.
                Message rm = new Message()
                {
                    MsgId = id,
                    InstructorId = Helper.GetCurrentUser().Code.ToString(),
                    Subject = "Not Required",
                    Msg = "Not Required",
                    GrpCode = "Not Required"
                };

                var jobj = JsonConvert.SerializeObject(rm);
                bool retval = JsonConvert.DeserializeObject<bool>(await new RestService().ApiPostAsync(jobj, "Data", "UpdateStudentMessageLog"));

                // Clearing the source empties the list while the new fetch runs.
                lstInBox.ItemsSource = null;

                // This call is not awaited, so load errors appear in LoadMessages' own alert, not
                // in the REMOVE alert.
                LoadMessages();
            }
            catch (Exception ex)
            {
                await DisplayAlert("REMOVE", ex.Message.ToString(), "OK");
            }

        }



    }
}
