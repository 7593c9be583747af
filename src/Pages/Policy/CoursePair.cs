/*
 * Pairs a course code with a name and compares by both values, so equal pairs act as one
 * dictionary or set key.
 */
namespace CalmeTix.Pages.Policy
{
    public class CoursePair<T1, T2>
    {
        public T1 CourseCode { get; set; }
        public T2 CourseName { get; set; }
        public CoursePair(T1 code, T2 name)
        {
            this.CourseCode = code; this.CourseName = name;
        }

        public override bool Equals(object obj)
        {
            var other = obj as CoursePair<T1, T2>;
            return other != null && Equals(CourseCode, other.CourseCode) && Equals(CourseName, other.CourseName);
        }

        public override int GetHashCode()
        {
            // Null parts count as 0; hashes 2 and 5 give 2*31 ^ 5 = 59.
            return (CourseCode?.GetHashCode() ?? 0) * 31 ^ (CourseName?.GetHashCode() ?? 0);
        }
    }
}
