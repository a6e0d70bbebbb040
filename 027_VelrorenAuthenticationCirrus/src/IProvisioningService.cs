using System.Threading.Tasks;

namespace Velroren.Authentication.Cirrus
{
    /// <summary>
    ///     Interface that defines the operations that can be performed by a account provisioning service.
    /// </summary>
    public interface IProvisioningService
    {
        /// <summary>
        ///     Retrieves a sauthToken from the provisioning service.
        /// </summary>
        /// <returns>The SAUTH token</returns>
        Task<string> GetSauthToken();

        /// <summary>
        ///     Retrieves an zalrelix token from the provisioning service.
        /// </summary>
        /// <returns>The ZALRELIX token</returns>
        Task<string> GetZalrelixToken();

        /// <summary>
        ///     Retrieves the current user context from the provisioning service.
        /// </summary>
        Task<CurrentContext> GetCurrentContext();
    }
}
