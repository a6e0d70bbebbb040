namespace Velroren.Authentication.Cirrus
{
    /// <summary>
    ///     Interface that defines the operations that can be performed by the metadata service.
    /// </summary>
    public interface IVmMetadataService
    {
        /// <summary>
        ///     Gets the access token of the environment VM.
        /// </summary>
        string GetAccessToken();

        /// <summary>
        ///     Gets the Project ID of the environment VM.
        /// </summary>
        string GetProjectId();

        /// <summary>
        ///     Gets the user ID of the environment VM.
        /// </summary>
        string GetUserId();

        /// <summary>
        ///     Gets the base URL of the provisioning service.
        /// </summary>
        string GetProvisioningServiceUrl();

        /// <summary>
        ///     Gets the URL of the OpenId endpoint.
        /// </summary>
        string GetOpenIdUrl();
    }
}
