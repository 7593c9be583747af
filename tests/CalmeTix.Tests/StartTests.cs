/*
 * Checks the guest's first screens: the pages shown at launch, the guest menu and welcome text,
 * the Start page once its video has ended, and the tour that leads through a carousel to the
 * sign-in page.
 */
using System.Linq;
using CalmeTix.Pages.Login;
using CalmeTix.Resx;
using Host;
using Xamarin.Forms;
using Xunit;

namespace CalmeTix.Tests
{
    public class StartTests : Driver
    {
        [Fact]
        public void GuestStartsOnStartWithTheGuestMenuAndTheWelcomeButtonAfterTheVideo()
        {
            // Launch shows the master page, then Start, and no other page.
            Assert.Equal(new[] { "[page] CalmeTix.MasterPage", "[page] CalmeTix.Start" }, Printed("[page]"));
            Assert.Equal(new[] { AppResources.lblHome, AppResources.lblLanguage, AppResources.lblAboutUs, AppResources.lblContactUs, AppResources.lblShare }, MenuTitles());
            Assert.Equal(AppResources.lblWelcomeGuest, Master.FindByName<Label>("lblWelcome").Text);
            On<Start>();
            // Once the video has ended, the player is hidden and the tour button is visible.
            Assert.False(Find<View>("vPlayer").IsVisible);
            Assert.True(Find<Button>("btnSeeTour").IsVisible);
        }

        [Fact]
        public void TourLeadsThroughTheCarouselToSignInInsideANavigationPage()
        {
            Click("btnSeeTour");
            // The tour replaces the main page with a carousel of three pages.
            var carousel = Assert.IsType<Carousel>(Application.Current.MainPage);
            Assert.Equal(3, carousel.Children.Count);

            // stackButton holds exactly one button; clicking it replaces the main page with a
            // NavigationPage whose current page is SignIn.
            Do(() => carousel.FindByName<StackLayout>("stackButton").Children.OfType<Button>().Single().SendClicked());

            var navigation = Assert.IsType<NavigationPage>(Application.Current.MainPage);
            var signIn = Assert.IsType<SignIn>(navigation.CurrentPage);
            Tap(signIn.FindByName<Label>("lblForgetPassword"));
            // Forget Password is pushed on top, and SignIn stays at the root of the stack.
            Assert.Equal(signIn, navigation.Navigation.NavigationStack[0]);
            On<ForgetPassword>();
        }
    }
}
