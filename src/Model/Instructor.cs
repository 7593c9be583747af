/*
 * Holds an instructor's identity, contact, department and password fields; InstructorId is the Key
 * and is Required along with InstructorName, and validation ignores the rest.
 */
using System.ComponentModel.DataAnnotations;

namespace CalmeTix.Model
{
    public class Instructor
    {
        [Key]
        [Required(ErrorMessage = "Enter InstructorID")]
        public string InstructorId { get; set; }

        [Required(ErrorMessage = "Enter Name")]
        public string InstructorName { get; set; }
        public string Email { get; set; }
        public string Mobile { get; set; }
        public string Pwd { get; set; }
        public string DeptCode { get; set; }
        public string DeptName { get; set; }
    }
}
