namespace BizApp.Services.Server.Models
{
    /// <summary>
    /// The outcome of adding a user
    /// </summary>
    public enum UserCreateStatus
    {
        /// <summary>
        /// Success is zero, the default value, so an unset status reads as Success.
        /// </summary>
        Success,
        InvalidUserName,
        InvalidPassword,
        InvalidEmail,
        DuplicateUserName,
        DuplicateEmail,
        UserRejected
    }
}
