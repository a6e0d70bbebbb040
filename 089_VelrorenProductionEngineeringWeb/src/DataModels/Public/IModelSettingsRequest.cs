/*
 * Write side of the model settings, mirroring the read-only settings response: a caller gets one
 * from CreateModelSettingsRequest, sets the values it wants, then passes it to SetModelSettings.
 */
namespace Velroren.Production.Engineering.WebApiClient.DataModels.Public {
    /// <summary>
    /// Provides the setters for the model settings.
    /// </summary>
    public interface IModelSettingsRequest {
        void SetPipeSegmentationPrintSegmentationResult(bool value);

        void SetUseGlobalFlowCorrelations(bool value);

        void SetUseGlobalHeatTransfer(bool value);

        void SetUseGlobalCorrosionModel(bool value);

        void SetPipeSegmentationMaxSegmentLength(double value);

        void SetPipeSegmentationMaxReportingInterval(double value);

        void SetPumpSpeedFactor(double value);
    }
}
