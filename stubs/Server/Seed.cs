// The stand-in college server's data, as seed.json holds it and the calls change it.
namespace Server
{
    public class Seed
    {
        public List<Account> Accounts { get; set; }
        public List<Student> Students { get; set; }
        public List<Instructor> Instructors { get; set; }
        public List<Course> Courses { get; set; }
        public List<Group> Groups { get; set; }
        public List<Enrolment> Enrolments { get; set; }
        public List<Exam> Exams { get; set; }
        public List<PlanCourse> PlanCourses { get; set; }
        public List<Enrolment> Completed { get; set; }
        public List<GroupMessage> Messages { get; set; }
        public List<EntityType> EntityTypes { get; set; }
        public List<Country> Countries { get; set; }
    }

    public class Account
    {
        public string UserId { get; set; }
        public string Pwd { get; set; }
        public int UserType { get; set; }
        public string Name { get; set; }
        public string Mobile { get; set; }
        public bool Active { get; set; }
        public string Otp { get; set; }
    }

    public class Student
    {
        public string StudentId { get; set; }
        public string StudentName { get; set; }
        public string Email { get; set; }
        public string BirthDate { get; set; }
        public int HrsPerSem { get; set; }
        public int TotalHrsTaken { get; set; }
        public int HrsLeft { get; set; }
        public int GradHrs { get; set; }
        public decimal OverAllGpa { get; set; }
        public decimal CurrentSemGpa { get; set; }
        public string Pwd { get; set; }
        public string Mobile { get; set; }
        public string DeptCode { get; set; }
        public string DeptName { get; set; }
        public string MajorCode { get; set; }
        public string MajorName { get; set; }
        public string PlanCode { get; set; }
        public string PlanName { get; set; }
    }

    public class Instructor
    {
        public string InstructorId { get; set; }
        public string InstructorName { get; set; }
        public string Email { get; set; }
        public string Mobile { get; set; }
        public string Pwd { get; set; }
        public string DeptCode { get; set; }
        public string DeptName { get; set; }
    }

    public class Course
    {
        public string CourseCode { get; set; }
        public string CourseName { get; set; }
        public long CourseHr { get; set; }
    }

    public class Group
    {
        public string GrpCode { get; set; }
        public string GrpName { get; set; }
        public string TermCode { get; set; }
        public string TermName { get; set; }
        public string CourseCode { get; set; }
        public string CourseWeekHrs { get; set; }
        public string GrpShift { get; set; }
        public string GrpDay { get; set; }
        public string GrpTime { get; set; }
        public string RoomNo { get; set; }
        public int Capacity { get; set; }
        public string InstructorId { get; set; }
        public string ProgramType { get; set; }
    }

    /// <summary>
    /// A student in a group (Enrolments), or a course the student has completed (Completed).
    /// </summary>
    public class Enrolment
    {
        public string StudentId { get; set; }
        public string GrpCode { get; set; }
        public string CourseCode { get; set; }
    }

    public class Exam
    {
        public string GrpCode { get; set; }
        public string ExamDate { get; set; }
        public string ExamDay { get; set; }
        public string ExamPeriod { get; set; }
        public string ExamTime { get; set; }
        public string Place { get; set; }
    }

    public class PlanCourse
    {
        public string PlanCode { get; set; }
        public string CourseCode { get; set; }
    }

    public class GroupMessage
    {
        public long MsgId { get; set; }
        public string GrpCode { get; set; }
        public string InstructorId { get; set; }
        public string Subject { get; set; }
        public string Msg { get; set; }
        public string SentDate { get; set; }
        public List<string> RemovedBy { get; set; } = new List<string>();
        public List<string> NotifiedTo { get; set; } = new List<string>();
    }

    public class EntityType
    {
        public int ID { get; set; }
        public string NAME_ENG { get; set; }
        public string NAME_ARB { get; set; }
        public string KEY { get; set; }
    }

    public class Country
    {
        public string CountryCode { get; set; }
        public string NameEn { get; set; }
        public string NameAr { get; set; }
    }

    public class UserBody
    {
        public string UserId { get; set; }
        public string Pwd { get; set; }
        public string OldPwd { get; set; }
    }

    public class UserApiBody
    {
        public string USERID { get; set; }
        public string PWD { get; set; }
        public string MOBILE { get; set; }
        public string TYPE { get; set; }
    }

    public class MessageBody
    {
        public string MsgId { get; set; }
        public string GrpCode { get; set; }
        public string InstructorId { get; set; }
        public string Subject { get; set; }
        public string Msg { get; set; }
    }

    public class GroupBody
    {
        public string GrpCode { get; set; }
        public string RoomNo { get; set; }
    }
}
