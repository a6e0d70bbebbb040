namespace Velroren.Production.Engineering.WebApi.Metadata.Resources
{
    using System;

    using Velroren.Production.Engineering.Model.Infrastructure.SchemaMetadata;
    using Velroren.Production.Engineering.WebApi.Metadata.Resources.Expects;

    /// <summary>
    /// A resource class for post and get.
    /// </summary>
    public class ModelSettingsResource : ResourceBase
    {
        /// <summary>
        /// The metadata.
        /// </summary>
        protected static DomainObjectMetadata _metaData;

        /// <summary>
        /// Used both as the schema name and to build the operation URIs.
        /// </summary>
        private const string ClassName = "ModelSettings";

        /// <summary>
        /// There is no query string, and GetUri is called without it, so both operations address
        /// the settings collection itself.
        /// </summary>
        private const string QueryString = null;

        /// <summary>
        /// The pipe segmentation max reporting interval.
        /// </summary>
        public const string PipeSegmentationMaxReportingInterval = "PipeSegmentationMaxReportingInterval";

        /// <summary>
        /// The pipe segmentation max segment length.
        /// </summary>
        public const string PipeSegmentationMaxSegmentLength = "PipeSegmentationMaxSegmentLength";

        /// <summary>
        /// The pipe segmentation print segmentation result.
        /// </summary>
        public const string PipeSegmentationPrintSegmentationResult = "PipeSegmentationPrintSegmentationResult";

        /// <summary>
        /// The use global flow correlations.
        /// </summary>
        public const string UseGlobalFlowCorrelations = "UseGlobalFlowCorrelations";

        /// <summary>
        /// The use global heat transfer.
        /// </summary>
        public const string UseGlobalHeatTransfer = "UseGlobalHeatTransfer";

        /// <summary>
        /// The use global corrosion model.
        /// </summary>
        public const string UseGlobalCorrosionModel = "UseGlobalCorrosionModel";

        /// <summary>
        /// The max emulsion inversion watercut.
        /// </summary>
        public const string MaxEmulsionInversionWaterCut = "MaxEmulsionInversionWaterCut";

        /// <summary>
        /// The pump speed factor.
        /// </summary>
        public const string PumpSpeedFactor = "PumpSpeedFactor";

        /// <summary>
        /// Initializes a new instance of the <see cref="ModelSettingsResource"/> class.
        /// </summary>
        /// <param name="pipeSegmentationMaxReportingInterval">
        /// The pipe segmentation max reporting interval.
        /// </param>
        /// <param name="pipeSegmentationMaxSegmentLength">
        /// The pipe segmentation max segment length.
        /// </param>
        /// <param name="pipeSegmentationPrintSegmentationResult">
        /// The pipe segmentation print segmentation result.
        /// </param>
        /// <param name="useGlobalFlowCorrelations">
        /// The use global flow correlations.
        /// </param>
        /// <param name="useGlobalHeatTransfer">
        /// The use global heat transfer.
        /// </param>
        /// <param name="useGlobalCorrosionModel">
        /// The use global corrosion model.
        /// </param>
        /// <param name="maxEmulsionInversionWaterCut">
        /// The max emulsion inversion watercut.
        /// </param>
        /// <param name="pumpSpeedFactor">
        /// The pump speed factor.
        /// </param>
        public ModelSettingsResource(
            double pipeSegmentationMaxReportingInterval,
            double pipeSegmentationMaxSegmentLength,
            bool pipeSegmentationPrintSegmentationResult,
            bool useGlobalFlowCorrelations,
            bool useGlobalHeatTransfer,
            bool useGlobalCorrosionModel,
            double maxEmulsionInversionWaterCut,
            double pumpSpeedFactor)
        {
            // Keys are public constants, so a caller can look them up or patch them by the same
            // names used in the schema.
            this.Add(PipeSegmentationMaxReportingInterval, pipeSegmentationMaxReportingInterval);
            this.Add(PipeSegmentationMaxSegmentLength, pipeSegmentationMaxSegmentLength);
            this.Add(PipeSegmentationPrintSegmentationResult, pipeSegmentationPrintSegmentationResult);
            this.Add(UseGlobalFlowCorrelations, useGlobalFlowCorrelations);
            this.Add(UseGlobalHeatTransfer, useGlobalHeatTransfer);
            this.Add(UseGlobalCorrosionModel, useGlobalCorrosionModel);
            this.Add(MaxEmulsionInversionWaterCut, maxEmulsionInversionWaterCut);
            this.Add(PumpSpeedFactor, pumpSpeedFactor);
        }

        /// <summary>
        /// Gets the meta data for the ModelSettings resource.
        /// </summary>
        /// <value>
        /// The meta data.
        /// </value>
        public static DomainObjectMetadata MetaData
        {
            get
            {
                if (_metaData != null)
                {
                    return _metaData;
                }

                // Read and Update share the same URI; Update takes a patch body and declares no
                // result class.
                SupportedOperationMetadata[] operations =
                {
                    new SupportedOperationMetadata(
                        ClassName,
                        "Gets the simulation settings",
                        SupportedOperationMetadata.OperationType.GET,
                        DomainObjectMetadata.BuildClassName(ClassName),
                        GetUri(ClassName)),
                    new SupportedOperationMetadata(
                        ClassName,
                        "Modify the simulation settings",
                        SupportedOperationMetadata.OperationType.PATCH,
                        null,
                        GetUri(ClassName)) { InputType = PatchRequestResource.MetaData.ClassMetaName }
                };

                _metaData = new DomainObjectMetadata(ClassName, typeof(ModelSettingsResource).FullName, operations)
                {
                    Description = "Model settings"
                };

                _metaData.AddProperty(
                    new DomainObjectMetadataProperty
                    {
                        Name = PipeSegmentationMaxReportingInterval,
                        Type = DomainObjectPropertyType.Double,
                        Description = "Pipe segmentation: Max reporting interval.",
                        ParentName = ClassName
                    });

                // [ModelSettings1.Read.Body.DataElement2]
                _metaData.AddProperty(
                    new DomainObjectMetadataProperty
                    {
                        Name = PipeSegmentationMaxSegmentLength,
                        Type = DomainObjectPropertyType.Double,
                        Description = "Pipe segmentation: Max segment length.",
                        ParentName = ClassName
                    });

                // [ModelSettings1.Read.Body.DataElement3]
                _metaData.AddProperty(
                    new DomainObjectMetadataProperty
                    {
                        Name = PipeSegmentationPrintSegmentationResult,
                        Type = DomainObjectPropertyType.Bool,
                        Description = "Pipe segmentation: Print segmentation result.",
                        ParentName = ClassName
                    });

                // [ModelSettings1.Read.Body.DataElement4]
                _metaData.AddProperty(
                    new DomainObjectMetadataProperty
                    {
                        Name = UseGlobalFlowCorrelations,
                        Type = DomainObjectPropertyType.Bool,
                        Description = "Use global flow correlations.",
                        ParentName = ClassName
                    });

                // [ModelSettings1.Read.Body.DataElement5]
                _metaData.AddProperty(
                    new DomainObjectMetadataProperty
                    {
                        Name = UseGlobalHeatTransfer,
                        Type = DomainObjectPropertyType.Bool,
                        Description = "Use global heat-transfer.",
                        ParentName = ClassName
                    });

                // The bracketed tags on neighbouring properties label data elements; this property
                // carries no tag.
                _metaData.AddProperty(
                    new DomainObjectMetadataProperty
                    {
                        Name = UseGlobalCorrosionModel,
                        Type = DomainObjectPropertyType.Bool,
                        Description = "Use global corrosion model.",
                        ParentName = ClassName
                    });

                // [ModelSettings1.Read.Body.DataElement6]
                _metaData.AddProperty(
                    new DomainObjectMetadataProperty
                    {
                        Name = MaxEmulsionInversionWaterCut,
                        Measurement = "Water_Cut",
                        Type = DomainObjectPropertyType.Double,
                        Description = "Max. emulsion visc. inversion watercut.",
                        ParentName = ClassName
                    });

                // [ModelSettings1.Read.Body.DataElement7]
                _metaData.AddProperty(
                    new DomainObjectMetadataProperty
                    {
                        Name = PumpSpeedFactor,
                        Type = DomainObjectPropertyType.Double,
                        Description = "ESP slippage factor.",
                        ParentName = ClassName
                    });

                return _metaData;
            }
        }
    }
}
