using System.Threading.Tasks;

namespace Velroren.Authentication.Cirrus
{
    /// <summary>
    ///     Interface that defines the contract for an OpenID service.
    /// </summary>
    public interface IOpenIdService
    {
        /// <summary>
        ///     Checks if a token for a user is valid by checking if it is not expired
        /// </summary>
        /// <param name="user">The user associated with the token</param>
        /// <param name="tokenExpiration">The token expiration time in minutes.</param>
        /// <returns>Returns true if the token is valid, false otherwise.</returns>
        bool TokenIsValid(ApplicationUser user, int tokenExpiration);

        /// <summary>
        ///     Retrieves an application user information from a token
        /// </summary>
        /// <param name="token">The token to retrieve the application user from.</param>
        /// <returns>An <see cref="ApplicationUser" /> if the token is valid, otherwise null.</returns>
        Task<ApplicationUser> GetApplicationUser(string token);
    }
}
