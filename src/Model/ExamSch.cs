/*
 * Holds one exam schedule row for a student: course, group, date, day, period, time, place and
 * instructor. Only StudentId carries a Required attribute, so data-annotation validation checks
 * nothing else, and date and time fields stay strings.
 */
using System.ComponentModel.DataAnnotations;

namespace CalmeTix.Model
{
    public class ExamSch
    {
        public long IDD { get; set; }

        [Required(ErrorMessage = "Enter StudentId")]
        public string StudentId { get; set; }
        public string StudentName { get; set; }
        public string DeptCode { get; set; }
        public string DeptName { get; set; }
        public string CourseCode { get; set; }
        public string CourseName { get; set; }
        public string GrpCode { get; set; }
        public string ExamDate { get; set; }
        public string ExamDay { get; set; }
        public string ExamPeriod { get; set; }
        public string ExamTime { get; set; }
        public string Place { get; set; }

        public string InstructorId { get; set; }
        public string InstructorName { get; set; }

        /// <summary>
        /// Up to four Prof id and name pairs sit in fixed numbered properties rather than a list;
        /// any unused slot stays null.
        /// </summary>
        public string Prof_Id1 { get; set; }
        public string Prof_Name1 { get; set; }
        public string Prof_Id2 { get; set; }
        public string Prof_Name2 { get; set; }
        public string Prof_Id3 { get; set; }
        public string Prof_Name3 { get; set; }
        public string Prof_Id4 { get; set; }
        public string Prof_Name4 { get; set; }

    }
}
