namespace Velroren.Production.Engineering.WebApiClient.DataModels.Public {
    /// <summary>
    /// Gets the defined model settings.
    /// </summary>
    public interface IModelSettingsResponse {
        /// <summary>
        /// Gets a value indicating whether [pipe segmentation print segmentation result].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [pipe segmentation print segmentation result]; otherwise, <c>false</c>.
        /// </value>
        bool PipeSegmentationPrintSegmentationResult { get; }

        /// <summary>
        /// Gets a value indicating whether gets or sets the use global flow correlations.
        /// </summary>
        bool UseGlobalFlowCorrelations { get; }

        /// <summary>
        /// Gets a value indicating whether if global heat transfer should be used.
        /// </summary>
        bool UseGlobalHeatTransfer { get; }

        /// <summary>
        /// Gets a value indicating whether [use global corrosion model].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [use global corrosion model]; otherwise, <c>false</c>.
        /// </value>
        bool UseGlobalCorrosionModel { get; }

        /// <summary>
        /// Gets the maximum length of the pipe segmentation.
        /// </summary>
        /// <value>
        /// The maximum length of the pipe segmentation.
        /// </value>
        double PipeSegmentationMaxSegmentLength { get; }

        /// <summary>
        /// Gets the maximum reporting interval of the pipe segmentation.
        /// </summary>
        /// <value>
        /// The maximum reporting interval of the pipe segmentation.
        /// </value>
        double PipeSegmentationMaxReportingInterval { get; }

        /// <summary>
        /// Gets the maximum emulsion inversion water cut.
        /// </summary>
        /// <value>
        /// The maximum emulsion inversion water cut.
        /// </value>
        double MaxEmulsionInversionWaterCut { get; }

        /// <summary>
        /// Gets the pump speed factor.
        /// </summary>
        /// <value>
        /// The pump speed factor.
        /// </value>
        double PumpSpeedFactor { get; }
    }
}
