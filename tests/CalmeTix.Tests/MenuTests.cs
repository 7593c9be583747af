/*
 * Drives the app through its side menu as a guest, a student, a teacher and an admin account, and
 * checks what each role sees and where each item leads. Each test starts from the shared Driver
 * state, then signs in or stays a guest, acts on the UI through Driver helpers, and asserts on the
 * current page, the menu titles, saved preferences and the lines the host printed for opened
 * links, shares and notifications. Several tests keep one session across logouts, so each later
 * sign-in relies on the earlier Logout having cleared the current user. Message polling is
 * advanced by elapsing the phone's timers explicitly instead of waiting.
 */
using System.Linq;
using CalmeTix.Pages.Login;
using CalmeTix.Resx;
using Host;
using Newtonsoft.Json;
using Xamarin.Forms;
using Xunit;

namespace CalmeTix.Tests
{
    public class MenuTests : Driver
    {
        [Fact]
        public void MenuFollowsTheRoleAndEachItemOpensItsPage()
        {
            SignIn("1001", "sara123");
            // The student menu is compared item by item and in order, so adding or reordering an
            // item for this role changes this expected list.
            Assert.Equal(new[] { AppResources.lblDashboard, AppResources.lblGraduationCard, AppResources.lblHome, AppResources.lblLanguage, AppResources.lblAboutUs, AppResources.lblContactUs, AppResources.lblShare, AppResources.lblLogout }, MenuTitles());
            Menu(AppResources.lblGraduationCard);
            On<Pages.Student.GraduationCard>();
            Menu(AppResources.lblHome);
            On<MainPage>();
            Menu(AppResources.lblDashboard);
            On<Pages.Student.Dashboard>();
            // After three menu moves, the detail navigation stack still holds one page, so each
            // menu choice replaces the detail page rather than pushing onto it.
            Assert.Single(Master.Detail.Navigation.NavigationStack);

            Logout();
            SignIn("2001", "samir123");
            // The teacher menu equals the student menu without the graduation card item.
            Assert.Equal(new[] { AppResources.lblDashboard, AppResources.lblHome, AppResources.lblLanguage, AppResources.lblAboutUs, AppResources.lblContactUs, AppResources.lblShare, AppResources.lblLogout }, MenuTitles());

            Logout();
            SignIn("3001", "admin123");
            // This account puts Home first and adds Profile and Review; choosing Profile then
            // lands on MainPage, as the next line checks.
            Assert.Equal(new[] { AppResources.lblHome, AppResources.lblDashboard, AppResources.lblProfile, AppResources.lblReview, AppResources.lblLanguage, AppResources.lblAboutUs, AppResources.lblContactUs, AppResources.lblShare, AppResources.lblLogout }, MenuTitles());
            Menu(AppResources.lblProfile);
            On<MainPage>();
        }

        [Fact]
        public void LanguageButtonsSwitchToArabicRightToLeftAndBackToEnglish()
        {
            // The test runs as a guest, so the five guest items are the ones checked in Arabic
            // below.
            Language("btnArb");

            Assert.Equal("ar", Helper.GetLanguagePreferred());
            Assert.Equal(FlowDirection.RightToLeft, Master.FlowDirection);
            // Literal Arabic titles are compared instead of resource lookups, so the translated
            // resources must actually load once the button has switched the language.
            Assert.Equal(new[] { "الرئيسية", "اللغة", "من نحن", "اتصل بنا", "مشاركة" }, MenuTitles());
            Assert.Equal("مرحبا بالضيف", Master.FindByName<Label>("lblWelcome").Text);
            Menu("من نحن");
            Assert.Equal("من نحن", Descendants(On<AboutUs>()).OfType<Controls.MyTitleBar>().Single().TitleText);

            Language("btnEng");

            Assert.Equal(FlowDirection.LeftToRight, Master.FlowDirection);
            // Index 2 is the third guest item: Home, Language, About Us, Contact Us, Share.
            Assert.Equal("About Us", MenuTitles()[2]);
        }

        static void Language(string button)
        {
            // The button is found by ClassId and must have a visible parent; Single throws when no
            // such button is visible or when two are, so exactly one language's button may be
            // showing at a time.
            Do(() => Descendants(Master).OfType<Button>().Single(b => b.ClassId == button && ((View)b.Parent).IsVisible).SendClicked());
        }

        [Fact]
        public void AboutUsShowsItsHtml()
        {
            Menu(AppResources.lblAboutUs);

            // IsType fails if the About page sets a URL source instead of inline HTML.
            var html = Assert.IsType<HtmlWebViewSource>(Find<WebView>("webView").Source);
            Assert.Contains("Lakeside Technical Institute", html.Html);
        }

