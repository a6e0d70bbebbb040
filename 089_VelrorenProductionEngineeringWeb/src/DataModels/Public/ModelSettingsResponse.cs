/*
 * Reads model settings from a JSON facade into get-only properties. Each key is read only when
 * TokenExists reports it, so a missing key leaves the property at its default, false for flags and
 * 0 for numbers. Double values that come back as NaN are skipped too, so NaN and a missing key
 * look the same to callers.
 */
using System;
using Newtonsoft.Json;
using Velroren.Production.Engineering.WebApiClient.Json;

namespace Velroren.Production.Engineering.WebApiClient.DataModels.Public
{
    public class ModelSettingsResponse : IModelSettingsResponse
    {
        public ModelSettingsResponse(IJsonMapFacade settings)
        {
            // Boolean keys are taken as read without any further check.
            if (settings.TokenExists("PipeSegmentationPrintSegmentationResult"))
                PipeSegmentationPrintSegmentationResult = settings.Get<bool>("PipeSegmentationPrintSegmentationResult");
            if (settings.TokenExists("UseGlobalFlowCorrelations"))
                UseGlobalFlowCorrelations = settings.Get<bool>("UseGlobalFlowCorrelations");
            if (settings.TokenExists("UseGlobalHeatTransfer"))
                UseGlobalHeatTransfer = settings.Get<bool>("UseGlobalHeatTransfer");
            if (settings.TokenExists("UseGlobalCorrosionModel"))
                UseGlobalCorrosionModel = settings.Get<bool>("UseGlobalCorrosionModel");
            if (settings.TokenExists("PipeSegmentationMaxSegmentLength"))
            {
                var max = settings.Get<double>("PipeSegmentationMaxSegmentLength");
                // For example a NaN PipeSegmentationMaxSegmentLength leaves the property at 0.0,
                // the same as when the key is missing.
                if (!Double.IsNaN(max))
                {
                    PipeSegmentationMaxSegmentLength = max;
                }

            }
            if (settings.TokenExists("PipeSegmentationMaxReportingInterval"))
            {
                var spacing = settings.Get<double>("PipeSegmentationMaxReportingInterval");
                if (!Double.IsNaN(spacing))
                {
                    PipeSegmentationMaxReportingInterval = spacing;
                }
            }
            // MaxEmulsionInversionWaterCut is read here even though ModelSettingsRequest has no
            // setter for it.
            if (settings.TokenExists("MaxEmulsionInversionWaterCut"))
            {
                var max = settings.Get<double>("MaxEmulsionInversionWaterCut");
                if (!Double.IsNaN(max))
                {
                    MaxEmulsionInversionWaterCut = max;
                }

            }
            if (settings.TokenExists("PumpSpeedFactor"))
            {
                var max = settings.Get<double>("PumpSpeedFactor");
                if (!Double.IsNaN(max))
                {
                    PumpSpeedFactor = max;
                }

            }
        }

        public bool PipeSegmentationPrintSegmentationResult { get; }
        public bool UseGlobalFlowCorrelations { get; }
        public bool UseGlobalHeatTransfer { get; }
        public bool UseGlobalCorrosionModel { get; }
        public double PipeSegmentationMaxSegmentLength { get; }
        public double PipeSegmentationMaxReportingInterval { get; }
        public double MaxEmulsionInversionWaterCut { get; }
        public double PumpSpeedFactor { get; }
    }
}
