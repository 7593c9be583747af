/*
 * Presents swipeable XAML-defined pages; its button replaces the app's root with a navigation
 * stack starting at sign-in.
 */
using CalmeTix.Pages.Login;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace CalmeTix
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class Carousel : CarouselPage
    {
        public Carousel()
        {
            InitializeComponent();
        }

        private void Button_Clicked(object sender, EventArgs e)
        {
            // Replacing MainPage rather than pushing leaves no way back to this carousel.
            Application.Current.MainPage = new NavigationPage(new SignIn());
        }
    }
}
