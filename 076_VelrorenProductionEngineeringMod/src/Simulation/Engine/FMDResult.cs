using System.Runtime.Serialization;
using System.Xml.Serialization;
using System.Diagnostics;

namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Engine
{
    [DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [DataContractAttribute(Name = "FMDResult", Namespace = "http://schemas.datacontract.org/2004/07/Velroren.Production.Simulation")]
    public class FMDResult : EquipmentResult
    {
        private double differentialTemperatureField;

        private double efficiencyPercentField;

        private double elevationPressureDifferenceField;

        private double fluidMeanDensityField;

        private double frictionPressureDifferenceField;

        private double headField;

        private double inletPressureField;

        private bool isFlowRateBeyondCurveMaxRateField;

        private bool isPressureReductionPerStageField;

        private bool isStonewallLimitExceededField;

        private double outletPressureField;

        private double powerField;

        private double surfacePowerField;

        private string routeField;

        private double speedField;

        private int stagesField;

        private double staticPressureDifferenceField;

        private double suctionInletGasVolumePercentField;

        private double suctionPressureDownstreamOfInletChokeField;

        private double totalPressureDifferenceField;

        private double viscosityCorrelationFactorForEfficiencyField;

        private double viscosityCorrelationFactorForFlowrateField;

        private double viscosityCorrelationFactorForHeadField;

        private double viscosityCorrelationFactorForPowerField;

        private string limitedByField;

        private string curveNameField;

        private double inletFlowingGasRateField;

        private double outletFlowingGasRateField;

        private double inletTotalFlowingRateField;

        private double inletFlowingLiquidRateField;

        private double outletTotalFlowingRateField;

        private double compressorHeadField;

        private bool isUsingCurveField;

        private double totalVolumeRateField;

        private double motorLoadField;

        private double motorEfficiencyField;

        private double motorCurrentField;

        private double motorVoltageField;

        private double motorPowerFactorField;

        private double cableVoltageDropField;

        [DataMemberAttribute()]
        public double DifferentialTemperature
        {
            get
            {
                return this.differentialTemperatureField;
            }
            set
            {
                this.differentialTemperatureField = value;
            }
        }

        [DataMemberAttribute()]
        public double EfficiencyPercent
        {
            get
            {
                return this.efficiencyPercentField;
            }
            set
            {
                this.efficiencyPercentField = value;
            }
        }

        [DataMemberAttribute()]
        public double ElevationPressureDifference
        {
            get
            {
                return this.elevationPressureDifferenceField;
            }
            set
            {
                this.elevationPressureDifferenceField = value;
            }
        }

        [DataMemberAttribute()]
        public double FluidMeanDensity
        {
            get
            {
                return this.fluidMeanDensityField;
            }
            set
            {
                this.fluidMeanDensityField = value;
            }
        }

        [DataMemberAttribute()]
        public double FrictionPressureDifference
        {
            get
            {
                return this.frictionPressureDifferenceField;
            }
            set
            {
                this.frictionPressureDifferenceField = value;
            }
        }

        [DataMemberAttribute()]
        public double Head
        {
            get
            {
                return this.headField;
            }
            set
            {
                this.headField = value;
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
        public bool IsFlowRateBeyondCurveMaxRate
        {
            get
            {
                return this.isFlowRateBeyondCurveMaxRateField;
            }
            set
            {
                this.isFlowRateBeyondCurveMaxRateField = value;
            }
        }

        [DataMemberAttribute()]
        public bool IsPressureReductionPerStage
        {
            get
            {
                return this.isPressureReductionPerStageField;
            }
            set
            {
                this.isPressureReductionPerStageField = value;
            }
        }

        [DataMemberAttribute()]
        public bool IsStonewallLimitExceeded
        {
            get
            {
                return this.isStonewallLimitExceededField;
            }
            set
            {
                this.isStonewallLimitExceededField = value;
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
        public double SurfacePower
        {
            get
            {
                return this.surfacePowerField;
            }
            set
            {
                this.surfacePowerField = value;
            }
        }

        [DataMemberAttribute()]
        public string Route
        {
            get
            {
                return this.routeField;
            }
            set
            {
                this.routeField = value;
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
        public int Stages
        {
            get
            {
                return this.stagesField;
            }
            set
            {
                this.stagesField = value;
            }
        }

        [DataMemberAttribute()]
        public double StaticPressureDifference
        {
            get
            {
                return this.staticPressureDifferenceField;
            }
            set
            {
                this.staticPressureDifferenceField = value;
            }
        }

        [DataMemberAttribute()]
        public double SuctionInletGasVolumePercent
        {
            get
            {
                return this.suctionInletGasVolumePercentField;
            }
            set
            {
                this.suctionInletGasVolumePercentField = value;
            }
        }

        [DataMemberAttribute()]
        public double SuctionPressureDownstreamOfInletChoke
        {
            get
            {
                return this.suctionPressureDownstreamOfInletChokeField;
            }
            set
            {
                this.suctionPressureDownstreamOfInletChokeField = value;
            }
        }

        [DataMemberAttribute()]
        public double TotalPressureDifference
        {
            get
            {
                return this.totalPressureDifferenceField;
            }
            set
            {
                this.totalPressureDifferenceField = value;
            }
        }

        [DataMemberAttribute()]
        public double ViscosityCorrelationFactorForEfficiency
        {
            get
            {
                return this.viscosityCorrelationFactorForEfficiencyField;
            }
            set
            {
                this.viscosityCorrelationFactorForEfficiencyField = value;
            }
        }

        [DataMemberAttribute()]
        public double ViscosityCorrelationFactorForFlowrate
        {
            get
            {
                return this.viscosityCorrelationFactorForFlowrateField;
            }
            set
            {
                this.viscosityCorrelationFactorForFlowrateField = value;
            }
        }

        [DataMemberAttribute()]
        public double ViscosityCorrelationFactorForHead
        {
            get
            {
                return this.viscosityCorrelationFactorForHeadField;
            }
            set
            {
                this.viscosityCorrelationFactorForHeadField = value;
            }
        }

        [DataMemberAttribute()]
        public double ViscosityCorrelationFactorForPower
        {
            get
            {
                return this.viscosityCorrelationFactorForPowerField;
            }
            set
            {
                this.viscosityCorrelationFactorForPowerField = value;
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
        public string CurveName
        {
            get
            {
                return this.curveNameField;
            }
            set
            {
                this.curveNameField = value;
            }
        }

        [DataMemberAttribute()]
        public double InletFlowingGasRate
        {
            get
            {
                return this.inletFlowingGasRateField;
            }
            set
            {
                this.inletFlowingGasRateField = value;
            }
        }

        [DataMemberAttribute()]
        public double OutletFlowingGasRate
        {
            get
            {
                return this.outletFlowingGasRateField;
            }
            set
            {
                this.outletFlowingGasRateField = value;
            }
        }

        [DataMemberAttribute()]
        public double InletTotalFlowingRate
        {
            get
            {
                return this.inletTotalFlowingRateField;
            }
            set
            {
                this.inletTotalFlowingRateField = value;
            }
        }

        [DataMemberAttribute()]
        public double InletFlowingLiquidRate
        {
            get
            {
                return this.inletFlowingLiquidRateField;
            }
            set
            {
                this.inletFlowingLiquidRateField = value;
            }
        }

        [DataMemberAttribute()]
        public double OutletTotalFlowingRate
        {
            get
            {
                return this.outletTotalFlowingRateField;
            }
            set
            {
                this.outletTotalFlowingRateField = value;
            }
        }

        [DataMemberAttribute()]
        public double CompressorHead
        {
            get
            {
                return this.compressorHeadField;
            }
            set
            {
                this.compressorHeadField = value;
            }
        }

        [DataMemberAttribute()]
        public bool IsUsingCurve
        {
            get
            {
                return this.isUsingCurveField;
            }
            set
            {
                this.isUsingCurveField = value;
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
        public double MotorLoad
        {
            get
            {
                return this.motorLoadField;
            }
            set
            {
                this.motorLoadField = value;
            }
        }

        [DataMemberAttribute()]
        public double MotorEfficiency
        {
            get
            {
                return this.motorEfficiencyField;
            }
            set
            {
                this.motorEfficiencyField = value;
            }
        }

        [DataMemberAttribute()]
        public double MotorCurrent
        {
            get
            {
                return this.motorCurrentField;
            }
            set
            {
                this.motorCurrentField = value;
            }
        }

        [DataMemberAttribute()]
        public double MotorVoltage
        {
            get
            {
                return this.motorVoltageField;
            }
            set
            {
                this.motorVoltageField = value;
            }
        }

        [DataMemberAttribute()]
        public double MotorPowerFactor
        {
            get
            {
                return this.motorPowerFactorField;
            }
            set
            {
                this.motorPowerFactorField = value;
            }
        }

        [DataMemberAttribute()]
        public double CableVoltageDrop
        {
            get
            {
                return this.cableVoltageDropField;
            }
            set
            {
                this.cableVoltageDropField = value;
            }
        }

    }
}
