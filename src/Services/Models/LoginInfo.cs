/*
 * Holds the login form's user name, password and keep-signed-in flag, and validates each text
 * against its data annotations as it is set.
 */
using System.ComponentModel.DataAnnotations;

namespace BizApp.Services.Models
{
    /// <summary>
    /// The login properties that LoginWindow binds to and IsolatedStorageHelper keeps, but the password
    /// </summary>
    public class LoginInfo
    {
        private string userName;
        private string password;

        [Required]
        [Display(Name = "User name")]
        public string UserName
        {
            get { return this.userName; }
            set
            {
                // ValidateProperty throws ValidationException before the field is assigned, so a
                // rejected value leaves the old one in place; Required rejects an empty or
                // all-space name this way.
                Validator.ValidateProperty(value, new ValidationContext(this, null, null) { MemberName = "UserName" });
                this.userName = value;
            }
        }

        [Required]
        [Display(Name = "Password")]
        public string Password
        {
            get { return this.password; }
            set
            {
                Validator.ValidateProperty(value, new ValidationContext(this, null, null) { MemberName = "Password" });
                this.password = value;
            }
        }

        public bool KeepSignedIn { get; set; }
    }
}
