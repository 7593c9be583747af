/*
 * Holds one timetable cell: course, group, time and room, plus BackColor and ForeColor kept as
 * strings.
 */
namespace CalmeTix.Model
{
    public class ScheduleDetails
    {
        public string CourseCode { get; set; }
        public string CourseName { get; set; }
        public string GrpCode { get; set; }

        public string GrpTime { get; set; }
        public string RoomNo { get; set; }

        public string BackColor { get; set; }

        public string ForeColor { get; set; }
    }
}
