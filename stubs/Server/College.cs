// Stand-in for the college's REST API: every call the app makes, done for real on data loaded from
// seed.json and kept in memory. Errors are HTTP 400 with {"Message": "..."}.
using System.Text.Json;

namespace Server
{
    public static class College
    {
        static readonly Random random = new Random();

        public static Seed Data { get; private set; }

        /// <summary>
        /// Puts the data back as seed.json has it.
        /// </summary>
        public static void Reset()
        {
            string path = Path.Combine(AppContext.BaseDirectory, "seed.json");
            Data = JsonSerializer.Deserialize<Seed>(File.ReadAllText(path), new JsonSerializerOptions(JsonSerializerDefaults.Web));
        }

        public static WebApplication Build(string url)
        {
            Reset();
            WebApplicationBuilder builder = WebApplication.CreateBuilder();
            builder.WebHost.UseUrls(url);
            builder.Logging.SetMinimumLevel(LogLevel.Warning);
            builder.Services.ConfigureHttpJsonOptions(options => options.SerializerOptions.PropertyNamingPolicy = null);
            WebApplication app = builder.Build();

            app.MapPost("/api/Data/PostCheckLogin", (UserBody user) =>
            {
                Account account = SignedIn(user.UserId, user.Pwd);
                return account == null ? Fail("Invalid user ID or password")
                    : Results.Ok(new { account.UserId, account.Pwd, UserType = account.UserType.ToString(), account.Name });
            });
            app.MapPost("/api/Login/PostCheckLogin", (UserApiBody user) =>
            {
                Account account = SignedIn(user.USERID, user.PWD);
                return account == null ? Fail("Invalid user ID or password")
                    : Results.Ok(new[] { new { USERID = account.UserId, NAME_ENG = account.Name, TYPE = account.UserType.ToString(), account.Mobile, STATUS = "Active" } });
            });
            app.MapPost("/api/Data/PostChangePassword", (UserBody user) =>
            {
                Account account = Data.Accounts.FirstOrDefault(a => a.Active && a.UserId == user.UserId);
                if (account == null || string.IsNullOrEmpty(user.Pwd) || account.Pwd != user.OldPwd)
                    return Fail("Password could not be changed");
                account.Pwd = user.Pwd;
                return Results.Ok("true");
            });

            app.MapGet("/api/Data/GetStudent", (string Id) =>
            {
                Student student = StudentOf(Id);
                if (student == null)
                    return Fail("Student not found");
                student.Pwd = Data.Accounts.First(a => a.UserId == Id).Pwd;
                return Results.Ok(student);
            });
            app.MapGet("/api/Data/GetInstructor", (string Id) =>
            {
                Instructor instructor = Data.Instructors.FirstOrDefault(i => i.InstructorId == Id);
                if (instructor == null)
                    return Fail("Instructor not found");
                instructor.Pwd = Data.Accounts.First(a => a.UserId == Id).Pwd;
                return Results.Ok(instructor);
            });
            app.MapGet("/api/Data/GetInstructorSchedule", (string Id) =>
                Data.Groups.Where(g => Id == "ALL" || g.InstructorId == Id).Select(GroupRow));
            app.MapGet("/api/Data/GetStudentSchedule", (string Id) =>
            {
                Student student = StudentOf(Id);
                return student == null ? Fail("Student not found")
                    : Results.Ok(GroupsOf(Id).Select((g, i) => new Dictionary<string, object>(GroupRow(g))
                    {
                        ["IDD"] = i + 1, ["StudentId"] = Id, ["StudentName"] = student.StudentName,
                        ["MajorCode"] = student.MajorCode, ["MajorName"] = student.MajorName
                    }));
            });
            app.MapGet("/api/Data/GetExamScheduleByStudent", (string Id) =>
            {
                Student student = StudentOf(Id);
                if (student == null)
                    return Fail("Student not found");
                return Results.Ok(GroupsOf(Id).SelectMany(g => Data.Exams.Where(e => e.GrpCode == g.GrpCode).Select(e => new
                {
                    StudentId = Id, student.StudentName, student.DeptCode, student.DeptName, g.CourseCode,
                    CourseName = Course(g.CourseCode).CourseName, e.GrpCode, e.ExamDate, e.ExamDay, e.ExamPeriod, e.ExamTime, e.Place,
                    g.InstructorId, InstructorName = Teacher(g.InstructorId).InstructorName
                })));
            });
            app.MapGet("/api/Data/GetIncompleteList", (string StudentId) =>
            {
                Student student = StudentOf(StudentId);
                if (student == null)
                    return Fail("Student not found");
                return Results.Ok(Data.PlanCourses
                    .Where(p => p.PlanCode == student.PlanCode && !Data.Completed.Any(c => c.StudentId == StudentId && c.CourseCode == p.CourseCode))
                    .Select((p, i) => new
                    {
                        Id = i + 1, StudentId, student.StudentName, student.PlanCode, student.PlanName,
                        p.CourseCode, Course(p.CourseCode).CourseName, Course(p.CourseCode).CourseHr
                    }));
            });

            app.MapGet("/api/Data/GetGroupMsgListByStudent", (string Id) =>
                MessagesOf(Id).Where(m => !m.RemovedBy.Contains(Id)).Select(MessageRow));
            app.MapGet("/api/Data/GetGroupMsgListByInstructor", (string Id) =>
                Data.Messages.Where(m => m.InstructorId == Id).OrderByDescending(m => m.MsgId).Select(MessageRow));
            app.MapGet("/api/Data/GetStudentMessageToSend", (string Id) =>
            {
                List<GroupMessage> unsent = MessagesOf(Id).Where(m => !m.NotifiedTo.Contains(Id)).OrderBy(m => m.MsgId).ToList();
                unsent.ForEach(m => m.NotifiedTo.Add(Id));
                return unsent.Select(m => new { m.MsgId, m.Subject, Message = m.Msg });
            });
            app.MapPost("/api/Data/UpdateStudentMessageLog", (MessageBody body) =>
            {
                GroupMessage message = Data.Messages.FirstOrDefault(m => m.MsgId.ToString() == body.MsgId);
                if (message == null)
                    return Fail("Message not found");
                message.RemovedBy.Add(body.InstructorId);
                return Results.Ok(true);
            });
            app.MapPost("/api/Data/PostGrpMsg", (MessageBody body) =>
            {
                Group group = Data.Groups.FirstOrDefault(g => g.GrpCode == body.GrpCode);
                if (group == null || group.InstructorId != body.InstructorId)
                    return Fail("Group not found for this instructor");
                Data.Messages.Add(new GroupMessage
                {
                    MsgId = Data.Messages.Max(m => m.MsgId) + 1, GrpCode = group.GrpCode, InstructorId = body.InstructorId,
                    Subject = body.Subject, Msg = body.Msg, SentDate = DateTime.Now.ToString("yyyy-MM-dd HH:mm")
                });
                return Results.Ok("true");
            });
            app.MapPost("/api/Data/ChangeRoom", (GroupBody body) =>
            {
                Group group = Data.Groups.FirstOrDefault(g => g.GrpCode == body.GrpCode);
                if (group == null)
                    return Fail("Group not found");
                group.RoomNo = body.RoomNo;
                return Results.Ok("true");
            });

            app.MapGet("/api/Registration/getEntityTypes", () => Data.EntityTypes);
            app.MapGet("/api/HajjCompany/getAgentCountriesByLanguage", (string Language) =>
                Data.Countries.Select(c => new { c.CountryCode, CountryName = Language == "AR" ? c.NameAr : c.NameEn }));
            app.MapPost("/api/Registration/RegistrationSave_OTP", (UserApiBody user) =>
            {
                if (Data.Accounts.Any(a => a.Active && a.UserId == user.USERID))
                    return Results.Ok("User ID is already taken");
                Data.Accounts.RemoveAll(a => a.UserId == user.USERID);
                var account = new Account
                {
                    UserId = user.USERID, Pwd = user.PWD, UserType = int.Parse(user.TYPE), Name = user.USERID,
                    Mobile = user.MOBILE, Otp = random.Next(100000, 1000000).ToString()
                };
                Data.Accounts.Add(account);
                Console.WriteLine($"[sms] {account.Mobile}: {account.Otp}");
                return Results.Ok("Saved");
            });
            app.MapGet("/api/Registration/VerifyOTP", (string UserID, string Otp) =>
            {
                Account account = Data.Accounts.FirstOrDefault(a => !a.Active && a.UserId == UserID && a.Otp == Otp);
                if (account == null)
                    return 0;
                account.Active = true;
                account.Otp = null;
                return 1;
            });
            app.MapPost("/api/Registration/ForgetPassword", async (HttpRequest request) =>
            {
                string userId = (await new StreamReader(request.Body).ReadToEndAsync()).Trim().Trim('"');
                Account account = Data.Accounts.FirstOrDefault(a => a.Active && a.UserId == userId);
                if (account == null)
                    return Fail("User ID not found");
                Console.WriteLine($"[sms] {account.Mobile}: your password is {account.Pwd}");
                return Results.Ok(new { USERID = userId, STATUS = "Your password has been sent to your mobile" });
            });
            return app;
        }

