using System.Collections.Generic;

namespace Velroren.Authentication.Cirrus
{
    /// <summary>
    ///     Class represents an application user, containing information about their identity, claims, and authentication
    ///     token.
    /// </summary>
    public class ApplicationUser
    {
        /// <summary>
        ///     Gets or sets the name of the user.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        ///     Gets or sets the email of the user.
        /// </summary>
        public string Email { get; set; }

        /// <summary>
        ///     Gets or sets the dictionary of claims associated with the user.
        /// </summary>
        public Dictionary<string, string> Claims { get; set; }

        /// <summary>
        ///     Gets or sets the collection of audiences associated with the user.
        /// </summary>
        public IEnumerable<string> Audiences { get; set; }

        /// <summary>
        ///     Gets or sets the access token for the user.
        /// </summary>
        public string AccessToken { get; set; }
    }
}
