/*
 * Exercises each student page reached from the dashboard, with one student signed in by the
 * constructor before every test. Pages are opened by tapping their dashboard images, and their
 * bound lists are read back by casting ItemsSource to model types, so changing a page's item type
 * breaks the cast here. Pickers change list contents by selection. The graduation card theory logs
 * out and signs in as three students to cover each honor level.
 */
using System.Linq;
using CalmeTix.Model;
using CalmeTix.Pages.Student;
using CalmeTix.Resx;
using Xamarin.Forms;
using Xunit;

namespace CalmeTix.Tests
{
    public class StudentTests : Driver
    {
        /// <summary>
        /// Runs before each test, so every test starts on the student dashboard.
        /// </summary>
        public StudentTests() => SignIn("1001", "sara123");

        [Fact]
        public void DashboardTilesOpenTheirPages()
        {
            Assert.Equal("Sara Ahmed", Text("lblName"));
            // Each image name is paired with the page type its tap must open.
            TilesOpenTheirPages(
                ("imgProfile", typeof(Profile)), ("imgClassRoom", typeof(Classroom)), ("imgSchedule", typeof(Schedule)), ("imgGPA", typeof(GPA)),
                ("imgMessage", typeof(StudentMessage)), ("imgExam", typeof(ExamSchedule)), ("imgCourses", typeof(Courses)));
        }

        [Fact]
        public void ProfileShowsTheStudentAndUpdates()
        {
            Tap(Find<Image>("imgProfile"));

            Assert.Equal(("1001", "Sara Ahmed", "Software Engineering"), (Text("StudentId"), Text("StudentName"), Text("MajorName")));
            Click("BtnUpdate");
            Assert.Equal(new[] { "[alert] Registration: Updated" }, Printed("[alert]"));
        }

        [Fact]
        public void ClassroomListsTheChosenInstructorsGroups()
        {
            Tap(Find<Image>("imgClassRoom"));

            Assert.Equal(new[] { "Samir Haddad", "Huda Nasser" }, Find<Picker>("listInstructor").ItemsSource.Cast<lstInstructor>().Select(i => i.InstructorName));
            // These are the first instructor's groups; picking index 1 replaces them with the
            // second instructor's.
            Assert.Equal(new[] { "G101A", "G101B", "G102" }, Groups("lstInBox"));
            Pick("listInstructor", 1);
            Assert.Equal(new[] { "G110", "G120" }, Groups("lstInBox"));
        }

        static string[] Groups(string list) => Find<ListView>(list).ItemsSource.Cast<Grp>().Select(g => g.GrpCode).ToArray();

        [Fact]
        public void ScheduleOpensOneDayAtATimeUnderTheColumnHeader()
        {
            Tap(Find<Image>("imgSchedule"));
            var days = Find<ListView>("lstDay").ItemsSource.Cast<ScheduleHeader>().ToArray();
            // Days keep the server's order, not weekday order.
            Assert.Equal(new[] { "Wednesday", "Sunday" }, days.Select(d => d.LongName));

            TapDay("Sunday");
            // Tapping a day fills it with a header row whose CourseCode is "Course", followed by
            // that day's courses, and leaves the other day empty.
            Assert.Equal(new[] { "Course", "CS101", "MATH101" }, days[1].Select(row => row.CourseCode));
            // IsExpanded holds the string "True", and the day that was not tapped has no rows.
            Assert.Equal(("True", 0), (days[1].IsExpanded, days[0].Count));

            TapDay("Wednesday");
            Assert.Equal(new[] { "Course", "ENG101" }, days[0].Select(row => row.CourseCode));
            // Opening Wednesday empties Sunday, so only one day is open at a time.
            Assert.Empty(days[1]);
        }

        static void TapDay(string day) =>
            Tap(Descendants(Find<ListView>("lstDay")).OfType<Label>().Single(label => label.Text == day));

