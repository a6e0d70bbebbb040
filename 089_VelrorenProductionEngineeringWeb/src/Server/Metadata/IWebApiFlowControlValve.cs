/*
 * Declares the metadata-only property set of a flow control valve: every member is an
 * IWebApiProperty getter whose WebApiPropertyMetadata attribute gives the member's name and a CLR
 * type. Sizing values appear as doubles (choke area, flow coefficients, port diameter, pressure
 * ratios and four maximum flow limits). Selectors such as SubCriticalEquation, MaxFlowRateType and
 * GenericValveOption appear as int, and switches such as IsGeneric and
 * CalculateCriticalPressureRatio appear as bool. ValveCatalogData is typed only as object. The
 * closing five members share their attribute arguments with the other element interfaces.
 */
namespace Velroren.Production.Engineering.WebApiClient.Server.Metadata
{
    using Velroren.Production.Engineering.WebApiClient.DataModels.Public.TypeSystem;

    /// <summary>
    /// The int-typed selectors carry no enum type in their metadata, so this interface does not fix
    /// their allowed codes. IsActive adds a third false argument. WellString and Network pass
    /// false, false and ForeignType.Child, while Location passes false, true and
    /// ForeignType.Relationship, and each ends with its own name string. Pairs such as
    /// CalculateCriticalPressureRatio with CriticalPressureRatio, or IsGeneric with
    /// GenericValveOption, are declared side by side, but this interface does not tie one to the
    /// other.
    /// </summary>
    public interface IWebApiFlowControlValve : IWebApiType
    {
        // SUMMARY:
        //     SubCriticalEquation
        [WebApiPropertyMetadata("SubCriticalEquation", typeof(int))]
        IWebApiProperty SubCriticalEquation { get; }

        // SUMMARY:
        //     EquivalentChokeArea
        [WebApiPropertyMetadata("EquivalentChokeArea", typeof(double))]
        IWebApiProperty EquivalentChokeArea { get; }

        // SUMMARY:
        //     GasFlowCoefficient
        [WebApiPropertyMetadata("GasFlowCoefficient", typeof(double))]
        IWebApiProperty GasFlowCoefficient { get; }

        // SUMMARY:
        //     IsGeneric
        [WebApiPropertyMetadata("IsGeneric", typeof(bool))]
        IWebApiProperty IsGeneric { get; }

        // SUMMARY:
        //     LiquidFlowCoefficient
        [WebApiPropertyMetadata("LiquidFlowCoefficient", typeof(double))]
        IWebApiProperty LiquidFlowCoefficient { get; }

        // SUMMARY:
        //     MaxFlowRateType
        [WebApiPropertyMetadata("MaxFlowRateType", typeof(int))]
        IWebApiProperty MaxFlowRateType { get; }

        // SUMMARY:
        //     MaxGasFlowThroughValve
        [WebApiPropertyMetadata("MaxGasFlowThroughValve", typeof(double))]
        IWebApiProperty MaxGasFlowThroughValve { get; }

        // SUMMARY:
        //     MaxLiquidFlowThroughValve
        [WebApiPropertyMetadata("MaxLiquidFlowThroughValve", typeof(double))]
        IWebApiProperty MaxLiquidFlowThroughValve { get; }

        // SUMMARY:
        //     MaxWaterFlowThroughValve
        [WebApiPropertyMetadata("MaxWaterFlowThroughValve", typeof(double))]
        IWebApiProperty MaxWaterFlowThroughValve { get; }

        // SUMMARY:
        //     MaxMassFlowThroughValve
        [WebApiPropertyMetadata("MaxMassFlowThroughValve", typeof(double))]
        IWebApiProperty MaxMassFlowThroughValve { get; }

        // SUMMARY:
        //     NumberOfPorts
        [WebApiPropertyMetadata("NumberOfPorts", typeof(int))]
        IWebApiProperty NumberOfPorts { get; }

        // SUMMARY:
        //     PortDiameter
        [WebApiPropertyMetadata("PortDiameter", typeof(double))]
        IWebApiProperty PortDiameter { get; }

        // SUMMARY:
        //     PressureDropRatio
        [WebApiPropertyMetadata("PressureDropRatio", typeof(double))]
        IWebApiProperty PressureDropRatio { get; }

        // SUMMARY:
        //     GenericValveOption
        [WebApiPropertyMetadata("GenericValveOption", typeof(int))]
        IWebApiProperty GenericValveOption { get; }

        // SUMMARY:
        //     CalculateCriticalPressureRatio
        [WebApiPropertyMetadata("CalculateCriticalPressureRatio", typeof(bool))]
        IWebApiProperty CalculateCriticalPressureRatio { get; }

        // SUMMARY:
        //     CriticalPressureRatio
        [WebApiPropertyMetadata("CriticalPressureRatio", typeof(double))]
        IWebApiProperty CriticalPressureRatio { get; }

        // SUMMARY:
        //     ValveCatalogData
        [WebApiPropertyMetadata("ValveCatalogData", typeof(object))]
        IWebApiProperty ValveCatalogData { get; }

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
