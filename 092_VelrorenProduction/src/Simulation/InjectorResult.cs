/*
 * Extends EquipmentResult with figures for an injector: injection gas pressures and temperatures,
 * injection fluid rates and properties, port, tubing, choke and coiled tubing values, and a block
 * of valve settings, status and gas rates. Each value is a plain settable property with no checks,
 * so units and ranges depend on whoever fills it.
 */
using System.Runtime.Serialization;
using System;

namespace Velroren.Production.Simulation
{
   [DataContract]
    public class InjectorResult : EquipmentResult
    {
        [DataMember]
        public Double ArtificialLiftFlowrateConversionFactor { get; set; }
        /// <summary>
        /// Free text, and nothing here applies the conversion factor above to any rate.
        /// </summary>
        [DataMember]
        public string ArtificialLiftFlowrateType { get; set; }
        [DataMember]
        public Double InjectionGasPressureAtCasingHead { get; set; }
        [DataMember]
        public Double InjectionGasPressureAtInjectionPoint { get; set; }
        [DataMember]
        public Double InjectionGasTemperatureAtInjectionPoint { get; set; }
        [DataMember]
        public Double InjectionGasTemperatureAtCasingHead { get; set; }
        /// <summary>
        /// The liquid, gas and mass rates are stored separately, and nothing here derives the mass
        /// rate from the other two.
        /// </summary>
        [DataMember]
        public Double InjectionFluidStockTankLiquidRate { get; set; }
        [DataMember]
        public Double InjectionFluidStockTankGasRate { get; set; }
        [DataMember]
        public Double InjectionFluidStockTankMassRate { get; set; }
        [DataMember]
        public Double InjectionPortDepth { get; set; }
        [DataMember]
        public Double PressureDifferenceAcrossInjectionPort { get; set; }
        [DataMember]
        public Double TemperatureDifferenceAcrossInjectionPort { get; set; }
        [DataMember]
        public Double InjectionFluidTemperature { get; set; }
        [DataMember]
        public Double InjectionFluidEnthalpy { get; set; }
        [DataMember]
        public Double InjectionFluidGasSpecificGravity { get; set; }
        [DataMember]
        public Double ProductionFluidTemperature { get; set; }
        [DataMember]
        public Double MixedFluidTemperature { get; set; }
        [DataMember]
        public Double TubingPressure { get; set; }
        [DataMember]
        public Double SurfaceChokeDiameter { get; set; }
        [DataMember]
        public Double SurfaceInjectionPressure { get; set; }
        [DataMember]
        public Double LimitRatio { get; set; }
        [DataMember]
        public Double CoiledTubingInjectionPressure { get; set; }
        /// <summary>
        /// FluidName and FluidHandleString are plain strings, and nothing here checks any link
        /// between them.
        /// </summary>
        [DataMember]
        public String FluidName { get; set; }
        [DataMember]
        public String FluidHandleString { get; set; }

        /// <summary>
        /// The members from here down describe the valve. Its type, operation mode, status and
        /// position status are strings rather than enums, so any text passes through serialization
        /// unchanged.
        /// </summary>
        [DataMember]
        public Double ValvePortDiameter { get; set; }
        [DataMember]
        public string ValveType { get; set; }
        [DataMember]
        public string ValveOperationMode { get; set; }
        [DataMember]
        public Double ValvePortToBellowArea { get; set; }
        [DataMember]
        public Double ValveDischargeCoefficient { get; set; }
        /// <summary>
        /// Name used as it stands. As with every member here, the property name is the serialized
        /// name, so renaming it changes the contract.
        /// </summary>
        [DataMember]
        public Double ValvePtro { get; set; }
        [DataMember]
        public Double ValveDomePressure { get; set; }
        [DataMember]
        public Double ValveOpeningPressure { get; set; }
        [DataMember]
        public Double ValveClosingPressure { get; set; }

        [DataMember]
        public string ValveStatus { get; set; }
        [DataMember]
        public Double ValveGasRateNoThrottling { get; set; }
        [DataMember]
        public Double GasRateMax { get; set; }
        [DataMember]
        public Double TuningFactor { get; set; }
        [DataMember]
        public string ValvePositionStatus { get; set; }
        /// <summary>
        /// Nothing here bounds this percentage or relates it to ValvePositionStatus.
        /// </summary>
        [DataMember]
        public Double ValvePercentOpen { get; set; }

        [DataMember]
        public Double ValveDomeTemperature { get; set; }

    }
}
