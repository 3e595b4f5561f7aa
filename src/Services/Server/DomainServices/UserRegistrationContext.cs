using System;
using System.Windows.Ria;
using BizApp.Services.Server.Models;

namespace BizApp.Services.Server.DomainServices
{
    /// <summary>
    /// The client of the server's user registration service
    /// </summary>
    public class UserRegistrationContext
    {
        /// <summary>
        /// Adds a user on the server
        /// </summary>
        /// <param name="user">The new user's data</param>
        /// <param name="callback">Called with the completed operation</param>
        /// <param name="userState">Not used here</param>
        /// <returns>The operation, whose Value is the status of the addition</returns>
        public InvokeOperation<UserCreateStatus> AddUser(RegistrationData user, Action<InvokeOperation<UserCreateStatus>> callback, object userState)
        {
            // In this build the operation completes before AddUser returns, so the callback has
            // already run and Value is set; userState is dropped.
            return new InvokeOperation<UserCreateStatus>(delegate { return WebServer.AddUser(user); }, callback);
        }
    }
}
