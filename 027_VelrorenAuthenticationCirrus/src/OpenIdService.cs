using System;
using System.IdentityModel.Tokens.Jwt;
using System.Net.Http;
using System.Security.Claims;
using System.Threading.Tasks;
using Microsoft.IdentityModel.Protocols;
using Microsoft.IdentityModel.Protocols.OpenIdConnect;
using Microsoft.IdentityModel.Tokens;

namespace Velroren.Authentication.Cirrus
{
    /// <summary>
    ///     Class represents a service for handling OpenID Connect operations.
    /// </summary>
    public class OpenIdService : IOpenIdService
    {
        /// <summary>
        ///     Class constructor for OpenIdService.
        /// </summary>
        /// <param name="vmInstanceService">The VM instance service.</param>
        /// <param name="httpClient">An HttpClient instance for making requests to OpenID Connect endpoints.</param>
        /// <param name="refreshIntervalInSeconds">Optional parameter for specifying the refresh interval of the OpenID Connect configuration in seconds.</param>
        public OpenIdService(IVmMetadataService vmInstanceService, HttpClient httpClient, int? refreshIntervalInSeconds = null)
        {
            VmMetadataService = vmInstanceService;
            HttpClient = httpClient;
            RefreshIntervalInSeconds = refreshIntervalInSeconds;
        }

        /// <summary>
        ///     Gets or sets the configuration manager.
        /// </summary>
        private ConfigurationManager<OpenIdConnectConfiguration> ConfigurationManager { get; set; }

        /// <summary>
        ///     Gets the VM instance service.
        /// </summary>
        private IVmMetadataService VmMetadataService { get; }

        /// <summary>
        ///     Gets the HttpClient instance.
        /// </summary>
        private HttpClient HttpClient { get; }

        /// <summary>
        ///     Gets the refresh interval of the OpenID Connect configuration in seconds.
        /// </summary>
        private int? RefreshIntervalInSeconds { get; }

        /// <summary>
        ///     Checks if a token for a user is valid by checking if it is not expired.
        /// </summary>
        /// <param name="user">The user associated with the token</param>
        /// <param name="tokenExpiration">The token expiration time in minutes.</param>
        /// <returns>Returns true if the token is valid, false otherwise.</returns>
        public bool TokenIsValid(ApplicationUser user, int tokenExpiration)
        {
            // No cached user means no token yet, so a refresh is needed.
            if (user == null) return false;
            // An empty token counts as expired, and a token is treated as expired tokenExpiration
            // minutes before its real expiry.
            return !string.IsNullOrEmpty(user.AccessToken) && !HasTokenExpired(user.AccessToken, tokenExpiration);
        }

        /// <summary>
        ///     Retrieves an application user information from a token
        /// </summary>
        /// <param name="token">The token to retrieve the application user from.</param>
        /// <returns>An <see cref="ApplicationUser" /> if the token is valid, otherwise null.</returns>
        public async Task<ApplicationUser> GetApplicationUser(string token)
        {
            // Validate throws rather than returning null when validation fails, so the user here
            // is never null.
            var user = await Validate(token).ConfigureAwait(false);

            var name = user.FindFirst("name");
            var email = user.FindFirst("email");
            var audiences = user.GetAudiences();
            var claims = user.GetAllClaims();

            return new ApplicationUser
            {
                Name = name?.Value, Email = email?.Value, Claims = claims, Audiences = audiences,
                AccessToken = token
            };
        }

        /// <summary>
        ///     Validates a token.
        /// </summary>
        /// <param name="token">The token to validate.</param>
        /// <returns>A <see cref="ClaimsPrincipal" /> representing the user if the token is valid, otherwise null.</returns>
        private async Task<ClaimsPrincipal> Validate(string token)
        {
            var openIdIntergration = await GetOpenIdConnectConfiguration(false).ConfigureAwait(false);
            return ValidateTokenImpl(token, openIdIntergration);
        }

