/*
 * Links a student to one course within a plan and the group taken, all as strings with no
 * validation attributes.
 */
namespace CalmeTix.Model
{
    public class StudentCourses
    {
        public string StudentId { get; set; }
        public string StudentName { get; set; }

        public string CourseCode { get; set; }
        public string CourseName { get; set; }
        public string PlanCode { get; set; }
        public string PlanName { get; set; }
        public string GrpCode { get; set; }

    }
}
