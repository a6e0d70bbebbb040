using System;

namespace Velroren.Authentication.Cirrus
{
    /// <summary>
    ///     Class represents a service for retrieving metadata about a virtual machine instance.
    /// </summary>
    /// <remarks>
    ///     This class implements the <see cref="IVmMetadataService" /> interface and provides a way to
    ///     retrieve various pieces of metadata about a VM instance, such as its access token, project ID, provisioning service
    ///     URL, user ID, and OpenID URL. The values are read from environment variables.
    /// </remarks>
    public class VmMetadataService : IVmMetadataService
    {
        /// <summary>
        /// Every getter reads the environment on each call; nothing is cached.
        /// </summary>
        public string GetAccessToken()
        {
            return GetEnvironmentVariable("USER_ACCESSTOKEN");
        }

        public string GetProjectId()
        {
            return GetEnvironmentVariable("PROJECT_PROJECTID");
        }

        public string GetProvisioningServiceUrl()
        {
            return GetEnvironmentVariable("PROJECT_VMSERVICEBASEURL");
        }

        public string GetUserId()
        {
            return GetEnvironmentVariable("USER_USERID");
        }

        public string GetOpenIdUrl()
        {
            return GetEnvironmentVariable("PROJECT_SAUTHOPENIDCONFIGSERVICEURL");
        }

        private string GetEnvironmentVariable(string key)
        {
            var value = Environment.GetEnvironmentVariable(key);
            // An empty value is treated the same as a missing one, so callers never receive null
            // or an empty string.
            if (string.IsNullOrEmpty(value)) throw new InvalidOperationException($"Environment variable {key} is not defined.");
            return value;
        }
    }
}
