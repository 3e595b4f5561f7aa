/*
 * Holds a new user's registration form and validates every property but FullName against its
 * attributes as it is set. The confirmation is checked against the Password held at that moment,
 * so Password must be set before ConfirmPassword. A later change of Password does not recheck the
 * confirmation.
 */
using System.ComponentModel.DataAnnotations;

namespace BizApp.Services.Server.Models
{
    /// <summary>
    /// The new user's data that RegistrationWindow binds to and UserRegistrationContext sends
    /// </summary>
    public class RegistrationData
    {
        private string userName;
        private string email;
        private string password;
        private string confirmPassword;

        [Required]
        [Display(Name = "User name")]
        public string UserName
        {
            get { return this.userName; }
            set
            {
                this.Validate(value, "UserName");
                this.userName = value;
            }
        }

        [Display(Name = "Full name")]
        public string FullName { get; set; }

        /// <summary>
        /// Required rejects only a missing or blank address; WebServer.AddUser checks its form when
        /// the user is added.
        /// </summary>
        [Required]
        [Display(Name = "Email")]
        public string Email
        {
            get { return this.email; }
            set
            {
                this.Validate(value, "Email");
                this.email = value;
            }
        }

        [Required]
        [Display(Name = "Password")]
        public string Password
        {
            get { return this.password; }
            set
            {
                this.Validate(value, "Password");
                this.password = value;
            }
        }

        /// <summary>
        /// Validation calls the static CheckConfirmPassword with a context whose ObjectInstance is
        /// this object.
        /// </summary>
        [CustomValidation(typeof(RegistrationData), "CheckConfirmPassword")]
        [Display(Name = "Confirm password")]
        public string ConfirmPassword
        {
            get { return this.confirmPassword; }
            set
            {
                this.Validate(value, "ConfirmPassword");
                this.confirmPassword = value;
            }
        }

        /// <summary>
        /// Checks that the confirmation equals the password
        /// </summary>
        /// <param name="confirmPassword">The confirmation</param>
        /// <param name="context">The validation context of the RegistrationData</param>
        /// <returns>Success, or the error</returns>
        public static ValidationResult CheckConfirmPassword(string confirmPassword, ValidationContext context)
        {
            RegistrationData data = (RegistrationData)context.ObjectInstance;
            // Ordinal comparison: with Password "secret", a confirmation of "secreT" fails and its
            // setter throws.
            if (confirmPassword == data.Password)
                return ValidationResult.Success;

            return new ValidationResult("The password and its confirmation differ.");
        }

        private void Validate(object value, string propertyName)
        {
            // MemberName chooses which property's attributes apply; ValidationException is thrown
            // before the caller stores the value.
            Validator.ValidateProperty(value, new ValidationContext(this, null, null) { MemberName = propertyName });
        }
    }
}
