/*
 * Declares a borehole's inputs: trajectory, well head, a parent link, geothermal and heat transfer
 * settings, and get-only collections of geothermal surveys, sidetracks, well strings and zone
 * links. Parent is a Borehole and Sidetracks holds Borehole items, so boreholes can nest;
 * IsSidetrack is a separate flag.
 */
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    public interface IBorehole
    {
        bool EnterMDValue { get; set; }
        bool EnterODValue { get; set; }
        /// <summary>
        /// The collections have no setters, so callers add or remove items rather than assigning
        /// new collections.
        /// </summary>
        IDomainObjectCollection<BoreholeGeothermalSurvey> GeoSurveys { get; }
        CalculateSpecifyTypes HeatTransferCoefficientStatus { get; set; }
        HeatTransferOption HeatTransferMethod { get; set; }
        bool IsGeoSurveyDepthTVD { get; set; }
        bool IsSidetrack { get; set; }
        bool IsSimple { get; set; }
        Borehole Parent { get; set; }
        double ProductionFluidMeasuredTemperature { get; set; }
        double ProductionInjectionTime { get; set; }
        double ShortTubingProductionFluidMeasuredTemperature { get; set; }
        bool ShowZones { get; set; }
        IDomainObjectCollection<Borehole> Sidetracks { get; }
        WellTrajectory Trajectory { get; set; }
        /// <summary>
        /// UCoeff is declared next to HeatTransferCoefficientStatus, a CalculateSpecifyTypes value,
        /// and HeatTransferMethod.
        /// </summary>
        double UCoeff { get; set; }
        bool UseWellHeadAmbientTemperature { get; set; }
        WellHead WellHead { get; set; }
        IDomainObjectCollection<WellString> WellStrings { get; }
        IDomainObjectCollection<ZoneLink> ZoneLinks { get; }
    }
}
