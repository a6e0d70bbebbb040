namespace Velroren.Production.Engineering.WebApiClient.Server.Metadata
{
    using Velroren.Production.Engineering.WebApiClient.DataModels.Public.TypeSystem;
    using Velroren.Production.Engineering.WebApiClient.Server.Metadata;

    /// <summary>
    /// Flowline algorithm
    /// </summary>
    public interface IWebApiFlowline : IWebApiType
    {
        // SUMMARY:
        //     ShowAsRiser
        [WebApiPropertyMetadata("ShowAsRiser", typeof(bool))]
        IWebApiProperty ShowAsRiser { get; }

        // SUMMARY:
        //     DetailedModel
        [WebApiPropertyMetadata("DetailedModel", typeof(bool))]
        IWebApiProperty DetailedModel { get; }

        // SUMMARY:
        //     UseGISData
        [WebApiPropertyMetadata("UseGISData", typeof(bool))]
        IWebApiProperty UseGISData { get; }

        // SUMMARY:
        //     UndulationRate
        [WebApiPropertyMetadata("UndulationRate", typeof(double))]
        IWebApiProperty UndulationRate { get; }

        // SUMMARY:
        //     EnterSurveyLength
        [WebApiPropertyMetadata("EnterSurveyLength", typeof(bool))]
        IWebApiProperty EnterSurveyLength { get; }

        // SUMMARY:
        //     MeasuredDistance
        [WebApiPropertyMetadata("MeasuredDistance", typeof(double))]
        IWebApiProperty MeasuredDistance { get; }

        // SUMMARY:
        //     HorizontalDistance
        [WebApiPropertyMetadata("HorizontalDistance", typeof(double))]
        IWebApiProperty HorizontalDistance { get; }

        // SUMMARY:
        //     ElevationDifference
        [WebApiPropertyMetadata("ElevationDifference", typeof(double))]
        IWebApiProperty ElevationDifference { get; }

        // SUMMARY:
        //     SeabedDepth
        [WebApiPropertyMetadata("SeabedDepth", typeof(double))]
        IWebApiProperty SeabedDepth { get; }

        // SUMMARY:
        //     PlatformHeight
        [WebApiPropertyMetadata("PlatformHeight", typeof(double))]
        IWebApiProperty PlatformHeight { get; }

        // SUMMARY:
        //     AmbientTemperature
        [WebApiPropertyMetadata("AmbientTemperature", typeof(double))]
        IWebApiProperty AmbientTemperature { get; }

        // SUMMARY:
        //     AmbientAirTemperature
        [WebApiPropertyMetadata("AmbientAirTemperature", typeof(double))]
        IWebApiProperty AmbientAirTemperature { get; }

        // SUMMARY:
        //     AmbientWaterTemperature
        [WebApiPropertyMetadata("AmbientWaterTemperature", typeof(double))]
        IWebApiProperty AmbientWaterTemperature { get; }

        // SUMMARY:
        //     AmbientTemperatureOptions
        [WebApiPropertyMetadata("AmbientTemperatureOptions", typeof(int))]
        IWebApiProperty AmbientTemperatureOptions { get; }

        // SUMMARY:
        //     AmbientFluidType
        [WebApiPropertyMetadata("AmbientFluidType", typeof(int))]
        IWebApiProperty AmbientFluidType { get; }

        // SUMMARY:
        //     WaterInterpolationMethod
        [WebApiPropertyMetadata("WaterInterpolationMethod", typeof(int))]
        IWebApiProperty WaterInterpolationMethod { get; }

        // SUMMARY:
        //     DeviationSurveyCalc
        [WebApiPropertyMetadata("DeviationSurveyCalc", typeof(bool))]
        IWebApiProperty DeviationSurveyCalc { get; }

        // SUMMARY:
        //     IsFlipped
        [WebApiPropertyMetadata("IsFlipped", typeof(bool))]
        IWebApiProperty IsFlipped { get; }

        // SUMMARY:
        //     GeothermalSurveyIndex
        [WebApiPropertyMetadata("GeothermalSurveyIndex", typeof(int))]
        IWebApiProperty GeothermalSurveyIndex { get; }

        // SUMMARY:
        //     UseGlobalSettings
        [WebApiPropertyMetadata("UseGlobalSettings", typeof(bool))]
        IWebApiProperty UseGlobalSettings { get; }

        // SUMMARY:
        //     IsDowncomer
        [WebApiPropertyMetadata("IsDowncomer", typeof(bool))]
        IWebApiProperty IsDowncomer { get; }

        // SUMMARY:
        //     UseEnvironmentalData
        [WebApiPropertyMetadata("UseEnvironmentalData", typeof(bool))]
        IWebApiProperty UseEnvironmentalData { get; }

        // SUMMARY:
        //     SurfaceTemperature
        [WebApiPropertyMetadata("SurfaceTemperature", typeof(double))]
        IWebApiProperty SurfaceTemperature { get; }

        // SUMMARY:
        //     DepthAtStart
        [WebApiPropertyMetadata("DepthAtStart", typeof(double))]
        IWebApiProperty DepthAtStart { get; }

        // SUMMARY:
        //     UseDepth
        [WebApiPropertyMetadata("UseDepth", typeof(bool))]
        IWebApiProperty UseDepth { get; }

        // SUMMARY:
        //     Section
        [WebApiPropertyMetadata("Section", typeof(IWebApiFlowlineSection))]
        IWebApiProperty Section { get; }

        // SUMMARY:
        //     OverrideCorrelation
        [WebApiPropertyMetadata("OverrideCorrelation", typeof(bool))]
        IWebApiProperty OverrideCorrelation { get; }

        // SUMMARY:
        //     OverrideTransferOptions
        [WebApiPropertyMetadata("OverrideTransferOptions", typeof(bool))]
        IWebApiProperty OverrideTransferOptions { get; }

        // SUMMARY:
        //     OverrideCorrosion
        [WebApiPropertyMetadata("OverrideCorrosion", typeof(bool))]
        IWebApiProperty OverrideCorrosion { get; }

        // SUMMARY:
        //     OverrideTpaCorrosionModel
        [WebApiPropertyMetadata("OverrideTpaCorrosionModel", typeof(bool))]
        IWebApiProperty OverrideTpaCorrosionModel { get; }

        // SUMMARY:
        //     OverrideDeWaardCorrosionModel
        [WebApiPropertyMetadata("OverrideDeWaardCorrosionModel", typeof(bool))]
        IWebApiProperty OverrideDeWaardCorrosionModel { get; }

        // SUMMARY:
        //     OverrideMAOP
        [WebApiPropertyMetadata("OverrideMAOP", typeof(bool))]
        IWebApiProperty OverrideMAOP { get; }

        // SUMMARY:
        //     OverrideMAOPModel
        [WebApiPropertyMetadata("OverrideMAOPModel", typeof(bool))]
        IWebApiProperty OverrideMAOPModel { get; }

         // SUMMARY:
        //     Name
        [WebApiPropertyMetadata("Name", typeof(string))]
        IWebApiProperty Name { get; }

        // SUMMARY:
        //     IsActive
        [WebApiPropertyMetadata("IsActive", typeof(bool), false)]
        IWebApiProperty IsActive { get; }

        // SUMMARY:
        //     WellString
        [WebApiPropertyMetadata("WellString", typeof(IWebApiWellString), false, false, ForeignType.Child, "WellString")]
        IWebApiProperty WellString { get; }

        // SUMMARY:
        //     Location
        [WebApiPropertyMetadata("Location", typeof(IWebApiLocation), false, true, ForeignType.Relationship, "Location")]
        IWebApiProperty Location { get; }

        // SUMMARY:
        //     Network
        [WebApiPropertyMetadata("Network", typeof(IWebApiNetwork), false, false, ForeignType.Child, "Network")]
        IWebApiProperty Network { get; }
    }
}
