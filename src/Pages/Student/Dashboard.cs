/*
 * Shows the student's name and opens one detail page per tapped image. The user is read once per
 * page instance, when it is created, so the label does not refresh later.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace CalmeTix.Pages.Student
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class Dashboard : ContentPage
    {
        /// <summary>
        /// The field initializer runs before the constructor body, so currentUser is already set
        /// when LoadProfile reads it.
        /// </summary>
        CurrentUser currentUser = Helper.GetCurrentUser();

        public Dashboard()
        {
            // This must come before LoadProfile, because it creates lblName from the XAML.
            InitializeComponent();
            LoadProfile();
        }

        void LoadProfile()
        {
           lblName.Text = currentUser.Name;
        }

        /// <summary>
        /// Each tap handler is async void so it can serve as an event handler, and it pushes a
        /// newly built page each time.
        /// </summary>
        async void imgProfile_Tapped(System.Object sender, System.EventArgs e)
        {
            await Navigation.PushAsync(new Profile());
        }

        async void imgMessage_Tapped(System.Object sender, System.EventArgs e)
        {
            await Navigation.PushAsync(new StudentMessage());
        }

        async void imgClassRoom_Tapped(System.Object sender, System.EventArgs e)
        {
            await Navigation.PushAsync(new Classroom());
        }

        async void imgSchedule_Tapped(System.Object sender, System.EventArgs e)
        {
            await Navigation.PushAsync(new Schedule());
        }

        async void imgGPA_Tapped(System.Object sender, System.EventArgs e)
        {
            await Navigation.PushAsync(new GPA());
        }

        async void imgExam_Tapped(System.Object sender, System.EventArgs e)
        {
            await Navigation.PushAsync(new ExamSchedule());
        }

        async void imgCourses_Tapped(System.Object sender, System.EventArgs e)
        {
            await Navigation.PushAsync(new Courses());
        }
    }
}
