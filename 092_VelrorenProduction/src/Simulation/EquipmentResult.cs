using System.Runtime.Serialization;
using System.Xml.Serialization;

using Velroren.Production.Engineering.Model;
using Velroren.Production.Engineering.Model.StandardDomain;

using Microsoft.Practices.EnterpriseLibrary.Logging;
using PipesimCSLink;

namespace Velroren.Production.Simulation
{
    /// <summary>
    /// Holds result returned from Adder/Multiplier.
    /// </summary>
    [DataContract]
    public class AdderMultiplierResult : EquipmentResult
    {

        /// <summary>
        /// Gets or sets the value of InputTotalMassFlowrate
        /// </summary>
        [DataMember]
        public double InputTotalMassFlowrate
        {
            // Every member here is a DataMember, so renaming or removing one changes the data
            // contract seen by clients; the default data contract serializer matches members by
            // name, and a client built against the old name gets the field's default value instead
            // of an error.
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the value of InputLiquidFlowrate
        /// </summary>
        [DataMember]
        public double InputLiquidFlowrate
        {
            // A double with no initializer, so this reads 0 until the engine sets it; a client
            // cannot tell a true zero flow from a value that was never filled in.
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the value of InputGasFlowrate
        /// </summary>
        [DataMember]
        public double InputGasFlowrate
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the value of InputOilFlowrate
        /// </summary>
        [DataMember]
        public double InputOilFlowrate
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the value of InputWaterFlowrate
        /// </summary>
        [DataMember]
        public double InputWaterFlowrate
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the value of OutputTotalMassFlowrate
        /// </summary>
        [DataMember]
        public double OutputTotalMassFlowrate
        {
            // The Output rates sit beside the Input rates under the same phase names (total mass,
            // liquid, gas, oil, water), so each output can be compared with the input of the same
            // phase.
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the value of OutputLiquidFlowrate
        /// </summary>
        [DataMember]
        public double OutputLiquidFlowrate
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the value of OutputGasFlowrate
        /// </summary>
        [DataMember]
        public double OutputGasFlowrate
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the value of OutputOilFlowrate
        /// </summary>
        [DataMember]
        public double OutputOilFlowrate
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the value of OutputWaterFlowrate
        /// </summary>
        [DataMember]
        public double OutputWaterFlowrate
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the value of OutputTotalMassFlowrateAdded
        /// </summary>
        [DataMember]
        public double OutputTotalMassFlowrateAdded
        {
            // The Added members are kept separately from the Output rates; nothing in this class
            // computes one from the other, so whoever fills the result must keep them consistent.
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the value of OutputLiquidFlowrateAdded
        /// </summary>
        [DataMember]
        public double OutputLiquidFlowrateAdded
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the value of OutputGasFlowrateAdded
        /// </summary>
        [DataMember]
        public double OutputGasFlowrateAdded
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the value of OutputOilFlowrateAdded
        /// </summary>
        [DataMember]
        public double OutputOilFlowrateAdded
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the value of OutputWaterFlowrateAdded
        /// </summary>
        [DataMember]
        public double OutputWaterFlowrateAdded
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the value of OutputTotalMassFlowrateFactor
        /// </summary>
        [DataMember]
        public double OutputTotalMassFlowrateFactor
        {
            // The Factor members follow the same five phases as the Added members; all ten default
            // to 0 when unset, and a zero factor reads the same as one that was never set.
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the value of OutputLiquidFlowrateFactor
        /// </summary>
        [DataMember]
        public double OutputLiquidFlowrateFactor
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the value of OutputGasFlowrateFactor
        /// </summary>
        [DataMember]
        public double OutputGasFlowrateFactor
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the value of OutputOilFlowrateFactor
        /// </summary>
        [DataMember]
        public double OutputOilFlowrateFactor
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the value of OutputWaterFlowrateFactor
        /// </summary>
        [DataMember]
        public double OutputWaterFlowrateFactor
        {
            get;
            set;
        }

 }

    /// <summary>
    /// Holds results returned from branch.
    /// </summary>
    [DataContract]
    public class BranchResult
    {
 

        /// <summary>
        /// Gets or sets the value of FlowDirection
        /// </summary>
        [DataMember]
        [ResultProperty("FlowDirection", null)]
		#pragma warning restore 1573, 1591
        public int FlowDirection { get; set; }

        /// <summary>
        /// Gets or sets the value of Status
        /// </summary>
        [DataMember]
        [ResultProperty("Status", null)]
		#pragma warning restore 1573, 1591
        public int Status { get; set; }

        /// <summary>
        /// Gets or sets the value of Stability
        /// </summary>
        [DataMember]
        [ResultProperty("Stability", null)]
		#pragma warning restore 1573, 1591
        public int Stability { get; set; }

        /// <summary>
        /// Gets or sets the value of TotalVolume
        /// </summary>
        [DataMember]
        [ResultProperty("TotalVolume", "Liquid_Production_Volume")]
		#pragma warning restore 1573, 1591
        public double TotalVolume { get; set; }

        /// <summary>
        /// Gets or sets the value of ErosionVelocityIn
        /// </summary>
        [DataMember]
        [ResultProperty("ErosionVelocityIn", "Flow_Velocity")]
		#pragma warning restore 1573, 1591
        public double ErosionVelocityIn { get; set; }

        /// <summary>
        /// Gets or sets the value of ErosionVelocityOut
        /// </summary>
        [DataMember]
        [ResultProperty("ErosionVelocityOut", "Flow_Velocity")]
		#pragma warning restore 1573, 1591
        public double ErosionVelocityOut { get; set; }

        /// <summary>
        /// Gets or sets the value of ErosionVelocityMax
        /// </summary>
        [DataMember]
        [ResultProperty("ErosionVelocityMax", "Flow_Velocity")]
		#pragma warning restore 1573, 1591
        public double ErosionVelocityMax { get; set; }

        /// <summary>
        /// Gets or sets the value of ErosionVelocityRatioIn
        /// </summary>
        [DataMember]
        [ResultProperty("ErosionVelocityRatioIn", null)]
		#pragma warning restore 1573, 1591
        public double ErosionVelocityRatioIn { get; set; }

        /// <summary>
        /// Gets or sets the value of ErosionVelocityRatioOut
        /// </summary>
        [DataMember]
        [ResultProperty("ErosionVelocityRatioOut", null)]
		#pragma warning restore 1573, 1591
        public double ErosionVelocityRatioOut { get; set; }

        /// <summary>
        /// Gets or sets the value of ErosionVelocityRatioMax
        /// </summary>
        [DataMember]
        [ResultProperty("ErosionVelocityRatioMax", null)]
		#pragma warning restore 1573, 1591
        public double ErosionVelocityRatioMax { get; set; }

        /// <summary>
        /// Gets or sets the value of ErosionRateMax
        /// </summary>
        [DataMember]
        [ResultProperty("ErosionRateMax", "Corrosion_Rate")]
		#pragma warning restore 1573, 1591
        public double ErosionRateMax { get; set; }

        /// <summary>
        /// Gets or sets the value of CorrosionRateMax
        /// </summary>
        [DataMember]
        [ResultProperty("CorrosionRateMax", "Corrosion_Rate")]
		#pragma warning restore 1573, 1591
        public double CorrosionRateMax { get; set; }

        /// <summary>
        /// Gets or sets the value of AsphaltSubCoolMax
        /// </summary>
        [DataMember]
        [ResultProperty("AsphaltSubCoolMax", null)]
		#pragma warning restore 1573, 1591
        public double AsphaltSubCoolMax { get; set; }

        /// <summary>
        /// Gets or sets the value of HydrateSubCoolMax
        /// </summary>
        [DataMember]
        [ResultProperty("HydrateSubCoolMax", null)]
		#pragma warning restore 1573, 1591
        public double HydrateSubCoolMax { get; set; }

        /// <summary>
        /// Gets or sets the value of WaxSubCoolMax
        /// </summary>
        [DataMember]
        [ResultProperty("WaxSubCoolMax", null)]
		#pragma warning restore 1573, 1591
        public double WaxSubCoolMax { get; set; }

        /// <summary>
        /// Gets or sets the value of StockGasHoldup
        /// </summary>
        [DataMember]
        [ResultProperty("StockGasHoldup", "Gas_Production_Volume")]
		#pragma warning restore 1573, 1591
        public double StockGasHoldup { get; set; }

        /// <summary>
        /// Gets or sets the value of FlowingGasHoldup
        /// </summary>
        [DataMember]
        [ResultProperty("FlowingGasHoldup", "Gas_Production_Volume")]
		#pragma warning restore 1573, 1591
        public double FlowingGasHoldup { get; set; }

        /// <summary>
        /// Gets or sets the value of OilHoldup
        /// </summary>
        [DataMember]
        [ResultProperty("OilHoldup", "Liquid_Production_Volume")]
		#pragma warning restore 1573, 1591
        public double OilHoldup { get; set; }

        /// <summary>
        /// Gets or sets the value of WaterHoldup
        /// </summary>
        [DataMember]
        [ResultProperty("WaterHoldup", "Liquid_Production_Volume")]
		#pragma warning restore 1573, 1591
        public double WaterHoldup { get; set; }

        /// <summary>
        /// Gets or sets the value of LiquidHoldup
        /// </summary>
        [DataMember]
        [ResultProperty("LiquidHoldup", "Liquid_Production_Volume")]
		#pragma warning restore 1573, 1591
        public double LiquidHoldup { get; set; }

        /// <summary>
        /// Gets or sets the value of FluidVelocityIn
        /// </summary>
        [DataMember]
        [ResultProperty("FluidVelocityIn", "Flow_Velocity")]
		#pragma warning restore 1573, 1591
        public double FluidVelocityIn { get; set; }

        /// <summary>
        /// Gets or sets the value of FluidVelocityOut
        /// </summary>
        [DataMember]
        [ResultProperty("FluidVelocityOut", "Flow_Velocity")]
		#pragma warning restore 1573, 1591
        public double FluidVelocityOut { get; set; }

        /// <summary>
        /// Gets or sets the value of FluidVelocityMax
        /// </summary>
        [DataMember]
        [ResultProperty("FluidVelocityMax", "Flow_Velocity")]
		#pragma warning restore 1573, 1591
        public double FluidVelocityMax { get; set; }

        /// <summary>
        /// Gets or sets the value of GasVelocityIn
        /// </summary>
        [DataMember]
        [ResultProperty("GasVelocityIn", "Flow_Velocity")]
		#pragma warning restore 1573, 1591
        public double GasVelocityIn { get; set; }

        /// <summary>
        /// Gets or sets the value of GasVelocityOut
        /// </summary>
        [DataMember]
        [ResultProperty("GasVelocityOut", "Flow_Velocity")]
		#pragma warning restore 1573, 1591
        public double GasVelocityOut { get; set; }

        /// <summary>
        /// Gets or sets the value of GasVelocityMax
        /// </summary>
        [DataMember]
        [ResultProperty("GasVelocityMax", "Flow_Velocity")]
		#pragma warning restore 1573, 1591
        public double GasVelocityMax { get; set; }

        /// <summary>
        /// Gets or sets the value of LiquidVelocityIn
        /// </summary>
        [DataMember]
        [ResultProperty("LiquidVelocityIn", "Flow_Velocity")]
		#pragma warning restore 1573, 1591
        public double LiquidVelocityIn { get; set; }

        /// <summary>
        /// Gets or sets the value of LiquidVelocityOut
        /// </summary>
        [DataMember]
        [ResultProperty("LiquidVelocityOut", "Flow_Velocity")]
		#pragma warning restore 1573, 1591
        public double LiquidVelocityOut { get; set; }

        /// <summary>
        /// Gets or sets the value of LiquidVelocityMax
        /// </summary>
        [DataMember]
        [ResultProperty("LiquidVelocityMax", "Flow_Velocity")]
		#pragma warning restore 1573, 1591
        public double LiquidVelocityMax { get; set; }

        /// <summary>
        /// Gets or sets the value of MeanVelocityMax
        /// </summary>
        [DataMember]
        [ResultProperty("MeanVelocityMax", "Flow_Velocity")]
		#pragma warning restore 1573, 1591
        public double MeanVelocityMax { get; set; }

        /// <summary>
        /// Gets or sets the value of PressureMax
        /// </summary>
        [DataMember]
        [ResultProperty("PressureMax", "Pressure")]
		#pragma warning restore 1573, 1591
        public double PressureMax { get; set; }

        /// <summary>
        /// Unlike the other BranchResult members, this has no ResultProperty attribute, so any
        /// consumer that reads branch values by that attribute will not pick it up; it travels only
        /// as a DataMember of the serialized contract.
        /// </summary>
        [DataMember]
        public SystemResults BranchSystemResults { get; set; }


    }

    /// <summary>
    /// Holds results returned from Choke.
    /// </summary>
    [DataContract]
    public class ChokeResult : EquipmentResult
    {

        /// <summary>
        /// Gets or sets the value of BeanSize
        /// </summary>
        [DataMember]
        public double BeanSize
        {
            // BeanSize, UpstreamPipeID and DiameterRatio are stored independently; this class does
            // not derive the ratio from the other two, so each must be set by the caller.
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the value of UpstreamPipeID
        /// </summary>
        [DataMember]
        public double UpstreamPipeID
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the value of DiameterRatio
        /// </summary>
        [DataMember]
        public double DiameterRatio
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the value of DischargeCoefficient
        /// </summary>
        [DataMember]
        public double DischargeCoefficient
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the value of BothPhasesFlowCoefficient
        /// </summary>
        [DataMember]
        public double BothPhasesFlowCoefficient
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the value of GasPhaseFlowCoefficient
        /// </summary>
        [DataMember]
        public double GasPhaseFlowCoefficient
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the value of LiquidPhaseFlowCoefficient
        /// </summary>
        [DataMember]
        public double LiquidPhaseFlowCoefficient
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the value of UpstreamHeatCapacityRatio
        /// </summary>
        [DataMember]
        public double UpstreamHeatCapacityRatio
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the value of CriticalPressureRatio
        /// </summary>
        [DataMember]
        public double CriticalPressureRatio
        {
            // CriticalPressureRatio and PressureRatioCritical are two separate members; they are
            // not linked here, and clients may read either one.
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the value of GasExpansionFactor
        /// </summary>
        [DataMember]
        public double GasExpansionFactor
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the value of GasExpansionFactorCritical
        /// </summary>
        [DataMember]
        public double GasExpansionFactorCritical
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the value of UpstreamDensity
        /// </summary>
        [DataMember]
        public double UpstreamDensity
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the value of WaterOilRatio
        /// </summary>
        [DataMember]
        public double WaterOilRatio
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the value of GLR
        /// </summary>
        [DataMember]
        public double GLR
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the value of OilSG
        /// </summary>
        [DataMember]
        public double OilSG
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the value of WaterSG
        /// </summary>
        [DataMember]
        public double WaterSG
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the value of MassRateCritical
        /// </summary>
        [DataMember]
        public double MassRateCritical
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the value of LiquidRateCritical
        /// </summary>
        [DataMember]
        public double LiquidRateCritical
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the value of FlowFactor
        /// </summary>
        [DataMember]
        public double FlowFactor
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the value of UpstreamPressure
        /// </summary>
        [DataMember]
        public double UpstreamPressure
        {
            // UpstreamPressure, DownstreamPressure, PressureDifference and PressureRatio are all
            // stored values, not computed ones, so changing one pressure does not update the
            // difference or the ratio.
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the value of DownstreamPressure
        /// </summary>
        [DataMember]
        public double DownstreamPressure
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the value of PressureDifference
        /// </summary>
        [DataMember]
        public double PressureDifference
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the value of PressureRatio
        /// </summary>
        [DataMember]
        public double PressureRatio
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the value of PressureDifferenceCritical
        /// </summary>
        [DataMember]
        public double PressureDifferenceCritical
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the value of UpstreamVelocity
        /// </summary>
        [DataMember]
        public double UpstreamVelocity
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the value of UpstreamSonicVelocity
        /// </summary>
        [DataMember]
        public double UpstreamSonicVelocity
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the value of UpstreamMachNumber
        /// </summary>
        [DataMember]
        public double UpstreamMachNumber
        {
            // The Mach numbers are stored next to the velocity and sonic velocity they relate to,
            // but nothing here keeps them in step when a velocity changes.
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the value of DownstreamHeatCapacityRatio
        /// </summary>
        [DataMember]
        public double DownstreamHeatCapacityRatio
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the value of DownstreamDensity
        /// </summary>
        [DataMember]
        public double DownstreamDensity
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the value of DownstreamVelocity
        /// </summary>
        [DataMember]
        public double DownstreamVelocity
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the value of DownstreamSonicVelocity
        /// </summary>
        [DataMember]
        public double DownstreamSonicVelocity
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the value of DownstreamMachNumber
        /// </summary>
        [DataMember]
        public double DownstreamMachNumber
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the value of UpstreamVelocityRatioCritical
        /// </summary>
        [DataMember]
        public double UpstreamVelocityRatioCritical
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the value of DownstreamVelocityRatioCritical
        /// </summary>
        [DataMember]
        public double DownstreamVelocityRatioCritical
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the value of PressureRatioCritical
        /// </summary>
        [DataMember]
        public double PressureRatioCritical
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the value of FlowRateRatioCritical
        /// </summary>
        [DataMember]
        public double FlowRateRatioCritical
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the value of MaxRatioCritical
        /// </summary>
        [DataMember]
        public double MaxRatioCritical
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the value of InletPressureDerivativeOfOutletPressure
        /// </summary>
        [DataMember]
        public double InletPressureDerivativeOfOutletPressure
        {
            // The derivative members are plain doubles filled by the engine; they default to 0, so
            // an unset derivative looks like zero sensitivity to a client.
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the value of FlowrateDerivativeOfOutletPressure
        /// </summary>
        [DataMember]
        public double FlowrateDerivativeOfOutletPressure
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the value of MassRate
        /// </summary>
        [DataMember]
        public double MassRate
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the value of LiquidRate
        /// </summary>
        [DataMember]
        public double LiquidRate
        {
            get;
            set;
        }
        /// <summary>
        /// Gets or sets the value of InletPressureDerivativeOfFlowrate
        /// </summary>
        [DataMember]
        public double InletPressureDerivativeOfFlowrate
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the value of OutletPressureDerivativeOfFlowrate
        /// </summary>
        [DataMember]
        public double OutletPressureDerivativeOfFlowrate
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the value of IsSuperSonicUpstreamVelocity
        /// </summary>
        [DataMember]
        public bool IsSuperSonicUpstreamVelocity
        {
            // The supersonic and critical flags default to false, so a result the engine never
            // fills in reports flow that is neither supersonic nor critical.
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the value of IsSuperSonicDownstreamVelocity
        /// </summary>
        [DataMember]
        public bool IsSuperSonicDownstreamVelocity
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the value of IsSuperCriticalPressure
        /// </summary>
        [DataMember]
        public bool IsSuperCriticalPressure
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the value of IsSuperCriticalFlowrate
        /// </summary>
        [DataMember]
        public bool IsSuperCriticalFlowrate
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the value of IsCriticalFlow
        /// </summary>
        [DataMember]
        public bool IsCriticalFlow
        {
            // IsCriticalFlow and IsSuperCriticalFlow are independent booleans; this class does not
            // stop both from being true at once.
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the value of IsSuperCriticalFlow
        /// </summary>
        [DataMember]
        public bool IsSuperCriticalFlow
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the value of ErrorCode
        /// </summary>
        [DataMember]
        public int ErrorCode
        {
            // ErrorCode defaults to 0 when not set; what each code value means is not defined in
            // this class.
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the value of Correlation
        /// </summary>
        [DataMember]
        public string Correlation
        {
            // The string members default to null, not empty, when not set, so clients must handle
            // null on these fields.
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the value of CritCorrelation
        /// </summary>
        [DataMember]
        public string CritCorrelation
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the value of SubCritCorrelation
        /// </summary>
        [DataMember]
        public string SubCritCorrelation
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the value of FlowType
        /// </summary>
        [DataMember]
        public string FlowType
        {
            // FlowType and ConstraintType are free-form strings rather than enums, so their
            // allowed values are not enforced by the data contract.
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the value of ConstraintType
        /// </summary>
        [DataMember]
        public string ConstraintType
        {
            get;
            set;
        }


    }

  

}
