/*
 * Builds the main page, choosing right-to-left layout when the preferred language is Arabic and
 * storing a navigation bar height derived from the status bar.
 */
using Octane.Xamarin.Forms.VideoPlayer;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
namespace CalmeTix
{
    public partial class MainPage : ContentPage
    {
        public MainPage()
        {
            InitializeComponent();
            FlowDirection = Helper.GetLanguagePreferred() == "ar" ? FlowDirection.RightToLeft : FlowDirection.LeftToRight;
            // Divides the platform status bar height by App.density and scales by 1.4, so 48 at
            // density 2 gives 33.6.
            App.NavBarHeight = DependencyService.Get<IStatusBar>().GetHeight() / App.density * 1.4f;
        }

        private void ReassignLabels()
        {
            
        }
    }
}