        static IResult Fail(string message) => Results.Json(new { Message = message }, statusCode: 400);

        static Account SignedIn(string userId, string pwd) =>
            Data.Accounts.FirstOrDefault(a => a.Active && a.UserId == userId && a.Pwd == pwd);

        static Student StudentOf(string id) => Data.Students.FirstOrDefault(s => s.StudentId == id);

        static Course Course(string code) => Data.Courses.First(c => c.CourseCode == code);

        static Instructor Teacher(string id) => Data.Instructors.First(i => i.InstructorId == id);

        static IEnumerable<Group> GroupsOf(string studentId) =>
            Data.Enrolments.Where(e => e.StudentId == studentId).Select(e => Data.Groups.First(g => g.GrpCode == e.GrpCode));

        static IEnumerable<GroupMessage> MessagesOf(string studentId) =>
            GroupsOf(studentId).SelectMany(g => Data.Messages.Where(m => m.GrpCode == g.GrpCode)).OrderByDescending(m => m.MsgId);

        static Dictionary<string, object> GroupRow(Group g)
        {
            int assigned = Data.Enrolments.Count(e => e.GrpCode == g.GrpCode);
            return new Dictionary<string, object>
            {
                ["GrpCode"] = g.GrpCode, ["GrpName"] = g.GrpName, ["TermCode"] = g.TermCode, ["TermName"] = g.TermName,
                ["CourseCode"] = g.CourseCode, ["CourseName"] = Course(g.CourseCode).CourseName, ["CourseWeekHrs"] = g.CourseWeekHrs,
                ["GrpShift"] = g.GrpShift, ["GrpDay"] = g.GrpDay, ["GrpTime"] = g.GrpTime, ["RoomNo"] = g.RoomNo,
                ["Capacity"] = g.Capacity, ["Assign"] = assigned, ["Avail"] = g.Capacity - assigned,
                ["InstructorId"] = g.InstructorId, ["InstructorName"] = Teacher(g.InstructorId).InstructorName, ["ProgramType"] = g.ProgramType
            };
        }

        static object MessageRow(GroupMessage m)
        {
            Group group = Data.Groups.First(g => g.GrpCode == m.GrpCode);
            return new
            {
                MsgId = m.MsgId.ToString(), m.Subject, m.Msg, m.GrpCode, m.SentDate, m.InstructorId,
                Teacher(m.InstructorId).InstructorName, group.CourseCode, Course(group.CourseCode).CourseName
            };
        }
    }
}
