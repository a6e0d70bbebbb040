namespace Velroren.Production.Engineering.AppMetricsHost
{
    using Velroren.Production.Engineering.AppMetricsCommon;

    /// <summary>
    /// HeaderValidator class to verify the request.
    /// </summary>
    static internal class HeaderValidator
    {
        #region Methods
        /// <summary>
        /// The Verify method to verify the request header.
        /// </summary>
        /// <param name="guidString">The GUID string.</param>
        /// <returns>The result.</returns>
        public static bool Verify(string guidString)
        {
            // Validate the GUID passed in from client with the server PIP GUID. If this succeed, this is a valid request.
            var pipGuid = TelemetryConstants.GetPipGuid();

            // The valid request must use the same client ID as the server then pass the header validator
            return pipGuid.Equals(guidString);
        }
        #endregion
    }
}
