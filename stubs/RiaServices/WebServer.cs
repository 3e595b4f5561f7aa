// A plain stand-in for the BizApp web server (its RIA domain services over ASP.NET membership and its sign-in
// service), which is not in this repository: the registered users are held in memory, none at start.
using System;
using System.Collections.Generic;
using BizApp.Services.Server.Models;

namespace BizApp.Services.Server
{
    public static class WebServer
    {
        private static List<RegistrationData> users = new List<RegistrationData>();

        /// <summary>
        /// Adds a user, unless its data are invalid or taken
        /// </summary>
        /// <param name="user">The new user's data</param>
        /// <returns>The status of the addition</returns>
        public static UserCreateStatus AddUser(RegistrationData user)
        {
            if (IsBlank(user.UserName))
                return UserCreateStatus.InvalidUserName;
            if (IsBlank(user.Password))
                return UserCreateStatus.InvalidPassword;

            string[] emailParts = (user.Email ?? string.Empty).Split('@');
            if (emailParts.Length != 2 || IsBlank(emailParts[0]) || IsBlank(emailParts[1]))
                return UserCreateStatus.InvalidEmail;

            foreach (RegistrationData held in users)
            {
                if (string.Equals(held.UserName, user.UserName, StringComparison.OrdinalIgnoreCase))
                    return UserCreateStatus.DuplicateUserName;
            }

            foreach (RegistrationData held in users)
            {
                if (string.Equals(held.Email, user.Email, StringComparison.OrdinalIgnoreCase))
                    return UserCreateStatus.DuplicateEmail;
            }

            users.Add(user);
            return UserCreateStatus.Success;
        }

        /// <summary>
        /// Logs a held user in
        /// </summary>
        /// <param name="userName">The user name</param>
        /// <param name="password">The password</param>
        /// <returns>The user, or null when no held user has that name and password</returns>
        public static User Login(string userName, string password)
        {
            foreach (RegistrationData held in users)
            {
                if (string.Equals(held.UserName, userName, StringComparison.OrdinalIgnoreCase) && held.Password == password)
                {
                    User user = new User();
                    user.Name = held.UserName;
                    user.FullName = held.FullName;
                    return user;
                }
            }

            return null;
        }

        /// <summary>
        /// Logs out
        /// </summary>
        /// <returns>An anonymous user</returns>
        public static User Logout()
        {
            return new User();
        }

        private static bool IsBlank(string text)
        {
            return text == null || text.Trim().Length == 0;
        }
    }
}
