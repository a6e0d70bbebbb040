namespace Velroren.Production.Engineering.WebApiClient.Server
{
    /// <summary>
    /// Describe options of what wells will exported in OptimizerFile
    /// </summary>
    public enum OptimizerExportOptionsTypes
    {
        /// <summary>
        /// Unspecified option
        /// </summary>
        None = 0,

        /// <summary>
        /// Exporting ACII or Binary headers with data, without actual HSM model
        /// </summary>
        DataOnly,

        /// <summary>
        /// Exporting Ascii header with data and actual HSM model
        /// </summary>
        DataAndModelText,

        /// <summary>
        /// Exporting binary header with data and model, where model is referenced by file name of HSM file containing it
        /// </summary>
        DataAndModelFileName
    }
}
