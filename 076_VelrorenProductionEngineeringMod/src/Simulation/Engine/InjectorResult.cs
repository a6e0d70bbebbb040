using Velroren.Production.Common.Diagnostics;
using Velroren.Production.Engineering.Model.Infrastructure;
using System.Runtime.Serialization;

namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Engine
{
    [System.Diagnostics.DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name = "InjectorResult", Namespace = "http://schemas.datacontract.org/2004/07/Velroren.Production.Simulation")]
    public class InjectorResult : EquipmentResult
    {

        [DataMember]
        public double ArtificialLiftFlowrateConversionFactor
        {
            get
            {
                return this.artificialLiftFlowrateConversionFactorField;
            }
            set
            {
                this.artificialLiftFlowrateConversionFactorField = value;
            }
        }

        [DataMember]
        public string ArtificialLiftFlowrateType
        {
            get
            {
                return this.artificialLiftFlowrateTypeField;
            }
            set
            {
                this.artificialLiftFlowrateTypeField = value;
            }
        }

        [DataMember]
        public double CoiledTubingInjectionPressure
        {
            get
            {
                return this.coiledTubingInjectionPressureField;
            }
            set
            {
                this.coiledTubingInjectionPressureField = value;
            }
        }

        [DataMember]
        public string FluidName
        {
            get
            {
                return this.fluidNameField;
            }
            set
            {
                this.fluidNameField = value;
            }
        }

        [DataMember]
        public double InjectionGasPressureAtCasingHead
        {
            get
            {
                return this.injectionGasPressureAtCasingHeadField;
            }
            set
            {
                this.injectionGasPressureAtCasingHeadField = value;
            }
        }

        [DataMember]
        public double InjectionGasPressureAtInjectionPoint
        {
            get
            {
                return this.injectionGasPressureAtInjectionPointField;
            }
            set
            {
                this.injectionGasPressureAtInjectionPointField = value;
            }
        }

        [DataMember]
        public double InjectionGasTemperatureAtCasingHead
        {
            get
            {
                return this.injectionGasTemperatureAtCasingHeadField;
            }
            set
            {
                this.injectionGasTemperatureAtCasingHeadField = value;
            }
        }

        [DataMember]
        public double InjectionGasTemperatureAtInjectionPoint
        {
            get
            {
                return this.injectionGasTemperatureAtInjectionPointField;
            }
            set
            {
                this.injectionGasTemperatureAtInjectionPointField = value;
            }
        }

        [DataMember]
        public double InjectionFluidEnthalpy
        {
            get
            {
                return this.injectionFluidEnthalpyField;
            }
            set
            {
                this.injectionFluidEnthalpyField = value;
            }
        }
        [DataMember]
        public double InjectionFluidGasSpecificGravity
        {
            get
            {
                return this.injectionFluidGasSpecificGravityField;
            }
            set
            {
                this.injectionFluidGasSpecificGravityField = value;
            }
        }
        [DataMember]
        public double InjectionFluidStockTankGasRate
        {
            get
            {
                return this.injectionFluidStockTankGasRateField;
            }
            set
            {
                this.injectionFluidStockTankGasRateField = value;
            }
        }
        [DataMember]
        public double InjectionFluidStockTankLiquidRate
        {
            get
            {
                return this.injectionFluidStockTankLiquidRateField;
            }
            set
            {
                this.injectionFluidStockTankLiquidRateField = value;
            }
        }
        [DataMember]
        public double InjectionFluidStockTankMassRate
        {
            get
            {
                return this.injectionFluidStockTankMassRateField;
            }
            set
            {
                this.injectionFluidStockTankMassRateField = value;
            }
        }
        [DataMember]
        public double InjectionFluidTemperature
        {
            get
            {
                return this.injectionFluidTemperatureField;
            }
            set
            {
                this.injectionFluidTemperatureField = value;
            }
        }
        [DataMember]
        public double InjectionPortDepth
        {
            get
            {
                return this.injectionPortDepthField;
            }
            set
            {
                this.injectionPortDepthField = value;
            }
        }
        [DataMember]
        public string InjectionType
        {
            get
            {
                return this.injectionTypeField;
            }
            set
            {
                this.injectionTypeField = value;
            }
        }
        [DataMember]
        public double LimitRatio
        {
            get
            {
                return this.limitRatioField;
            }
            set
            {
                this.limitRatioField = value;
            }
        }
        [DataMember]
        public double MixedFluidTemperature
        {
            get
            {
                return this.mixedFluidTemperatureField;
            }
            set
            {
                this.mixedFluidTemperatureField = value;
            }
        }
        [DataMember]
        public double PressureDifferenceAcrossInjectionPort
        {
            get
            {
                return this.pressureDifferenceAcrossInjectionPortField;
            }
            set
            {
                this.pressureDifferenceAcrossInjectionPortField = value;
            }
        }
        [DataMember]
        public double ProductionFluidTemperature
        {
            get
            {
                return this.productionFluidTemperatureField;
            }
            set
            {
                this.productionFluidTemperatureField = value;
            }
        }
        [DataMember]
        public double SurfaceChokeDiameter
        {
            get
            {
                return this.surfaceChokeDiameterField;
            }
            set
            {
                this.surfaceChokeDiameterField = value;
            }
        }
        [DataMember]
        public double SurfaceInjectionPressure
        {
            get
            {
                return this.surfaceInjectionPressureField;
            }
            set
            {
                this.surfaceInjectionPressureField = value;
            }
        }
        [DataMember]
        public double TemperatureDifferenceAcrossInjectionPort
        {
            get
            {
                return this.temperatureDifferenceAcrossInjectionPortField;
            }
            set
            {
                this.temperatureDifferenceAcrossInjectionPortField = value;
            }
        }
        [DataMember]
        public double TubingPressure
        {
            get
            {
                return this.tubingPressureField;
            }
            set
            {
                this.tubingPressureField = value;
            }
        }
        [DataMember]
        public string FluidHandleString
        {
            get
            {
                return this.fluidHandleStringField;
            }
            set
            {
                this.fluidHandleStringField = value;
            }
        }





        private double artificialLiftFlowrateConversionFactorField;
        private string artificialLiftFlowrateTypeField;
        private double coiledTubingInjectionPressureField;
        private string fluidNameField;
        private double injectionGasPressureAtCasingHeadField;
        private double injectionGasPressureAtInjectionPointField;
        private double injectionGasTemperatureAtCasingHeadField;
        private double injectionGasTemperatureAtInjectionPointField;
        private double injectionFluidEnthalpyField;
        private double injectionFluidGasSpecificGravityField;
        private double injectionFluidStockTankGasRateField;
        private double injectionFluidStockTankLiquidRateField;
        private double injectionFluidStockTankMassRateField;
        private double injectionFluidTemperatureField;
        private double injectionPortDepthField;
        private string injectionTypeField = WellInjectionType.InjectionPoint.ToString();
        private double limitRatioField;
        private double mixedFluidTemperatureField;
        private double pressureDifferenceAcrossInjectionPortField;
        private double productionFluidTemperatureField;
        private double surfaceChokeDiameterField;
        private double surfaceInjectionPressureField;
        private double temperatureDifferenceAcrossInjectionPortField;
        private double tubingPressureField;
        private string fluidHandleStringField;

        public double ValvePortDiameterField;

        public string ValveTypeField;

        public string ValveOperationModeField;

        public double ValvePortToBellowAreaField;

        public double ValveDischargeCoefficientField;

        public double ValvePtroField;

        public double ValveDomePressureField;

        public double ValveOpeningPressureField;

        public double ValveClosingPressureField;

        public string ValveStatusField;

        public double ValveGasRateNoThrottlingField;

        public double GasRateMaxField;

        public double TuningFactorField;

        public string ValvePositionStatusField;

        public double ValvePercentOpenField;

        public double ValveDomeTemperatureField;

        [DataMember]
        public double ValvePortDiameter
        {
            get
            {
                return this.ValvePortDiameterField;
            }
            set
            {
                this.ValvePortDiameterField = value;
            }
        }
        [DataMember]
        public string ValveType
        {
            get
            {
                return this.ValveTypeField;
            }
            set
            {
                this.ValveTypeField = value;
            }
        }
        [DataMember]
        public string ValveOperationMode
        {
            get
            {
                return this.ValveOperationModeField;
            }
            set
            {
                this.ValveOperationModeField = value;
            }
        }
        [DataMember]
        public double ValvePortToBellowArea
        {
            get
            {
                return this.ValvePortToBellowAreaField;
            }
            set
            {
                this.ValvePortToBellowAreaField = value;
            }
        }
        [DataMember]
        public double ValveDischargeCoefficient
        {
            get
            {
                return this.ValveDischargeCoefficientField;
            }
            set
            {
                this.ValveDischargeCoefficientField = value;
            }
        }
        [DataMember]
        public double ValvePtro
        {
            get
            {
                return this.ValvePtroField;
            }
            set
            {
                this.ValvePtroField = value;
            }
        }
        [DataMember]
        public double ValveDomePressure
        {
            get
            {
                return this.ValveDomePressureField;
            }
            set
            {
                this.ValveDomePressureField = value;
            }
        }
        [DataMember]
        public double ValveOpeningPressure
        {
            get
            {
                return this.ValveOpeningPressureField;
            }
            set
            {
                this.ValveOpeningPressureField = value;
            }
        }
        [DataMember]
        public double ValveClosingPressure
        {
            get
            {
                return this.ValveClosingPressureField;
            }
            set
            {
                this.ValveClosingPressureField = value;
            }
        }
        [DataMember]
        public string ValveStatus
        {
            get
            {
                return this.ValveStatusField;
            }
            set
            {
                this.ValveStatusField = value;
            }
        }
        [DataMember]
        public double ValveGasRateNoThrottling
        {
            get
            {
                return this.ValveGasRateNoThrottlingField;
            }
            set
            {
                this.ValveGasRateNoThrottlingField = value;
            }
        }
        [DataMember]
        public double GasRateMax
        {
            get
            {
                return this.GasRateMaxField;
            }
            set
            {
                this.GasRateMaxField = value;
            }
        }
        [DataMember]
        public double TuningFactor
        {
            get
            {
                return this.TuningFactorField;
            }
            set
            {
                this.TuningFactorField = value;
            }
        }
        [DataMember]
        public string ValvePositionStatus
        {
            get
            {
                return this.ValvePositionStatusField;
            }
            set
            {
                this.ValvePositionStatusField = value;
            }
        }
        [DataMember]
        public double ValvePercentOpen
        {
            get
            {
                return this.ValvePercentOpenField;
            }
            set
            {
                this.ValvePercentOpenField = value;
            }
        }
        [DataMember]
        public double ValveDomeTemperature
        {
            get
            {
                return this.ValveDomeTemperatureField;
            }
            set
            {
                this.ValveDomeTemperatureField = value;
            }
        }


    }
}
