/*
 * Extends EquipmentResult with pressure differences, power, head, speed, efficiency, viscosity
 * correction factors, stage count, limit flags, and flow, curve and motor values. The added
 * members carry DataMember but no ResultProperty attribute, so only the inherited members have
 * keys.
 */
using System.Runtime.Serialization;

namespace Velroren.Production.Simulation
{
    [DataContract]
    public class FMDResult : EquipmentResult
    {
        /// <summary>
        /// The four pressure differences are stored as given, and TotalPressureDifference is not
        /// computed from the friction, elevation and static parts.
        /// </summary>
        [DataMember]
        public double FrictionPressureDifference { get; set; }

        [DataMember]
        public double ElevationPressureDifference { get; set; }

        [DataMember]
        public double StaticPressureDifference { get; set; }

        [DataMember]
        public double TotalPressureDifference { get; set; }

        [DataMember]              
        public double Power { get; set; }
        
        [DataMember]
        public double SurfacePower { get; set; }

        [DataMember]
        public double Head { get; set; }

        [DataMember]
        public double Speed { get; set; }

        [DataMember]
        public double EfficiencyPercent { get; set; }

        [DataMember]
        public double SuctionInletGasVolumePercent { get; set; }

        [DataMember]
        public double FluidMeanDensity { get; set; }

        [DataMember]
        public double ViscosityCorrelationFactorForEfficiency { get; set; }

        [DataMember]
        public double ViscosityCorrelationFactorForFlowrate { get; set; }

        [DataMember]
        public double ViscosityCorrelationFactorForHead { get; set; }

        [DataMember]
        public double ViscosityCorrelationFactorForPower { get; set; }

        [DataMember]
        public double SuctionPressureDownstreamOfInletChoke { get; set; }

        /// <summary>
        /// InletPressure and OutletPressure are separate from the inherited InputPressure (key
        /// ipres), so each must be set on its own.
        /// </summary>
        [DataMember]
        public double InletPressure { get; set; }

        [DataMember]
        public double OutletPressure { get; set; }

        [DataMember]
        public int Stages { get; set; }

        /// <summary>
        /// The three flags default to false, so an unset flag reads the same as a cleared one.
        /// </summary>
        [DataMember]
        public bool IsStonewallLimitExceeded { get; set; }

        [DataMember]
        public bool IsFlowRateBeyondCurveMaxRate { get; set; }

        [DataMember]
        public bool IsPressureReductionPerStage { get; set; }

        [DataMember]
        public double DifferentialTemperature { get; set; }

        /// <summary>
        /// Route, LimitedBy and CurveName are free-form strings and are null until assigned.
        /// </summary>
        [DataMember]
        public string Route { get; set; }

        [DataMember]
        public string LimitedBy { get; set; }

        [DataMember]
        public string CurveName { get; set; }

        #region Flows
        [DataMember]
        public double InletFlowingGasRate { get; set; }

        [DataMember]
        public double OutletFlowingGasRate { get; set; }

        [DataMember]
        public double InletTotalFlowingRate { get; set; }

        [DataMember]
        public double OutletTotalFlowingRate { get; set; }

        [DataMember]
        public double InletFlowingLiquidRate { get; set; }

        [DataMember]
        public double CompressorHead { get; set; }
        #endregion Flows

        #region Curve Specific
        /// <summary>
        /// IsUsingCurve defaults to false, and nothing here ties it to CurveName or
        /// TotalVolumeRate.
        /// </summary>
        [DataMember]
        public bool IsUsingCurve { get; set; }

        [DataMember]
        public double TotalVolumeRate { get; set; }
        #endregion Curve Specific

        #region Motor Specific

        [DataMember]
        public double MotorLoad { get; set; }

        [DataMember]
        public double MotorEfficiency { get; set; }

        [DataMember]
        public double MotorCurrent { get; set; }

        [DataMember]
        public double MotorVoltage { get; set; }

        [DataMember]
        public double MotorPowerFactor { get; set; }

        [DataMember]
        public double CableVoltageDrop { get; set; }

        #endregion Motor Specific
    }
}
