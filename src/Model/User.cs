using System.ComponentModel.DataAnnotations;

namespace CalmeTix.Model
{
    /// <summary>
    /// Login credentials. The data annotations only take effect where something validates them;
    /// they do not block assignment.
    /// </summary>
    public class User
    {
        [Required(ErrorMessage = "Enter UserId")]
        [Display(Name = "User Id")]
        public string UserId { get; set; }
        [Required(ErrorMessage = "Enter Password")]
        [Display(Name = "Password")]
        public string Pwd { get; set; }
        /// <summary>
        /// UserType and Name carry no validation attributes and may be left empty.
        /// </summary>
        public string UserType { get; set; }
        public string Name { get; set; }
        /// <summary>
        /// The password the user has now; a password change is stored only when it matches.
        /// </summary>
        public string OldPwd { get; set; }

    }
}
