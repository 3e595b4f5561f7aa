namespace BizApp.Services.Server.Models
{
    /// <summary>
    /// The user of the application; anonymous while nobody is logged in
    /// </summary>
    public class User
    {
        public string Name { get; set; }

        public string FullName { get; set; }

        public bool IsAuthenticated
        {
            // A null or empty Name means anonymous, so a new User() is not authenticated.
            get { return !string.IsNullOrEmpty(this.Name); }
        }
    }
}