        [Fact]
        public void GpaShowsTheStudentsGpaAndGuessGpaOpensTheCalculator()
        {
            Tap(Find<Image>("imgGPA"));
            Assert.Equal(("4.8", "4.9", "96"), (Text("OverAllGpa"), Text("CurrentSemGpa"), Text("TotalHrsTaken")));

            // The GPA page has exactly one button, which opens the calculator.
            Do(() => Descendants(On<GPA>()).OfType<Button>().Single().SendClicked());

            Assert.Equal("http://gpacalc.net/", Assert.IsType<UrlWebViewSource>(Find<WebView>("webView").Source).Url);
            // The calculator is pushed over the student Dashboard, which stays at the root.
            Assert.IsType<Dashboard>(Host.Phone.CurrentPage().Navigation.NavigationStack[0]);
        }

        [Fact]
        public void ExamScheduleShowsTheChosenGroupsExams()
        {
            Tap(Find<Image>("imgExam"));

            // This picker carries group codes in InstructorId, and the first group is selected on
            // load.
            Assert.Equal(new[] { "G101A", "G110", "G120" }, Find<Picker>("listInstructor").ItemsSource.Cast<lstInstructor>().Select(i => i.InstructorId));
            Assert.Equal("Hall A", Find<ListView>("lstInBox").ItemsSource.Cast<ExamSch>().Single().Place);
            Pick("listInstructor", 2);
            Assert.Equal("Lab 3", Find<ListView>("lstInBox").ItemsSource.Cast<ExamSch>().Single().Place);
        }

        [Fact]
        public void MessagesAreSearchedAndRemoved()
        {
            Tap(Find<Image>("imgMessage"));
            Assert.Equal(new[] { "Quiz", "Welcome" }, Subjects());

            Type("txtSearch", "PROGRAMMING");
            // The search keeps Welcome although neither subject contains the term, so it matches
            // fields other than the subject.
            Assert.Equal(new[] { "Welcome" }, Subjects());
            Type("txtSearch", "");
            Assert.Equal(new[] { "Quiz", "Welcome" }, Subjects());

            // The second Remove label in the list belongs to Welcome.
            Tap(Descendants(Find<ListView>("lstInBox")).OfType<Label>().Where(label => label.Text == "Remove").ElementAt(1));

            Assert.Equal(new[] { "Quiz" }, Subjects());
            Back();
            Tap(Find<Image>("imgMessage"));
            // Reopening the page still omits the removed message, so the removal is stored, not
            // only hidden.
            Assert.Equal(new[] { "Quiz" }, Subjects());
        }

        static string[] Subjects() => Find<ListView>("lstInBox").ItemsSource.Cast<Message>().Select(m => m.Subject).ToArray();

        [Fact]
        public void CoursesListsThePlanCoursesNotCompleted()
        {
            Tap(Find<Image>("imgCourses"));

            // Courses appear in the order returned for the student's plan.
            Assert.Equal(new[] { "CS101", "CS102", "CS201", "MATH101", "ENG101" },
                Find<ListView>("lstNotCompleted").ItemsSource.Cast<NotCompletedCourses>().Select(c => c.CourseCode));
        }

        [Theory]
        [InlineData("1001", "sara123", "FIRST HONOR DEGREE", "CTE_CardGold.png")]
        [InlineData("1002", "omar123", "SECOND HONOR DEGREE", "CTE_CardSilver.png")]
        [InlineData("1003", "lina123", "NO HONOR", "CTE_CardBiege.png")]
        public void GraduationCardShowsTheHonorOfTheGpa(string student, string password, string honor, string card)
        {
            Logout();
            SignIn(student, password);

            Menu(AppResources.lblGraduationCard);

            // The honor text and card image follow each student's GPA level, as listed in the
            // inline data.
            Assert.Equal(honor, Text("lblHonor"));
            Assert.Equal(card, ((FileImageSource)Find<Image>("CardType").Source).File);
            // The photo address is built with the student ID as the file name.
            Assert.Equal($"http://studentcard.example/Uploaddoc/{student}.jpg", ((UriImageSource)Find<Image>("StudentPhoto").Source).Uri.ToString());
        }
    }
}
