namespace Velroren.Ocean.Core
{
    /// <summary>
    /// High Level plugin security level.
    /// </summary>
    /// <remarks>
    /// The plugins which meet "VeryHigh" security level are expected to satisfy the following cases:
    /// 1. The plugin is shipped with application installation.
    /// 2. The plugin specified is listed in very trust list by its assembly name, Location and Base64-encoded token.
    /// 3. The specified applications are listed in very trust list by its process name, FileVersionInfo and Base64-encoded token. 
    /// </remarks>
    public enum PluginSecurityLevel
    {
        /// <summary>
        /// The plugin which meets "VeryHigh" security level is signed by the Petrel Publisher's key.
        /// </summary>
        /// <remarks>
        /// Default value
        /// </remarks>
        VeryHigh = 0,

        /// <summary>
        /// The user defined third-party plugin is signed by other TrustedPublishers.
        /// </summary>
        High = 1,

        /// <summary>
        /// The user can configure the third-party plugin into very trust list.
        /// </summary>
        Medium = 2,

        /// <summary>
        /// Any plugin can be installed and loaded without withholding reflection only load testing.
        /// </summary>
        Low = 3
    }
}
