/*
 * When the intro video finishes, the page waits two seconds, hides the player and shows the
 * welcome panel; the tour button then swaps the whole app over to the Carousel page.
 */
using Octane.Xamarin.Forms.VideoPlayer;
using Octane.Xamarin.Forms.VideoPlayer.Events;
using System;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace CalmeTix
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class Start : ContentPage
    {
        public Start()
        {
            InitializeComponent();
        }
        private async void VideoPlayer_Completed(object sender, VideoPlayerEventArgs e)
        {
            var delayTask = Task.Run(async () =>
            {
                await Task.Delay(TimeSpan.FromSeconds(2));
                
            });
            // Awaiting here lets the UI stay responsive during the pause, and the visibility
            // changes below run after it.
            await delayTask;
            vPlayer.IsVisible = false;
            stackWelcome.IsVisible = true;
        }
        private void BtnSeeTour_Clicked(object sender, EventArgs e)
        {
            // Setting MainPage replaces this page instead of pushing onto a navigation stack, so
            // there is no back navigation to it.
            Application.Current.MainPage = new Carousel();
        }
    }
}
