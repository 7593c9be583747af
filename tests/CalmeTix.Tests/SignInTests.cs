/*
 * Covers signing in through the UI and the RestService calls beneath it. The UI tests check which
 * dashboard each account reaches, the name shown, what is saved as the current user, and the
 * validator or server text shown when sign-in fails. The service tests call RestService directly
 * through Await and expect any non-success reply to surface as an Exception carrying the server's
 * message.
 */
using System;
using CalmeTix.Model;
using CalmeTix.Pages.Login;
using CalmeTix.Resx;
using Newtonsoft.Json;
using Xamarin.Forms;
using Xunit;

namespace CalmeTix.Tests
{
    public class SignInTests : Driver
    {
        [Fact]
        public void StudentSignsInToTheStudentDashboardWithTheNameShown()
        {
            SignIn("1001", "sara123");

            On<Pages.Student.Dashboard>();
            Assert.Equal("Sara Ahmed", Text("lblName"));
            Assert.Equal("Sara Ahmed", Master.FindByName<Label>("lblWelcome").Text);
            CurrentUser user = Helper.GetCurrentUser();
            // Code holds the user ID as a long, and pwd keeps the password exactly as typed.
            Assert.Equal((Helper.ENTITY_TYPE.STUDENT, 1001L, "sara123"), (user.EntityType, user.Code, user.pwd));
        }

        [Fact]
        public void TeacherSignsInToTheTeacherDashboardWithTheNameShown()
        {
            SignIn("2001", "samir123");

            On<Pages.Teacher.Dashboard>();
            Assert.Equal("Samir Haddad", Text("lblName"));
        }

        [Fact]
        public void EmptyFieldsFillTheValidatorsAndAWrongPasswordShowsTheServersMessage()
        {
            OpenSignIn();
            Click("BtnLogin");
            // With both fields empty, one click fills both validators.
            Assert.Equal(("Enter user ID ", "Password field is blank"), (Text("TxtUserIDValidator"), Text("TxtPasswordValidator")));

            Type("TxtUserID", "1001");
            Type("TxtPassword", "wrong");
            Click("BtnLogin");

            On<SignIn>();
            // A wrong password keeps the user on SignIn, shows the server's message and saves no
            // current user.
            Assert.Equal("Invalid user ID or password", Text("lblError"));
            Assert.Null(Helper.GetCurrentUser());
        }

        [Fact]
        public void RestServiceReturnsTheBodyOnSuccessAndThrowsTheServersMessageOtherwise()
        {
            // ApiGetAsyncParameter takes the query string with its leading "?".
            string body = Await(() => new RestService().ApiGetAsyncParameter("Data", "GetStudent", "?Id=1002"));
            Assert.Equal("Omar Khalid", JsonConvert.DeserializeObject<StudentProfile>(body).StudentName);
            Assert.Contains("Supplier", Await(() => new RestService().ApiGetAsync("Registration", "getEntityTypes")));

            // Assert.Throws<Exception> matches the exact type, so the failure must reach the test
            // as a plain Exception whose Message is the server's text.
            var get = Assert.Throws<Exception>(() => Await(() => new RestService().ApiGetAsyncParameter("Data", "GetStudent", "?Id=9999")));
            Assert.Equal("Student not found", get.Message);
            var post = Assert.Throws<Exception>(() => Await(() => new RestService().ApiPostAsync("{\"MsgId\":\"77\"}", "Data", "UpdateStudentMessageLog")));
            Assert.Equal("Message not found", post.Message);
        }

        [Fact]
        public void PostCheckLoginPostsToLoginAndReturnsTheFirstUser()
        {
            // PostCheckLogin returns the first user in the login reply, here the teacher's record.
            UserApi user = Await(() => new RestService().PostCheckLogin(new UserApi { USERID = "2002", PWD = "huda123" }));
            Assert.Equal(("2002", "Huda Nasser"), (user.USERID, user.NAME_ENG));

            var wrong = Assert.Throws<Exception>(() => Await(() => new RestService().PostCheckLogin(new UserApi { USERID = "2002", PWD = "x" })));
            Assert.Equal("Invalid user ID or password", wrong.Message);
        }
    }
}
