/*
 * Obtains access tokens and the current user from a token service that is reachable only on a
 * provisioned VM, and exposes them through blocking methods. Both public methods run the async
 * work on the thread pool and wait for it. Any exception becomes an empty token or a null user,
 * with the message kept in ErrorMessage. GetAsync creates a fresh HttpClient for each call, checks
 * that the service is available, then runs the supplied request. It logs each kind of failure,
 * rethrows it and disposes the client afterwards.
 */
using Velroren.Authentication.Cirrus;
using Velroren.Production.Engineering.Model.Cloud.ModelManagement;
using Velroren.Production.Engineering.Model.Cloud.Utils.Services;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.Logger;
using Velroren.Production.Engineering.Model.Infrastructure.System;
using System;
using System.Net.Http;
using System.Threading.Tasks;

namespace Velroren.Production.Engineering.Model.Cloud.Utils
{
    /// <summary>
    /// Gets access tokens and the user from the Cirrus token service, which is available only on a
    /// Velroren VM. The synchronous methods block until the call finishes.
    /// </summary>
    public class CloudTokenService : ITokenService
    {
        /// <summary>
        /// Cleared at the start of each GetAsync call; the blocking wrappers set it to the
        /// exception message when a call fails.
        /// </summary>
        public string ErrorMessage { get; private set; } = string.Empty;

        public ApplicationUser ApplicationUser { get; private set; }

        public string GetAccessToken()
        {
            // Starts empty, so a failed call returns an empty token, which LaunchData callers
            // treat as no token.
            var token = string.Empty;
            // Task.Run moves the await off the caller's synchronization context, so the blocking
            // Wait cannot deadlock a UI thread. Exceptions are caught inside the task, so Wait
            // does not throw.
            Task.Run(async () =>
            {
                try
                {
                    token = await GetAccessTokenAsync();
                }
                catch (Exception ex)
                {
                    ErrorMessage = ex.Message;
                    NuLogger.Error("Error when calling GetAccessTokenAsync: " + ex.Message, LogCategories.User);
                }
            }).Wait();
            return token;
        }

        public ApplicationUser GetApplicationUser()
        {
            // Stays null when the call fails, matching the empty-token behaviour of
            // GetAccessToken.
            ApplicationUser user = null;
            Task.Run(async () =>
            {
                try
                {
                    user = await GetApplicationUserAsync();
                }
                catch (Exception ex)
                {
                    ErrorMessage = ex.Message;
                    NuLogger.Error("Error when calling GetApplicationUser: " + ex.Message, LogCategories.User);
                }
            }).Wait();
            return user;
        }

        private static void LogEnvironmentVariablesInfo()
        {
            var vmMetadataService = new VmMetadataService();
            // Logs only whether the VM access token is present, never its value.
            LogVmMetadataInfo("USER_ACCESSTOKEN", () => string.IsNullOrEmpty(vmMetadataService.GetAccessToken()) ? "<empty>" : "<present>");
            LogVmMetadataInfo("PROJECT_PROJECTID", vmMetadataService.GetProjectId);
            LogVmMetadataInfo("PROJECT_VMSERVICEBASEURL", vmMetadataService.GetProvisioningServiceUrl);
            LogVmMetadataInfo("USER_USERID", vmMetadataService.GetUserId);
            LogVmMetadataInfo("PROJECT_SAUTHOPENIDCONFIGSERVICEURL", vmMetadataService.GetOpenIdUrl);
        }

        /// <summary>
        /// Each lookup is isolated, so a failing metadata read is logged and the remaining entries
        /// are still logged.
        /// </summary>
        private static void LogVmMetadataInfo(string key, Func<string> method)
        {
            var prefix = key + ":";

            try
            {
                NuLogger.Info(prefix + method.Invoke());
            }
            catch (Exception e)
            {
                NuLogger.Error(prefix + e.Message);
            }
        }

        private async Task<string> GetAccessTokenAsync()
        {
            var token = await GetAsync(async (httpClient, cirrusTokenService) =>
            {
                var vmMetadataService = new VmMetadataService();
                // The token comes from the provisioning service, which uses the same HttpClient
                // that GetAsync disposes when the call ends.
                var provisioningService = new ProvisioningService(vmMetadataService, httpClient, 3);
                return await provisioningService.GetSauthToken();
            });
            return token;
        }

        private async Task<ApplicationUser> GetApplicationUserAsync()
        {
            var user = await GetAsync(async (httpClient, cirrusTokenService) =>
            {
                return await cirrusTokenService.GetUser();
            });
            return user;
        }

        private async Task<T> GetAsync<T>(Func<HttpClient, CirrusTokenService, Task<T>> func) where T : class
        {
            ErrorMessage = string.Empty;
            // The client times out after 60 seconds. Because the request is awaited inside the
            // try, the finally block disposes the client only after the request has completed.
            var httpClient = new HttpClient { Timeout = TimeSpan.FromSeconds(60) };
            var raishService = new CirrusTokenService(httpClient, 30);
            try
            {
                if (raishService.IsAvailable())
                {
                    return await func(httpClient, raishService);
                }
                else
                {
                    // Unavailability is raised as InvalidOperationException, so it passes through
                    // the matching catch below and is logged before it is rethrown.
                    throw new InvalidOperationException("Cirrus token service not available. This is most likely because your are not running on a VELROREN VM.");
                }
            }
            catch (HttpRequestException ex)
            {
                // Every catch rethrows with a bare throw, which keeps the original stack trace;
                // the public wrapper then decides the return value.
                NuLogger.Error("Cirrus access request failed. " + ex.Message, LogCategories.User);
                throw;
            }
            catch (ProvisioningException e)
            {
                NuLogger.Error($"Cirrus access request failed. Status code:{e.StatusCode} Message: {e.Message}", LogCategories.User);
                NuLogger.Info("Url:" + e.Url);
                LogEnvironmentVariablesInfo();

                // Any status of 500 or above is treated as a temporary server problem and gets a
                // hint message.
                if (e.StatusCode >= System.Net.HttpStatusCode.InternalServerError)
                    ErrorMessage = "This is a server issue which is temporary. Please try again and contact support if it keeps failing";

                throw;
            }
            catch (ContextException contextException)
            {
                NuLogger.Error(contextException.Message);
                throw;
            }
            catch (TaskCanceledException ex)
            {
                // HttpClient reports its own timeout as TaskCanceledException, so this covers
                // requests that run past 60 seconds.
                NuLogger.Error("Cirrus access request timed out. " + ex.Message, LogCategories.User);
                throw;
            }
            catch (InvalidOperationException ex)
            {
                NuLogger.Error("Cirrus metadata access failed. " + ex.Message, LogCategories.User);
                throw;
            }
            finally
            {
                httpClient.Dispose();
            }
        }
    }
}
