/*
 * Lists one course of a student's plan with its name and credit hours, with CourseHr held as a
 * long.
 */
namespace CalmeTix.Model
{
    public class NotCompletedCourses
    {
        public long Id { get; set; }
        public string StudentId { get; set; }
        public string StudentName { get; set; }

        public string PlanCode { get; set; }
        public string PlanName { get; set; }
        public string CourseCode { get; set; }
        public string CourseName { get; set; }
        public long CourseHr { get; set; }
    }
}
