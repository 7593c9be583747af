/*
 * A page bound to a Grp lets the user type a new room number, posts the group as JSON to the
 * Data/ChangeRoom endpoint, and goes back once the server answers "true".
 */
using Newtonsoft.Json;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace CalmeTix.Pages.Teacher
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ChangeClassRoom : ContentPage
    {
        public ChangeClassRoom()
        {
            InitializeComponent();
        }

        public ChangeClassRoom(Model.Grp grp)
        {
            // The group becomes the BindingContext, which the change handler casts back to read
            // and edit it.
            InitializeComponent();
            BindingContext = grp;
        }

        private async void BtnChange_Clicked(object sender, EventArgs e)
        {
            // An empty or null entry returns silently, with no request and no message.
            if (string.IsNullOrEmpty(NewClassRoom.Text))
            {
                return;
            }

            // The bound group is edited in place, so these changes stay on it even if the request
            // fails.
            var grp = (Model.Grp)BindingContext;
            grp.GrpName = "Dummy";
            grp.RoomNo = NewClassRoom.Text;

            try
            {
                var json = JsonConvert.SerializeObject(grp);
                var restService = new RestService();
                // The response body is parsed as a JSON string, and only the exact value "true"
                // shows the alert and pops the page; any other answer leaves the page open without
                // feedback.
                var result = JsonConvert.DeserializeObject<string>(await restService.ApiPostAsync(json, "Data", "ChangeRoom"));
                if (result == "true")
                {
                    await DisplayAlert("Registration", "Updated", "OK");
                    await Navigation.PopAsync();
                }

            }
            catch (Exception ex)
            {
                // Network, serialization and parse errors all end here and are shown in an alert,
                // and the page stays open.
                await DisplayAlert("Error", ex.Message.ToString(), "OK");
            }
        }

        private async void BtnCancel_Clicked(object sender, EventArgs e)
        {
            // Cancel leaves the page without sending anything.
            await Navigation.PopAsync();
        }
    }
}
