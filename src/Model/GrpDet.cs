/*
 * Joins one student to one course group, repeating the group's term, course, schedule, room, seat
 * and instructor fields plus the student's major. StudentId and GrpCode are Required; unlike Grp,
 * no Key attribute is set.
 */
using System.ComponentModel.DataAnnotations;

namespace CalmeTix.Model
{
    public class GrpDet
    {
        public long IDD { get; set; }

        [Required(ErrorMessage = "Enter StudentID")]
        public string StudentId { get; set; }
        public string StudentName { get; set; }

        [Required(ErrorMessage = "Enter GroupCode")]
        public string GrpCode { get; set; }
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
        /// These seat counts are independent int copies, so changing a Grp object does not update
        /// them.
        /// </summary>
        public int Capacity { get; set; }
        public int Assign { get; set; }
        public int Avail { get; set; }
        public string InstructorId { get; set; }
        public string InstructorName { get; set; }
        public string ProgramType { get; set; }
        public string MajorCode { get; set; }
        public string MajorName { get; set; }

    }
}
