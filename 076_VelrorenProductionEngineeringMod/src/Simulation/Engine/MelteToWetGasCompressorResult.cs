using System.Runtime.Serialization;
using System.Xml.Serialization;
using System.Diagnostics;

namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Engine
{
    [DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [DataContractAttribute(Name = "MelteToWetGasCompressorResult", Namespace = "http://schemas.datacontract.org/2004/07/Velroren.Production.Simulation")]
    public class MelteToWetGasCompressorResult : EquipmentResult
    {
        private double efficiencyField;

        private double gasVolumeFractionField;

        private double outletPressureField;

        private double powerField;

        private double pressureDifferenceField;

        private double speedField;

        private double speedRpmField;

        private double temperatureDifferenceField;

        private double totalVolumeRateField;

        private double minFlowRateField;

        private double minPressureDropField;

        private double pressureDropGuidanceField;

        private double reciculationGuidanceField;

        private double powerGuidanceField;

        private string limitedByField;

        private double pressureRatioField;

        private string pumpNameField;

        private double inletGasFlowrateField;

        private double inletOilFlowrateField;

        private double inletWaterFlowrateField;

        private double inletGasDensityField;

        private double inletLiquidViscosityField;

        private double inletOilDensityField;

        private double inletWaterDensityField;

        private double inletTemperatureField;

        private double inletPressureField;

        private double inletGasHeatCapacityField;

        private double inletLiquidHeatCapacityField;

        private double inletLiquidFractionField;

        private double inletWaterCutField;

        private double inletGasRatioOfSpecificHeatsField;

        private double speedLimitField;

        private int numberPumpsInParallelField;

        private double recirculationFlowrateField;

        private double tuningFactorField;

        private double differentialPressureLimitField;

        private double pumpMaxSpeedRpmField;

        private double pumpMaxPressureDropField;

        private double pumpTemperatureOutField;

        private double upstreamCoolerTemperatureOutField;

        private double upstreamCoolerDutyField;

        private double downstreamCoolerTemperatureOutField;

        private double downstreamCoolerDutyField;

        private double powerLimitField;

        [DataMemberAttribute()]
        public double Efficiency
        {
            get
            {
                return this.efficiencyField;
            }
            set
            {
                this.efficiencyField = value;
            }
        }

        [DataMemberAttribute()]
        public double GasVolumeFraction
        {
            get
            {
                return this.gasVolumeFractionField;
            }
            set
            {
                this.gasVolumeFractionField = value;
            }
        }

        [DataMemberAttribute()]
        public double OutletPressure
        {
            get
            {
                return this.outletPressureField;
            }
            set
            {
                this.outletPressureField = value;
            }
        }

        [DataMemberAttribute()]
        public double Power
        {
            get
            {
                return this.powerField;
            }
            set
            {
                this.powerField = value;
            }
        }

        [DataMemberAttribute()]
        public double PressureDifference
        {
            get
            {
                return this.pressureDifferenceField;
            }
            set
            {
                this.pressureDifferenceField = value;
            }
        }

        [DataMemberAttribute()]
        public double Speed
        {
            get
            {
                return this.speedField;
            }
            set
            {
                this.speedField = value;
            }
        }

        [DataMemberAttribute()]
        public double SpeedRpm
        {
            get
            {
                return this.speedRpmField;
            }
            set
            {
                this.speedRpmField = value;
            }
        }

        [DataMemberAttribute()]
        public double TemperatureDifference
        {
            get
            {
                return this.temperatureDifferenceField;
            }
            set
            {
                this.temperatureDifferenceField = value;
            }
        }

        [DataMemberAttribute()]
        public double TotalVolumeRate
        {
            get
            {
                return this.totalVolumeRateField;
            }
            set
            {
                this.totalVolumeRateField = value;
            }
        }

        [DataMemberAttribute()]
        public double MinFlowRate
        {
            get
            {
                return this.minFlowRateField;
            }
            set
            {
                this.minFlowRateField = value;
            }
        }

        [DataMemberAttribute()]
        public double MinPressureDrop
        {
            get
            {
                return this.minPressureDropField;
            }
            set
            {
                this.minPressureDropField = value;
            }
        }

        [DataMemberAttribute()]
        public double PressureDropGuidance
        {
            get
            {
                return this.pressureDropGuidanceField;
            }
            set
            {
                this.pressureDropGuidanceField = value;
            }
        }

        [DataMemberAttribute()]
        public double ReciculationGuidance
        {
            get
            {
                return this.reciculationGuidanceField;
            }
            set
            {
                this.reciculationGuidanceField = value;
            }
        }

        [DataMemberAttribute()]
        public double PowerGuidance
        {
            get
            {
                return this.powerGuidanceField;
            }
            set
            {
                this.powerGuidanceField = value;
            }
        }

        [DataMemberAttribute()]
        public string LimitedBy
        {
            get
            {
                return this.limitedByField;
            }
            set
            {
                this.limitedByField = value;
            }
        }

        [DataMemberAttribute()]
        public double PressureRatio
        {
            get
            {
                return this.pressureRatioField;
            }
            set
            {
                this.pressureRatioField = value;
            }
        }

        [DataMemberAttribute()]
        public string PumpName
        {
            get
            {
                return this.pumpNameField;
            }
            set
            {
                this.pumpNameField = value;
            }
        }

        [DataMemberAttribute()]
        public double InletGasFlowrate
        {
            get
            {
                return this.inletGasFlowrateField;
            }
            set
            {
                this.inletGasFlowrateField = value;
            }
        }

        [DataMemberAttribute()]
        public double InletOilFlowrate
        {
            get
            {
                return this.inletOilFlowrateField;
            }
            set
            {
                this.inletOilFlowrateField = value;
            }
        }

        [DataMemberAttribute()]
        public double InletWaterFlowrate
        {
            get
            {
                return this.inletWaterFlowrateField;
            }
            set
            {
                this.inletWaterFlowrateField = value;
            }
        }

        [DataMemberAttribute()]
        public double InletGasDensity
        {
            get
            {
                return this.inletGasDensityField;
            }
            set
            {
                this.inletGasDensityField = value;
            }
        }

        [DataMemberAttribute()]
        public double InletLiquidViscosity
        {
            get
            {
                return this.inletLiquidViscosityField;
            }
            set
            {
                this.inletLiquidViscosityField = value;
            }
        }

        [DataMemberAttribute()]
        public double InletOilDensity
        {
            get
            {
                return this.inletOilDensityField;
            }
            set
            {
                this.inletOilDensityField = value;
            }
        }

        [DataMemberAttribute()]
        public double InletWaterDensity
        {
            get
            {
                return this.inletWaterDensityField;
            }
            set
            {
                this.inletWaterDensityField = value;
            }
        }

        [DataMemberAttribute()]
        public double InletTemperature
        {
            get
            {
                return this.inletTemperatureField;
            }
            set
            {
                this.inletTemperatureField = value;
            }
        }

        [DataMemberAttribute()]
        public double InletPressure
        {
            get
            {
                return this.inletPressureField;
            }
            set
            {
                this.inletPressureField = value;
            }
        }

        [DataMemberAttribute()]
        public double InletGasHeatCapacity
        {
            get
            {
                return this.inletGasHeatCapacityField;
            }
            set
            {
                this.inletGasHeatCapacityField = value;
            }
        }

        [DataMemberAttribute()]
        public double InletLiquidHeatCapacity
        {
            get
            {
                return this.inletLiquidHeatCapacityField;
            }
            set
            {
                this.inletLiquidHeatCapacityField = value;
            }
        }

        [DataMemberAttribute()]
        public double InletLiquidFraction
        {
            get
            {
                return this.inletLiquidFractionField;
            }
            set
            {
                this.inletLiquidFractionField = value;
            }
        }

        [DataMemberAttribute()]
        public double InletWaterCut
        {
            get
            {
                return this.inletWaterCutField;
            }
            set
            {
                this.inletWaterCutField = value;
            }
        }

        [DataMemberAttribute()]
        public double InletGasRatioOfSpecificHeats
        {
            get
            {
                return this.inletGasRatioOfSpecificHeatsField;
            }
            set
            {
                this.inletGasRatioOfSpecificHeatsField = value;
            }
        }

        [DataMemberAttribute()]
        public double SpeedLimit
        {
            get
            {
                return this.speedLimitField;
            }
            set
            {
                this.speedLimitField = value;
            }
        }

        [DataMemberAttribute()]
        public int NumberPumpsInParallel
        {
            get
            {
                return this.numberPumpsInParallelField;
            }
            set
            {
                this.numberPumpsInParallelField = value;
            }
        }

        [DataMemberAttribute()]
        public double RecirculationFlowrate
        {
            get
            {
                return this.recirculationFlowrateField;
            }
            set
            {
                this.recirculationFlowrateField = value;
            }
        }

        [DataMemberAttribute()]
        public double TuningFactor
        {
            get
            {
                return this.tuningFactorField;
            }
            set
            {
                this.tuningFactorField = value;
            }
        }

        [DataMemberAttribute()]
        public double DifferentialPressureLimit
        {
            get
            {
                return this.differentialPressureLimitField;
            }
            set
            {
                this.differentialPressureLimitField = value;
            }
        }

        [DataMemberAttribute()]
        public double PumpMaxSpeedRpm
        {
            get
            {
                return this.pumpMaxSpeedRpmField;
            }
            set
            {
                this.pumpMaxSpeedRpmField = value;
            }
        }

        [DataMemberAttribute()]
        public double PumpMaxPressureDrop
        {
            get
            {
                return this.pumpMaxPressureDropField;
            }
            set
            {
                this.pumpMaxPressureDropField = value;
            }
        }

        [DataMemberAttribute()]
        public double PumpTemperatureOut
        {
            get
            {
                return this.pumpTemperatureOutField;
            }
            set
            {
                this.pumpTemperatureOutField = value;
            }
        }

        [DataMemberAttribute()]
        public double UpstreamCoolerTemperatureOut
        {
            get
            {
                return this.upstreamCoolerTemperatureOutField;
            }
            set
            {
                this.upstreamCoolerTemperatureOutField = value;
            }
        }

        [DataMemberAttribute()]
        public double UpstreamCoolerDuty
        {
            get
            {
                return this.upstreamCoolerDutyField;
            }
            set
            {
                this.upstreamCoolerDutyField = value;
            }
        }

        [DataMemberAttribute()]
        public double DownstreamCoolerTemperatureOut
        {
            get
            {
                return this.downstreamCoolerTemperatureOutField;
            }
            set
            {
                this.downstreamCoolerTemperatureOutField = value;
            }
        }

        [DataMemberAttribute()]
        public double DownstreamCoolerDuty
        {
            get
            {
                return this.downstreamCoolerDutyField;
            }
            set
            {
                this.downstreamCoolerDutyField = value;
            }
        }

        [DataMemberAttribute()]
        public double PowerLimit
        {
            get
            {
                return this.powerLimitField;
            }
            set
            {
                this.powerLimitField = value;
            }
        }

    }
}