        /// <summary>
        ///     Gets the OpenID Connect configuration from the .well-known/openid-configuration
        ///     <remarks>Configuration is cached for performance improvements</remarks>
        /// </summary>
        /// <param name="reload">Flag to reload the configuration</param>
        private async Task<OpenIdConnectConfiguration> GetOpenIdConnectConfiguration(bool reload)
        {
            // The configuration manager is created on first use, so the OpenID URL variable is
            // read only when the first token is validated.
            EnsureConfigurationManagerInitialized(RefreshIntervalInSeconds);

            // RequestRefresh makes the next GetConfigurationAsync fetch the configuration again
            // instead of using the cached copy.
            if (reload) ConfigurationManager.RequestRefresh();

            var openIdIntergration = await ConfigurationManager.GetConfigurationAsync().ConfigureAwait(false);
            return openIdIntergration;
        }

        /// <summary>
        ///     Validates a token with OpenID Connect based on supplied parameters.
        /// </summary>
        /// <param name="token">The token to validate.</param>
        /// <param name="openIdConfiguration">Provided OpenID Connect configuration.</param>
        /// <returns>A <see cref="ClaimsPrincipal" /> representing the user if the token is valid, otherwise null.</returns>
        private static ClaimsPrincipal ValidateTokenImpl(string token, OpenIdConnectConfiguration openIdConfiguration)
        {
            // The signature, lifetime and issuer are checked; audience is accepted as given, and
            // up to five minutes of clock skew is allowed.
            var validationParameters = new TokenValidationParameters
            {
                ValidateIssuer = true,
                ValidIssuer = openIdConfiguration.Issuer,
                ValidateAudience = false,
                ClockSkew = TimeSpan.FromMinutes(5),
                IssuerSigningKeys = openIdConfiguration.SigningKeys
            };

            // Clearing this static map keeps claim types as they appear in the token, e.g. "name"
            // and "email", which GetApplicationUser looks up. The map is process-wide, so every
            // JwtSecurityTokenHandler in the process is affected.
            JwtSecurityTokenHandler.DefaultInboundClaimTypeMap.Clear();
            var tokenHandler = new JwtSecurityTokenHandler();

            try
            {
                // The handler throws on failure rather than returning null.
                var user = tokenHandler.ValidateToken(token, validationParameters, out _);
                return user;
            }
            catch (Exception ex) when (ex is ArgumentNullException or
                ArgumentException or SecurityTokenReplayDetectedException or
                SecurityTokenReplayAddFailedException or SecurityTokenNotYetValidException or
                SecurityTokenNoExpirationException or SecurityTokenInvalidLifetimeException or
                SecurityTokenInvalidAudienceException or SecurityTokenExpiredException)
            {
                // Only the listed exception types are wrapped; signature and other validation
                // failures pass through unchanged.
                throw new InvalidOperationException($"Authentication failed while validating: {ex.Message} ", ex);
            }
        }

        private bool HasTokenExpired(string token, int tokenExpiration)
        {
            var tokenHandler = new JwtSecurityTokenHandler();
            // ReadToken only parses the token and does not check its signature. A value that is
            // not a JWT throws here.
            var jwtToken = tokenHandler.ReadToken(token);
            var expiration = jwtToken.ValidTo;

            // With a ValidTo of 12:00 and tokenExpiration 30, the token counts as expired from
            // 11:30 UTC.
            return DateTime.UtcNow > expiration.AddMinutes(-tokenExpiration);
        }

        private void EnsureConfigurationManagerInitialized(int? refreshIntervalInSeconds)
        {
            // Not thread-safe by itself; in CirrusTokenService it is reached only while the
            // semaphore is held.
            if (ConfigurationManager != null) return;

            var openIdUrl = VmMetadataService.GetOpenIdUrl();
            var oidc = openIdUrl + "/.well-known/openid-configuration";
            ConfigurationManager = new ConfigurationManager<OpenIdConnectConfiguration>(oidc,
                new OpenIdConnectConfigurationRetriever(), HttpClient);

            // Without a value, the library's default refresh interval applies.
            if (refreshIntervalInSeconds.HasValue) ConfigurationManager.RefreshInterval = TimeSpan.FromSeconds(refreshIntervalInSeconds.Value);
        }
    }
}
