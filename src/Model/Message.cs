/*
 * Holds a message sent to a course group by an instructor. Subject, Msg and GrpCode are Required
 * for validation, while MsgId has no Key or Required attribute and SentDate is a plain string.
 */
using System.ComponentModel.DataAnnotations;

namespace CalmeTix.Model
{
    public class Message
    {
        public string MsgId { get; set; }

        [Required(ErrorMessage = "Enter Subject")]
        public string Subject { get; set; }

        [Required(ErrorMessage = "Enter Message")]
        public string Msg { get; set; }

        [Required(ErrorMessage = "Enter GrpCode")]
        public string GrpCode { get; set; }
        public string SentDate { get; set; }
        public string InstructorId { get; set; }
        public string InstructorName { get; set; }
        public string CourseCode { get; set; }
        public string CourseName { get; set; }
    }
}
