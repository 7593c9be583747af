/*
 * Holds a student's identity, contact, department, major, plan, credit-hour and GPA fields.
 * StudentId is the Key and, with StudentName, is Required.
 */
using System.ComponentModel.DataAnnotations;

namespace CalmeTix.Model
{
    public class StudentProfile
    {
        [Key]
        [Required(ErrorMessage = "Enter StudentId")]
        public string StudentId { get; set; }
        [Required(ErrorMessage = "Enter Name")]
        public string StudentName { get; set; }
        public string Email { get; set; }
        public string BirthDate { get; set; }
        public int HrsPerSem { get; set; }
        public int TotalHrsTaken { get; set; }
        /// <summary>
        /// HrsLeft is stored, not computed from GradHrs and TotalHrsTaken.
        /// </summary>
        public int HrsLeft { get; set; }
        public int GradHrs { get; set; }
        /// <summary>
        /// OverAllGpa is a double while CurrentSemGpa is a decimal, so combining them needs an
        /// explicit conversion.
        /// </summary>
        public double OverAllGpa { get; set; }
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
}
