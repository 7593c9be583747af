/*
 * Pairs an instructor id with a name, a lighter shape than Instructor.
 */
namespace CalmeTix.Model
{
    public class lstInstructor
    {
        public string InstructorId { get; set; }
        public string InstructorName { get; set; }

       
    }
}
