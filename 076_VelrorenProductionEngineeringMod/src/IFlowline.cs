/*
 * Describes a flowline: ambient temperature options, start depth, elevation and distances, several
 * survey collections, heat-transfer, corrosion and MAOP overrides, a Pipe section, and flags such
 * as DetailedModel, UseDepth, UseGISData and UseGlobalSettings. The survey collections are
 * get-only. Every scalar, flag and linked object is read-write, and nothing here ties one to
 * another.
 */
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    public interface IFlowline
    {
        double AmbientAirTemperature { get; set; }

        AmbientFluidType AmbientFluidType { get; set; }

        double AmbientTemperature { get; set; }

        AmbientTemperatureOptions AmbientTemperatureOptions { get; set; }

        double AmbientWaterTemperature { get; set; }

        double DepthAtStart { get; set; }

        /// <summary>
        /// Four survey collections exist side by side: detailed geographic, basic deviation,
        /// flowline geothermal and simple geographic.
        /// </summary>
        IDomainObjectCollection<DetailedGeographicSurvey> DetailedGeographicSurveys { get; }

        bool DetailedModel { get; set; }

        DistanceType DeviationSurveyCalc { get; set; }

        IDomainObjectCollection<BasicDeviationSurvey> DeviationSurveys { get; }

        double ElevationDifference { get; set; }

        bool EnterSurveyLength { get; set; }

        IDomainObjectCollection<FlowlineGeothermalSurvey> GeoSurveys { get; }

        DistanceType GeothermalSurveyIndex { get; set; }

        double HorizontalDistance { get; set; }

        bool IsDowncomer { get; set; }

        bool IsFlipped { get; set; }

        double MeasuredDistance { get; set; }

        FlowCorrelation OverrideCorrelation { get; set; }

        /// <summary>
        /// OverrideCorrosion and OverrideMAOP are bool flags, while the other Override-prefixed
        /// members hold model objects of their own types.
        /// </summary>
        bool OverrideCorrosion { get; set; }

        DeWaardCorrosionModel OverrideDeWaardCorrosionModel { get; set; }

        bool OverrideMAOP { get; set; }

        MAOPModel OverrideMAOPModel { get; set; }

        TpaCorrosionModel OverrideTpaCorrosionModel { get; set; }

        HeatTransferOptions OverrideTransferOptions { get; set; }

        double PlatformHeight { get; set; }

        double SeabedDepth { get; set; }

        Pipe Section { get; set; }

        bool ShowAsRiser { get; set; }

        IDomainObjectCollection<SimpleGeographicSurvey> SimpleGeographicSurveys { get; }

        /// <summary>
        /// SurfaceTemperature is a bool, not a temperature value.
        /// </summary>
        bool SurfaceTemperature { get; set; }

        double UndulationRate { get; set; }

        bool UseDepth { get; set; }

        bool UseEnvironmentalData { get; set; }

        bool UseGISData { get; set; }

        bool UseGlobalSettings { get; set; }

        WaterInterpolationMethod WaterInterpolationMethod { get; set; }
    }
}
