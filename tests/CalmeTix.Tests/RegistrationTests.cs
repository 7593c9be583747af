/*
 * Exercises the sign-in page's links to password recovery and to registration, and carries
 * registration through OTP confirmation to a first sign-in. The constructor opens the sign-in
 * page, so every test starts there. Fill opens Register, completes every field, picks a user type
 * by ID and leaves the Register click to the caller. The server's replies and outgoing SMS texts
 * are read back from the printed lines, and the OTP test takes its code from the SMS line that
 * registration printed.
 */
using System.Linq;
using CalmeTix.Model;
using CalmeTix.Pages.Login;
using Host;
using Xamarin.Forms;
using Xunit;

namespace CalmeTix.Tests
{
    public class RegistrationTests : Driver
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so the sign-in page is opened before every
        /// test.
        /// </summary>
        public RegistrationTests() => OpenSignIn();

        [Fact]
        public void ForgetPasswordSendsThePasswordAndGoesBack()
        {
            Tap(Find<Label>("lblForgetPassword"));
            Click("BtnSubmit");
            // The validator text ends in a space, and the comparison is exact.
            Assert.Equal("Enter user ID ", Text("TxtUserIDValidator"));
            Type("TxtUserID", "9999");
            Click("BtnSubmit");
            Assert.Equal("User ID not found", Text("TxtUserIDValidator"));

            Type("TxtUserID", "1002");
            Click("BtnSubmit");

            Assert.Equal(new[] { "[alert] Password: Your password has been sent to your mobile" }, Printed("[alert]"));
            // Besides the alert, exactly one SMS line carries the password, and the page then
            // returns to SignIn.
            Assert.Equal(new[] { "[sms] 966501110002: your password is omar123" }, Printed("[sms]"));
            On<SignIn>();
        }

        [Fact]
        public void RegisterMarksEveryInvalidFieldAtOnceAndOffersTheTypesButAdmin()
        {
            Tap(Find<Label>("lblRegister"));
            // The type picker lists three types, with no admin type among them.
            Assert.Equal(new[] { "Supplier", "Student", "Teacher" }, Find<Picker>("UserType").Items);
            Assert.Equal(3, Find<Picker>("txtCountryCode").Items.Count);

            Type("TxtEmail", "new@college");
            Click("BtnRegister");

            // One click marks all five fields together, so validation does not stop at the first
            // error; an address with no domain suffix counts as invalid. Validator names are
            // matched exactly as spelled.
            Assert.Equal(new[] { "Required", "Enter valid eMail Address", "Password field is blank", "Invalid Mobile or Counbtry Code", "Required" },
                new[] { "TxtUserNamelValidator", "TxtEmailValidator", "TxtPasswordValidator", "TxtMobileNolValidator", "TxtUserTypelValidator" }.Select(Text));
            On<Register>();

            // Offline: the failed call is shown and the busy indicator stops.
            Back();
            // Points the phone at an unreachable local port, so reopening Register makes its first
            // call fail; the failure must appear as an alert and the busy indicator must not be
            // left running.
            Phone.Setup("http://127.0.0.1:1");
            Tap(Find<Label>("lblRegister"));
            Assert.StartsWith("[alert] Registration: ", Printed("[alert]").Single());
            Assert.False(Find<ActivityIndicator>("actBusy").IsRunning);
        }

        [Fact]
        public void SupplierRegistersThroughTheAgreementWhichCancelLeaves()
        {
            Fill("8001", typeId: 1);
            Click("BtnRegister");
            // Cancelling the agreement returns to Register and sends no SMS.
            Click("btnCancel");
            On<Register>();
            Assert.Empty(Printed("[sms]"));

            Click("BtnRegister");
            // The lowercase btnRegister is the agreement page's confirm button, not the form's
            // BtnRegister.
            Click("btnRegister");

            Assert.Equal(new[] { "[alert] Registration: Saved.. Please Enter OTP " }, Printed("[alert]"));
            // The SMS goes to the picked country code followed by the typed mobile number without
            // its leading zero.
            Assert.StartsWith("[sms] 966551234567: ", Printed("[sms]").Single());
            On<OTP>();
        }

        [Fact]
        public void StudentRegistersWithTheCodeSentAndThenSignsIn()
        {
            Fill("7001", typeId: 2);
            Click("BtnRegister");
            Assert.Equal(new[] { "[alert] Registration: Saved.. Please Enter OTP " }, Printed("[alert]"));
            On<OTP>();

            Click("BtnSubmit");
            Assert.Equal("Enter OTP", Text("TxtUserIDValidator"));
            Type("TxtOTP", "1");
            Click("BtnSubmit");
            Assert.Equal("[alert] Password: Invalid .. Try Again", Printed("[alert]").Last());
            // The code is the text after ": " in the single SMS line.
            Type("TxtOTP", Printed("[sms]").Single().Split(": ")[1]);
            Click("BtnSubmit");

            Assert.Equal("[alert] Password: Thank You! Login Please", Printed("[alert]").Last());
            On<SignIn>();
            // After confirmation the sign-in page stands alone on its stack, so Back cannot return
            // to the registration pages.
            Assert.Single(Phone.CurrentPage().Navigation.NavigationStack);
            Type("TxtUserID", "7001");
            Type("TxtPassword", "secret7");
            Click("BtnLogin");
            On<Pages.Student.Dashboard>();
            Assert.Equal("7001", Text("lblName"));
        }

        [Fact]
        public void ATakenUserIdGetsTheServersText()
        {
            Fill("1001", typeId: 2);
            Click("BtnRegister");

            // The server's rejection text appears verbatim in the alert, and the page stays on
            // Register.
            Assert.Equal(new[] { "[alert] Registration: User ID is already taken" }, Printed("[alert]"));
            On<Register>();
        }

        static void Fill(string userName, int typeId)
        {
            Tap(Find<Label>("lblRegister"));
            Type("TxtUserName", userName);
            Type("TxtPassword", "secret7");
            Type("TxtEmail", "new@college.example");
            Type("txtMobile", "0551234567");
            Pick("txtCountryCode", 0);
            var types = Find<Picker>("UserType");
            // The type is chosen by the ID of a bound EntityApi item; Single throws if no item has
            // that ID.
            Do(() => types.SelectedItem = types.ItemsSource.Cast<EntityApi>().Single(type => type.ID == typeId));
        }
    }
}
