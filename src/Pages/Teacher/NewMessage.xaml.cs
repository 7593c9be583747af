/*
 * Lets a teacher pick one of their groups, enter a subject and message, and post it. On
 * construction it requests the current user's instructor schedule and binds the deserialized
 * groups to the list. Choosing a group copies its course code and name into the labels. Sending
 * checks all three inputs, builds a message from the selected group code and user code, posts it
 * as JSON, and closes the page when the reply is "true".
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace CalmeTix.Pages.Teacher
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class NewMessage : ContentPage
    {
        public NewMessage()
        {
            InitializeComponent();
            // LoadGroupData is async void, so the constructor does not wait for it; the list fills
            // once the request completes, and failures surface as an alert rather than an
            // exception.
            LoadGroupData();
        }
        private async void LoadGroupData()
        {
            try
            {
                var user    = Helper.GetCurrentUser();
                var json    = await new RestService().ApiGetAsyncParameter("Data", "GetInstructorSchedule", "?Id=" + user.Code.ToString());
                listGroup.ItemsSource = JsonConvert.DeserializeObject<List<Model.GrpDet>>(json);
            }
            catch (Exception ex)
            {
                await DisplayAlert("Error", ex.Message.ToString(), "OK");
            }
        }
        private async void BtnSend_Clicked(object sender, EventArgs e)
        {
            // Errors accumulate so one alert reports every missing field, e.g. no group and no
            // subject gives "Empty Group " then a new line and "Subject is Empty".
            var errFlag = "";
            if (listGroup.SelectedItem == null)
            {
                errFlag = "Empty Group ";
            }
            if (string.IsNullOrEmpty(Subject.Text))
            {
                errFlag += "\nSubject is Empty";
            }
            if (string.IsNullOrEmpty(Msg.Text))
            {
                errFlag += "\nMessage is Empty";
            }
            if (!string.IsNullOrEmpty(errFlag))
            {
                await DisplayAlert("Error", errFlag, "OK");
                return;
            }
            var model = new Model.Message()
            {
                GrpCode      = ((Model.GrpDet)listGroup.SelectedItem).GrpCode,
                InstructorId = Helper.GetCurrentUser().Code.ToString(),
                Msg          = Msg.Text,
                Subject      = Subject.Text
            };
            try
            {
                var json    = JsonConvert.SerializeObject(model);
                var result  = await new RestService().ApiPostAsync(json, "Data", "PostGrpMsg");
                // The reply is a JSON-encoded string; any value other than "true" leaves the page
                // open with no alert.
                var resStr  = JsonConvert.DeserializeObject<string>(result);
                if(resStr == "true")
                {
                    await DisplayAlert("Sent", "Message Sent", "OK");
                    await Navigation.PopAsync();
                }
            }
            catch (Exception ex)
            {
                await DisplayAlert("Error", ex.Message.ToString(), "OK");
            }
        }

        private void ListGroup_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The handler can fire with no selection, and the cast below would then have nothing
            // to read.
            if (listGroup.SelectedItem == null) return;
            var item        = (Model.GrpDet)listGroup.SelectedItem;
            CourseCode.Text = item.CourseCode;
            CourseName.Text = item.CourseName;
        }
    }
}
