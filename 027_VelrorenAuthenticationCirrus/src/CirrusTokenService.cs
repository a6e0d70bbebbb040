using System;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace Velroren.Authentication.Cirrus
{
    /// <summary>
    ///     Class represents a service for acquiring tokens from the Cirrus provisioning service.
    /// </summary>
    public class CirrusTokenService
    {
        /// <summary>
        ///     Semaphore slim instance used for thread synchronization to acquire tokens in a thread-safe manner
        /// </summary>
        private readonly SemaphoreSlim _semaphore = new SemaphoreSlim(1, 1);

        /// <summary>
        ///     Initializes a new instance of the <see cref="CirrusTokenService" /> class with a default <see cref="HttpClient" />
        ///     and token expiration.
        /// </summary>
        /// <param name="tokenExpiration">Optional token expiration time in minutes. Default is 30 minutes.</param>
        public CirrusTokenService(int tokenExpiration = 30)
        {
            // Each instance builds its own client with a two-minute timeout; it is shared by the
            // provisioning and OpenID services so both use the same timeout.
            var httpClient = new HttpClient {Timeout = TimeSpan.FromSeconds(120)};
            var vmMetadataService = new VmMetadataService();

            ProvisioningService = new ProvisioningService(vmMetadataService, httpClient);
            OpenIdService = new OpenIdService(vmMetadataService, httpClient);
            TokenExpiration = tokenExpiration;
        }

        /// <summary>
        ///     Initializes a new instance of the <see cref="CirrusTokenService" /> class with a provided
        ///     <see cref="HttpClient" /> and token expiration.
        /// </summary>
        /// <param name="client">Provided <see cref="HttpClient" /> instance with custom settings</param>
        /// <param name="tokenExpiration">Optional token expiration time in minutes. Default is 30 minutes.</param>
        public CirrusTokenService(HttpClient client, int tokenExpiration = 30)
        {
            // One metadata service feeds both services, so both read the same environment
            // variables.
            var vmMetadataService = new VmMetadataService();

            ProvisioningService = new ProvisioningService(vmMetadataService, client);
            OpenIdService = new OpenIdService(vmMetadataService, client);
            TokenExpiration = tokenExpiration;
        }

        /// <summary>
        ///     Initializes a new instance of the <see cref="CirrusTokenService" /> class with provided instances
        ///     of <see cref="IProvisioningService" /> and <see cref="IOpenIdService" />.
        /// </summary>
        /// <param name="provisioningService">Provided <see cref="IProvisioningService" /> instance.</param>
        /// <param name="openIdService">Provided <see cref="IOpenIdService" /> instance.</param>
        /// <param name="tokenExpiration">Optional token expiration time in minutes. Default is 30 minutes.</param>
        public CirrusTokenService(IProvisioningService provisioningService, IOpenIdService openIdService,
            int tokenExpiration = 30)
        {
            // Nothing here checks for null; a null service fails only on first use in GetUser or
            // GetZalrelixToken.
            ProvisioningService = provisioningService;
            OpenIdService = openIdService;
            TokenExpiration = tokenExpiration;
        }

        /// <summary>
        ///     Gets or sets the application user.
        /// </summary>
        private ApplicationUser ApplicationUser { get; set; }

        /// <summary>
        ///     Gets the token expiration time in minutes.
        /// </summary>
        private int TokenExpiration { get; }

        /// <summary>
        ///     Gets the provisioning service.
        /// </summary>
        private IProvisioningService ProvisioningService { get; }

        /// <summary>
        ///     Gets the OpenID service.
        /// </summary>
        private IOpenIdService OpenIdService { get; }

        /// <summary>
        ///     Retrieves or refreshes the application user and populates it with its claims
        /// </summary>
        /// <returns>The <see cref="ApplicationUser" /></returns>
        public async Task<ApplicationUser> GetUser()
        {
            // Fast path without the semaphore: a cached user whose token is still outside the
            // expiry margin is returned at once.
            if (OpenIdService.TokenIsValid(ApplicationUser, TokenExpiration)) return ApplicationUser;

            try
            {
                // Only one caller at a time may fetch and rebuild the user; the others wait here.
                await _semaphore.WaitAsync();
                {
                    // Checked again inside the lock because another caller may have refreshed the
                    // user while this one waited.
                    if (OpenIdService.TokenIsValid(ApplicationUser, TokenExpiration)) return ApplicationUser;

                    // The token is fetched first because the user is built from its validated
                    // claims.
                    var sauthToken = await ProvisioningService.GetSauthToken().ConfigureAwait(false);

                    // The cached user is replaced only once the context claims are added, so if
                    // fetching or adding them fails, later callers fetch again.
                    var applicationUser = await OpenIdService.GetApplicationUser(sauthToken).ConfigureAwait(false);

                    var context = await ProvisioningService.GetCurrentContext().ConfigureAwait(false);

                    try
                    {
                        // Dictionary.Add throws if the token already carries a claim with the same
                        // name, and a null Account, Contract or Department throws too; both end in
                        // a ContextException.
                        applicationUser.Claims.Add("billingAccountId", context.Account.BillingAccountId);
                        applicationUser.Claims.Add("billingAccountName", context.Account.Name);
                        applicationUser.Claims.Add("contractId", context.Contract.ContractId);
                        applicationUser.Claims.Add("contractName", context.Contract.Name);
                        // The data partition may be missing; its fields then become empty strings
                        // rather than failing.
                        applicationUser.Claims.Add("dataPartitionId", context.DataPartition?.DataPartitionId ?? string.Empty);
                        applicationUser.Claims.Add("dataPartitionName", context.DataPartition?.Name ?? string.Empty);
                        applicationUser.Claims.Add("velrorenPartitionId", context.DataPartition?.VelrorenPartitionId ?? string.Empty);
                        applicationUser.Claims.Add("endpointId", context.DataPartition?.EndpointId ?? string.Empty);
                        applicationUser.Claims.Add("endpointName", context.DataPartition?.EndpointName ?? string.Empty);
                        applicationUser.Claims.Add("instanceUrl", context.DataPartition?.Instance ?? string.Empty);
                        applicationUser.Claims.Add("departmentId", context.Department.DepartmentId);
                        applicationUser.Claims.Add("departmentName", context.Department.Name);
                    }
                    catch (Exception ex)
                    {
                        // The context is attached to the exception so callers can see which values
                        // could not be applied.
                        throw new ContextException(ex, context);
                    }

                    ApplicationUser = applicationUser;
                    return ApplicationUser;
                }
            }
            finally
            {
                // Released on every path, including the early return and any exception, so the
                // next caller is not blocked.
                _semaphore.Release();
            }
        }

        /// <summary>
        ///     Retrieves the ZALRELIX token
        /// </summary>
        /// <returns>The ZALRELIX token</returns>
        public async Task<string> GetZalrelixToken()
        {
            // Not cached: every call asks the provisioning service, with its retries.
            var zalrelixToken = await ProvisioningService.GetZalrelixToken().ConfigureAwait(false);
            return zalrelixToken;
        }

        /// <summary>
        ///     Checks if the Cirrus service is available
        /// </summary>
        /// <returns>true if Cirrus is available, otherwise false</returns>
        public bool IsAvailable()
        {
            // The value is lower-cased, so "TRUE" or "True" also count; a missing variable gives
            // false.
            var delfiPts = Environment.GetEnvironmentVariable("DELFI_PTS")?.ToLower();
            return delfiPts == "true";
        }
    }
}
