/*
 * Exercises each teacher page reached from the dashboard, with one teacher signed in by the
 * constructor before every test. Lists are read back from ItemsSource, and pickers switch between
 * courses or groups. The last test links pages and roles: a message sent from NewMessage must
 * reach a student of the chosen group after that student signs in, announced once across two timer
 * ticks.
 */
using System.Linq;
using CalmeTix.Model;
using CalmeTix.Pages.Teacher;
using Host;
using Xamarin.Forms;
using Xunit;

namespace CalmeTix.Tests
{
    public class TeacherTests : Driver
    {
        /// <summary>
        /// Runs before each test, so every test starts on the teacher dashboard.
        /// </summary>
        public TeacherTests() => SignIn("2001", "samir123");

        [Fact]
        public void DashboardTilesOpenTheirPages()
        {
            Assert.Equal("Samir Haddad", Text("lblName"));
            TilesOpenTheirPages(
                ("imgProfile", typeof(Profile)), ("imgClassRoom", typeof(Classroom)), ("imgSchedule", typeof(Schedule)),
                ("imgMessage", typeof(Pages.Student.StudentMessage)), ("imgNewMessage", typeof(NewMessage)));
            // The New Message tile also carries its own caption label.
            Assert.Equal("New Message", Text("lblNewMessage"));
        }

        [Fact]
        public void ProfileShowsTheInstructorAndUpdates()
        {
            Tap(Find<Image>("imgProfile"));

            Assert.Equal(("2001", "Samir Haddad", "Computer Science"), (Text("InstructorId"), Text("InstructorName"), Text("DeptName")));
            Click("BtnUpdate");
            Assert.Equal(new[] { "[alert] Registration: Updated" }, Printed("[alert]"));
        }

        [Fact]
        public void ClassroomListsEachCourseOnceAndItsGroupsOpenChangeClassroom()
        {
            Tap(Find<Image>("imgClassRoom"));

            // Each course is listed once even though it has several groups; the picker item stores
            // the course code in InstructorId.
            Assert.Equal(new[] { "CS101", "CS102" }, Courses());
            Assert.Equal(new[] { "G101A", "G101B" }, Groups());
            Pick("listInstructor", 1);
            Assert.Equal(new[] { "G102" }, Groups());
            OpenGroup(0);
            Assert.Equal("G102", Assert.IsType<Grp>(On<ChangeClassRoom>().BindingContext).GrpCode);
        }

        static string[] Courses() => Find<Picker>("listInstructor").ItemsSource.Cast<lstInstructor>().Select(c => c.InstructorId).ToArray();

        /// <summary>
        /// Items are read through dynamic, so only their GrpCode property is required, whatever
        /// their type.
        /// </summary>
        static string[] Groups() => Find<ListView>("lstInBox").ItemsSource.Cast<object>().Select(g => ((dynamic)g).GrpCode as string).ToArray();

        static void OpenGroup(int row)
        {
            var list = Find<ListView>("lstInBox");
            // Selecting a row opens ChangeClassRoom with that group as its binding context.
            Do(() => list.SelectedItem = list.ItemsSource.Cast<object>().ElementAt(row));
        }

        [Fact]
        public void ChangeClassroomStoresTheNewRoomAndAnEmptyRoomOrCancelDoNothing()
        {
            Tap(Find<Image>("imgClassRoom"));
            OpenGroup(0);
            // With the room left empty, Change keeps the page open and saves nothing.
            Click("BtnChange");
            On<ChangeClassRoom>();
            Click("BtnCancel");
            On<Classroom>();

            OpenGroup(0);
            Type("NewClassRoom", "R-300");
            Click("BtnChange");

            Assert.Equal(new[] { "[alert] Registration: Updated" }, Printed("[alert]"));
            On<Classroom>();
            // The refresh reloads the groups, so the room read back comes from the stored data,
            // not the edited field.
            Do(() => Find<ListView>("lstInBox").BeginRefresh());
            Assert.Equal("R-300", Find<ListView>("lstInBox").ItemsSource.Cast<Grp>().First().RoomNo);
        }

        [Fact]
        public void ScheduleListsEachCourseOnceWithItsGroups()
        {
            Tap(Find<Image>("imgSchedule"));

            Assert.Equal(new[] { "CS101", "CS102" }, Courses());
            Assert.Equal(new[] { "G101A", "G101B" }, Groups());
            Assert.Equal(new[] { "Introduction to Programming", "Data Structures" }, Find<Picker>("listInstructor").Items);
        }

        [Fact]
        public void MessagesListTheTeachersSentMessages()
        {
            Tap(Find<Image>("imgMessage"));

            Assert.Equal(new[] { "Welcome" }, Find<ListView>("lstInBox").ItemsSource.Cast<Message>().Select(m => m.Subject));
        }

        [Fact]
        public void NewMessageNamesWhatIsMissingThenSendsAndTheGroupsStudentsSeeItAndAreNotifiedOnce()
        {
            Tap(Find<Image>("imgNewMessage"));
            Click("BtnSend");
            // All three missing fields are reported together in one alert, separated by newlines,
            // with no earlier check stopping the rest.
            Assert.Equal("[alert] Error: Empty Group \nSubject is Empty\nMessage is Empty", Printed("[alert]").Single());

            Pick("listGroup", 0);
            // Picking a group fills in its course code and course name.
            Assert.Equal(("CS101", "Introduction to Programming"), (Text("CourseCode"), Text("CourseName")));
            Type("Subject", "Lab");
            Type("Msg", "Bring your laptops");
            Click("BtnSend");

            Assert.Equal("[alert] Sent: Message Sent", Printed("[alert]").Last());
            On<Dashboard>();
            Logout();
            SignIn("1003", "lina123");
            Do(Phone.ElapseTimers);
            Do(Phone.ElapseTimers);
            // Student 1003 belongs to the chosen group and gets exactly one notification over two
            // ticks.
            Assert.Equal(new[] { "[notification 1] Lab: Bring your laptops" }, Printed("[notification"));
            Tap(Find<Image>("imgMessage"));
            Assert.Equal("Bring your laptops", Find<ListView>("lstInBox").ItemsSource.Cast<Message>().First().Msg);
        }
    }
}