        [Fact]
        public void ContactLinksAndTheMenuIconsOpenTheirAddresses()
        {
            // The menu pane's tappable images are tapped before the Contact Us labels, so their
            // addresses come first in the expected list below.
            foreach (Image icon in Descendants(Master.Master).OfType<Image>().Where(image => image.GestureRecognizers.Count > 0))
                Tap(icon);
            Menu(AppResources.lblContactUs);
            foreach (Label link in Descendants(On<ContactUs>()).OfType<Label>().Where(label => label.GestureRecognizers.Count > 0))
                Tap(link);

            // The expected order is the tap order: three menu icons, then the contact labels in
            // layout order.
            Assert.Equal(new[]
            {
                "[open] https://twitter.com/sample_college", "[open] whatsapp://send?phone=+10000000000", "[open] https://www.instagram.com/sample_college/",
                "[open] https://twitter.com/example_college", "[open] http://www.college.example/", "[open] https://www.youtube.com/user/examplecollege",
                "[open] whatsapp://send?phone=+15550100000", "[open] https://www.instagram.com/example.college/"
            }, Printed("[open]"));
        }

        [Fact]
        public void ShareHandsItsTextToTheShareSheet()
        {
            Menu(AppResources.lblShare);

            // Single requires exactly one share line for one tap.
            Assert.StartsWith("[share] Share Text: Hi, Use PriviVex Application", Assert.Single(Printed("[share]")));
        }

        [Fact]
        public void LogoutGivesTheGuestMenuAndStopsTheMessageTimer()
        {
            SignIn("1001", "sara123");
            Logout();

            Assert.Equal(new[] { AppResources.lblHome, AppResources.lblLanguage, AppResources.lblAboutUs, AppResources.lblContactUs, AppResources.lblShare }, MenuTitles());
            On<Start>();
            Assert.Null(Helper.GetCurrentUser());
            // A group message sent after logout, followed by a timer tick, must print no
            // notification line, which shows the logout stopped the polling timer.
            SendGroupMessage("2001", "G101A", "Lab", "Lab moved");
            Do(Phone.ElapseTimers);
            Assert.Empty(Printed("[notification"));
        }

        [Fact]
        public void ChangePasswordChecksEachFieldThenTheNewPasswordSignsIn()
        {
            SignIn("1001", "sara123");
            // While signed in, tapping lblSignIn in the menu opens ResetPassword instead of the
            // sign-in page.
            Tap(Master.FindByName<Label>("lblSignIn"));
            On<ResetPassword>();

            // Each invalid case leaves the page showing its own error, checked in this order:
            // empty old password, blank new password, wrong old password, then mismatched
            // confirmation.
            Assert.Equal("Empty old Password", Reset("", "new1", "new1"));
            Assert.Equal("Password field is blank", Reset("sara123", "", ""));
            Assert.Equal("Invalid Old Password", Reset("wrong", "new1", "new1"));
            Assert.Equal("Mismatched Password", Reset("sara123", "new1", "new2"));
            // A successful change rebuilds the master page, so the reference kept here must differ
            // from the one afterwards.
            MasterPage before = Master;
            Reset("sara123", "new1", "new1");

            Assert.NotSame(before, Master);
            On<Pages.Student.Dashboard>();
            Assert.Equal("new1", Helper.GetCurrentUser().pwd);
            Logout();
            SignIn("1001", "sara123");
            // The old password is now rejected; the same sign-in page is reused by typing the new
            // password and clicking again.
            Assert.Equal("Invalid user ID or password", Text("lblError"));
            Type("TxtPassword", "new1");
            Click("BtnLogin");
            On<Pages.Student.Dashboard>();

            // Changed on another phone: the old password saved here no longer changes it.
            Await(() => new RestService().ApiPostAsync(JsonConvert.SerializeObject(new Model.User { UserId = "1001", Pwd = "new2", OldPwd = "new1" }), "Data", "PostChangePassword"));
            Tap(Master.FindByName<Label>("lblSignIn"));
            // The page still sends new1 as the old password while the server now holds new2, so
            // the change is refused with this message.
            Assert.Equal("Password could not be changed", Reset("new1", "new3", "new3"));
        }

        static string Reset(string old, string password, string confirm)
        {
            Type("TxtOldPassword", old);
            Type("TxtPassword", password);
            Type("TxtConfirmPassword", confirm);
            Click("BtnLogin");
            // Reads lblError from whatever page is current, giving null when that page has none,
            // as happens after a successful change navigates away.
            return Phone.CurrentPage().FindByName<Label>("lblError")?.Text;
        }

        [Fact]
        public void StudentIsNotifiedOnceOfEachNewMessage()
        {
            SignIn("1001", "sara123");
            SendGroupMessage("2001", "G101A", "Lab", "Lab moved to room 4");

            // Two ticks with one new message produce one notification, numbered 1, so a message
            // already announced is not announced again.
            Do(Phone.ElapseTimers);
            Do(Phone.ElapseTimers);

            Assert.Equal(new[] { "[notification 1] Lab: Lab moved to room 4" }, Printed("[notification"));
        }
    }
}
