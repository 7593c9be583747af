/*
 * Describes a course group within a term: schedule, room, instructor, program type and seat
 * counts. GrpCode is the Key and, with GrpName, is Required.
 */
using System.ComponentModel.DataAnnotations;

namespace CalmeTix.Model
{
    public class Grp
    {
        [Key]
        [Required(ErrorMessage = "Enter GroupCode")]
        public string GrpCode { get; set; }

        [Required(ErrorMessage = "Enter Name")]
        public string GrpName { get; set; }
        public string TermCode { get; set; }
        public string TermName { get; set; }
        public string CourseCode { get; set; }
        public string CourseName { get; set; }
        public string CourseWeekHrs { get; set; }
        public string GrpShift { get; set; }
        public string GrpDay { get; set; }
        public string GrpTime { get; set; }
        public string RoomNo { get; set; }
        /// <summary>
        /// Capacity, Assign and Avail are stored separately; nothing here keeps Avail equal to
        /// Capacity minus Assign (30, 25 and 5 agree only if set that way).
        /// </summary>
        public int Capacity { get; set; }
        public int Assign { get; set; }
        public int Avail { get; set; }
        public string InstructorId { get; set; }
        public string InstructorName { get; set; }
        public string ProgramType { get; set; }
    }
}
