/*
 * Settings for a flow control valve: a generic or catalog-based description, port count and
 * diameter, flow coefficients, choke area, a sub-critical equation choice, and maximum flow limits
 * alongside a MaxFlowRateType selector.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    public interface IFlowControlValve
    {
        /// <summary>
        /// CalculateCriticalPressureRatio and CriticalPressureRatio are separate settable values;
        /// setting the flag does not change the stored ratio through this interface.
        /// </summary>
        bool CalculateCriticalPressureRatio { get; set; }

        double CriticalPressureRatio { get; set; }

        double EquivalentChokeArea { get; set; }

        double GasFlowCoefficient { get; set; }

        GenericValveOptions GenericValveOption { get; set; }

        bool IsGeneric { get; set; }

        double LiquidFlowCoefficient { get; set; }

        MaximumFcvFlowRateType MaxFlowRateType { get; set; }

        double MaxGasFlowThroughValve { get; set; }

        double MaxLiquidFlowThroughValve { get; set; }

        double MaxMassFlowThroughValve { get; set; }

        double MaxWaterFlowThroughValve { get; set; }

        int NumberOfPorts { get; set; }

        double PortDiameter { get; set; }

        double PressureDropRatio { get; set; }

        FCValveSubCriticalCorrelation SubCriticalEquation { get; set; }

        ValveCatalogData ValveCatalogData { get; set; }
    }
}
