/*
 * Declares one geothermal survey entry for a flowline: a Flowline member typed as IWebApiFlowline
 * plus eight double-typed values covering distances, temperature, current velocity, UCoeff and
 * thermal properties.
 */
namespace Velroren.Production.Engineering.WebApiClient.Server.Metadata
{
    using Velroren.Production.Engineering.WebApiClient.DataModels.Public.TypeSystem;

    /// <summary>
    /// The Flowline member uses the plain two-argument attribute with no ForeignType arguments.
    /// MeasuredDistance and HorizontalDistance reuse names that IWebApiFlowline also declares.
    /// IWebApiFlowline itself declares no member typed with this interface, only an int
    /// GeothermalSurveyIndex, so no collection leads back from the flowline here.
    /// </summary>
    public interface IWebApiFlowlineGeothermalSurvey : IWebApiType
    {
        // SUMMARY:
        //     Flowline
        [WebApiPropertyMetadata("Flowline", typeof(IWebApiFlowline))]
        IWebApiProperty Flowline { get; }

        // SUMMARY:
        //     MeasuredDistance
        [WebApiPropertyMetadata("MeasuredDistance", typeof(double))]
        IWebApiProperty MeasuredDistance { get; }

        // SUMMARY:
        //     HorizontalDistance
        [WebApiPropertyMetadata("HorizontalDistance", typeof(double))]
        IWebApiProperty HorizontalDistance { get; }

        // SUMMARY:
        //     Temperature
        [WebApiPropertyMetadata("Temperature", typeof(double))]
        IWebApiProperty Temperature { get; }

        // SUMMARY:
        //     CurrentVelocity
        [WebApiPropertyMetadata("CurrentVelocity", typeof(double))]
        IWebApiProperty CurrentVelocity { get; }

        // SUMMARY:
        //     UCoeff
        [WebApiPropertyMetadata("UCoeff", typeof(double))]
        IWebApiProperty UCoeff { get; }

        // SUMMARY:
        //     ThermalConductivity
        [WebApiPropertyMetadata("ThermalConductivity", typeof(double))]
        IWebApiProperty ThermalConductivity { get; }

        // SUMMARY:
        //     Density
        [WebApiPropertyMetadata("Density", typeof(double))]
        IWebApiProperty Density { get; }

        // SUMMARY:
        //     SpecificHeatCapacity
        [WebApiPropertyMetadata("SpecificHeatCapacity", typeof(double))]
        IWebApiProperty SpecificHeatCapacity { get; }
    }
}
