/*
 * Shows the signed-in user's name on the teacher home page, and each tapped icon pushes a new page
 * onto the navigation stack. The user is read once, when the page is built.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using CalmeTix.Pages.Student;

namespace CalmeTix.Pages.Teacher
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class Dashboard : ContentPage
    {
        /// <summary>
        /// Field initializers run before the constructor body, so this is set before LoadProfile
        /// reads it.
        /// </summary>
        CurrentUser currentUser = Helper.GetCurrentUser();
        public Dashboard()
        {
            InitializeComponent();
            // Must follow InitializeComponent, which creates lblName from the XAML.
            this.LoadProfile();
        }

        private void LoadProfile()
        {
            this.lblName.Text = this.currentUser.Name;
        }

        /// <summary>
        /// Each tap builds a fresh page instance rather than reusing one.
        /// </summary>
        private async void imgProfile_Tapped(object sender, EventArgs e)
        {
            await Navigation.PushAsync(new Profile());
        }

        private async void imgMessage_Tapped(object sender, EventArgs e)
        {
            await Navigation.PushAsync(new StudentMessage());
        }

        private async void imgClassRoom_Tapped(object sender, EventArgs e)
        {
            await Navigation.PushAsync(new Classroom());
        }

        private async void imgSchedule_Tapped(object sender, EventArgs e)
        {
            await Navigation.PushAsync(new Schedule());
        }

        private async void imgNewMessage_Tapped(object sender, EventArgs e)
        {
            await Navigation.PushAsync(new NewMessage());
        }
    }
}
