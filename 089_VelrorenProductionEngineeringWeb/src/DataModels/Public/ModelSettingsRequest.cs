/*
 * Collects optional model setting changes and turns them into a payload dictionary. Each setting
 * is a private nullable property that stays null until its setter runs, and GetPayload adds a key
 * only for settings that were set, so unset settings are left out rather than sent as defaults.
 * Only SetPipeSegmentationPrintSegmentationResult is public on the class; the other setters are
 * explicit interface implementations, so callers need an IModelSettingsRequest reference to reach
 * them.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Velroren.Production.Engineering.WebApiClient.DataModels.Public
{
    public class ModelSettingsRequest : IModelSettingsRequest
    {
        private bool? PipeSegmentationPrintSegmentationResult { get; set; }
        private bool? UseGlobalFlowCorrelations { get; set; }
        private bool? UseGlobalHeatTransfer { get; set; }
        private bool? UseGlobalCorrosionModel { get; set; }
        private double? PipeSegmentationMaxSegmentLength { get; set; }
        private double? PipeSegmentationMaxReportingInterval { get; set; }
        private double? PumpSpeedFactor { get; set; }
        public Dictionary<string, object> GetPayload()
        {
            // With no setter called the payload is empty; after only SetPumpSpeedFactor(1.2) it
            // holds just "PumpSpeedFactor" with 1.2.
            var payload = new Dictionary<string, object>
            {
            };

            if (PipeSegmentationPrintSegmentationResult != null)
                payload["PipeSegmentationPrintSegmentationResult"] = PipeSegmentationPrintSegmentationResult;
            if (UseGlobalFlowCorrelations != null)
                payload["UseGlobalFlowCorrelations"] = UseGlobalFlowCorrelations;
            if (UseGlobalHeatTransfer != null)
                payload["UseGlobalHeatTransfer"] = UseGlobalHeatTransfer;
            if (UseGlobalCorrosionModel != null)
                payload["UseGlobalCorrosionModel"] = UseGlobalCorrosionModel;
            if (PipeSegmentationMaxSegmentLength != null)
                payload["PipeSegmentationMaxSegmentLength"] = PipeSegmentationMaxSegmentLength;
            if (PipeSegmentationMaxReportingInterval != null)
                payload["PipeSegmentationMaxReportingInterval"] = PipeSegmentationMaxReportingInterval;
            if (PumpSpeedFactor != null)
                payload["PumpSpeedFactor"] = PumpSpeedFactor;
            return payload;
        }

        public void SetPipeSegmentationPrintSegmentationResult(bool value)
        {
            PipeSegmentationPrintSegmentationResult = value;
        }

        /// <summary>
        /// Calling a setter again overwrites the earlier value; nothing clears a setting back to
        /// null.
        /// </summary>
        void IModelSettingsRequest.SetUseGlobalFlowCorrelations(bool value)
        {
            UseGlobalFlowCorrelations = value;
        }

        void IModelSettingsRequest.SetUseGlobalHeatTransfer(bool value)
        {
            UseGlobalHeatTransfer = value;
        }

        void IModelSettingsRequest.SetUseGlobalCorrosionModel(bool value)
        {
            UseGlobalCorrosionModel = value;
        }

        void IModelSettingsRequest.SetPipeSegmentationMaxSegmentLength(double value)
        {
            PipeSegmentationMaxSegmentLength = value;
        }

        void IModelSettingsRequest.SetPipeSegmentationMaxReportingInterval(double value)
        {
            PipeSegmentationMaxReportingInterval = value;
        }

        void IModelSettingsRequest.SetPumpSpeedFactor(double value)
        {
            PumpSpeedFactor = value;
        }
    }
}
