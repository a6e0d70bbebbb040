/*
 * Holds one completion's simulation output as a flat set of auto-properties with no logic of its
 * own. Every property is marked [DataMember], so DataContractSerializer writes it, and each also
 * carries a ResultProperty attribute that pairs a short key string with a unit category name, or
 * with null where no unit is given. Nothing is computed here: whatever fills the object assigns
 * the properties directly. Any property left unassigned keeps its default, which is 0 for numbers,
 * false for flags and null for the character array. The class derives from EquipmentResult, so it
 * can be passed wherever that base type is expected.
 */
using System;
using System.Runtime.Serialization;

namespace Velroren.Production.Simulation
{
    /// <summary>
    /// DataContract makes serialization opt-in: only members marked [DataMember] are written, so a
    /// property added here without that attribute is silently left out. No DataMember sets a Name,
    /// so each serialized name is the property name itself, and renaming a property changes the
    /// serialized form.
    /// </summary>
    [DataContract]
    public class CompletionResult : EquipmentResult
    {
        /// <summary>
        /// The six fo_ keys that start here are all tagged Dimensionless, so only the key string,
        /// not the unit category, tells these six values apart.
        /// </summary>
        [DataMember]
        [ResultProperty("fo_Fcd", "Dimensionless")]
        public double CalculatedDimensionlessFractureConductivity { get; set; }

        [DataMember]
        [ResultProperty("fo_Pd", "Dimensionless")]
        public double DimensionlessPressureDrop { get; set; }

        [DataMember]
        [ResultProperty("fo_Sf", "Dimensionless")]
        public double FractureSkin { get; set; }

        [DataMember]
        [ResultProperty("fo_tdxf", "Dimensionless")]
        public double DimensionlessTime { get; set; }

        /// <summary>
        /// BoundaryParameter1 and BoundaryParameter2 have generic names. Their keys, fo_xeye and
        /// fo_xfxe, are what set them apart.
        /// </summary>
        [DataMember]
        [ResultProperty("fo_xeye", "Dimensionless")]
        public double BoundaryParameter1 { get; set; }

        [DataMember]
        [ResultProperty("fo_xfxe", "Dimensionless")]
        public double BoundaryParameter2 { get; set; }

        /// <summary>
        /// Gas and liquid volume rates at reservoir conditions use different unit categories,
        /// Gas_Flowrate and Liquid_Flowrate, even though both are plain doubles.
        /// </summary>
        [DataMember]
        [ResultProperty("rcft3g", "Gas_Flowrate")]
        public double GasFlowrateAtReservoirConditions { get; set; }

        [DataMember]
        [ResultProperty("rbbldl", "Liquid_Flowrate")]
        public double LiquidFlowrateAtReservoirConditions { get; set; }

        [DataMember]
        [ResultProperty("rdg", "Density")]
        public double GasDensity { get; set; }

        [DataMember]
        [ResultProperty("rdl", "Density")]
        public double LiquidDensity { get; set; }

        /// <summary>
        /// The keys rfacb, rfacb1, rfacbx and, further down, rfacbq differ only in their last
        /// characters. Each maps to its own property, so a slip in one key would be easy to miss.
        /// </summary>
        [DataMember]
        [ResultProperty("rfacb", "Dimensionless")]
        public double TurbulenceCoefficient { get; set; }

        [DataMember]
        [ResultProperty("rfacb1", "Dimensionless")]
        public double RFACB1 { get; set; }

        [DataMember]
        [ResultProperty("rfacbx", "Dimensionless")]
        public double IncrementToFACB1_WellCompletion { get; set; }

        /// <summary>
        /// This is the only member tagged with the Fraction category. Water cut below is likewise
        /// the only one tagged Water_Cut.
        /// </summary>
        [DataMember]
        [ResultProperty("rfrnl", "Fraction")]
        public double LiquidFraction { get; set; }

        [DataMember]
        [ResultProperty("rfvfg", "Dimensionless")]
        public double GasFormationVolumeFactor { get; set; }

        [DataMember]
        [ResultProperty("rfvfo", "Dimensionless")]
        public double OilFormationVolumeFactor { get; set; }

        [DataMember]
        [ResultProperty("rfvfl", "Dimensionless")]
        public double LiquidFormationVolumeFactor { get; set; }

        [DataMember]
        [ResultProperty("rfvfw", "Dimensionless")]
        public double WaterFormationVolumeFactor { get; set; }

        [DataMember]
        [ResultProperty("rpave", "Pressure")]
        public double AverageReservoirPressure { get; set; }

        [DataMember]
        [ResultProperty("rtave", "Temperature")]
        public double AverageReservoirTemperature { get; set; }

        [DataMember]
        [ResultProperty("radw", "Outside_Diameter")]
        public double ExternalWellboreRadius { get; set; }

        /// <summary>
        /// Viscosities use three different categories: Gas_Viscosity, Oil_Viscosity, and plain
        /// Viscosity for the liquid, water and reservoir-fluid values.
        /// </summary>
        [DataMember]
        [ResultProperty("rvisg", "Gas_Viscosity")]
        public double GasViscosity { get; set; }

        [DataMember]
        [ResultProperty("rvisl", "Viscosity")]
        public double LiquidViscosity { get; set; }

        [DataMember]
        [ResultProperty("rviso", "Oil_Viscosity")]
        public double OilViscosity { get; set; }

        [DataMember]
        [ResultProperty("rvisw", "Viscosity")]
        public double WaterViscosity { get; set; }

        [DataMember]
        [ResultProperty("rfvis", "Viscosity")]
        public double ReservoirFluidViscosity { get; set; }

        [DataMember]
        [ResultProperty("rwcut", "Water_Cut")]
        public double WaterCutAtReservoirCondition { get; set; }

        /// <summary>
        /// The three mass rates keyed rwliq, rwoil and rwtot share the Mass_Flowrate category with
        /// Flowrate, the uncorrected flowrate and the completion total mass flowrate further down.
        /// </summary>
        [DataMember]
        [ResultProperty("rwliq", "Mass_Flowrate")]
        public double TotalLiquidMassFlowrate { get; set; }

        [DataMember]
        [ResultProperty("rwoil", "Mass_Flowrate")]
        public double HydrocarbonLiquidMassFlowrate { get; set; }

        [DataMember]
        [ResultProperty("rwtot", "Mass_Flowrate")]
        public double InputTotalLiquidMassFlowrate { get; set; }

        [DataMember]
        [ResultProperty("rz", "Dimensionless")]
        public double GasZfactor { get; set; }

        [DataMember]
        [ResultProperty("rsatn", "Dimensionless")]
        public double WaterSaturation { get; set; }

        [DataMember]
        [ResultProperty("rpo", "Dimensionless")]
        public double RelativePermiabilityToOil { get; set; }

        [DataMember]
        [ResultProperty("rpw", "Dimensionless")]
        public double RelativePermiabilityToWater { get; set; }

        /// <summary>
        /// This is the only int property; every other numeric member is a double. Like the rest, it
        /// reads 0 until something assigns it.
        /// </summary>
        [DataMember]
        [ResultProperty("rnstep", "Dimensionless")]
        public int NumberOfStepsForDeltaMPIntegration { get; set; }

        [DataMember]
        [ResultProperty("rdp", "Pressure")]
        public double StepSizeForDeltaMPCalculation { get; set; }

        [DataMember]
        [ResultProperty("deltamp", "Pressure")]
        public double DeltaMP { get; set; }

        [DataMember]
        [ResultProperty("rmechS", "Dimensionless")]
        public double DimensionlessMechanicalSkin { get; set; }

        /// <summary>
        /// Dynamic skin values come in gas and liquid forms. Gas ones are tagged
        /// Inverse_Gas_Flowrate, and liquid or oil ones Inverse_Liquid_Flowrate. The same pairing
        /// holds for the frac-pack and zone members further down, except the crushed-zone entry,
        /// which has a gas form only.
        /// </summary>
        [DataMember]
        [ResultProperty("rdynSg", "Inverse_Gas_Flowrate")]
        public double GasDynamicSkin { get; set; }

        [DataMember]
        [ResultProperty("rdynSl", "Inverse_Liquid_Flowrate")]
        public double LiquidDynamicSkin { get; set; }

        /// <summary>
        /// A null second argument means no unit category is attached. Most of the skin and
        /// turbulence members below are declared the same way.
        /// </summary>
        [DataMember]
        [ResultProperty("ravelpi", null)]
        public double AverageLiquidPI { get; set; }

        [DataMember]
        [ResultProperty("ravegpi", null)]
        public double AverageGasPI { get; set; }

        [DataMember]
        [ResultProperty("time_to_pss", "Time")]
        public double TimeToSteadyState { get; set; }

        /// <summary>
        /// The keys RBBLDO, RBBLDW, RDOIL, RDWTR, FACBXP and FACBXG are upper case, while the other
        /// keys are mostly lower case. Each key is kept exactly as written, including its case.
        /// </summary>
        [DataMember]
        [ResultProperty("RBBLDO", "Liquid_Flowrate")]
        public double OilFlowrateAtPTConcerned { get; set; }

        [DataMember]
        [ResultProperty("RBBLDW", "Liquid_Flowrate")]
        public double WaterFlowrateAtPTConcerned { get; set; }

        [DataMember]
        [ResultProperty("rfacbq", "Dimensionless")]
        public double UnitsConvertionInMassFlowrate { get; set; }

        [DataMember]
        [ResultProperty("RDOIL", "Density")]
        public double OilDensity { get; set; }

        [DataMember]
        [ResultProperty("RDWTR", "Density")]
        public double WaterDensity { get; set; }

        [DataMember]
        [ResultProperty("FACBXP", null)]
        public double TurbulenceCoefficient_Perforation { get; set; }

        [DataMember]
        [ResultProperty("FACBXG", null)]
        public double TurbulenceCoefficient_Gravel { get; set; }

        /// <summary>
        /// The skin breakdown starts here: damage, perforation geometry, compacted zone, gravel
        /// pack, frac pack and partial penetration or deviation. Each is a separate double with no
        /// unit category, and none is derived from the others in this class.
        /// </summary>
        [DataMember]
        [ResultProperty("skindamage", null)]
        public double Skin_DamagedWellbore { get; set; }

        [DataMember]
        [ResultProperty("skinperf", null)]
        public double Skin_PerforationGeometry { get; set; }

        [DataMember]
        [ResultProperty("skincompact", null)]
        public double Skin_CompactedZoneAroundPerforations { get; set; }

        [DataMember]
        [ResultProperty("skingravel", null)]
        public double Skin_GravelPack { get; set; }

        [DataMember]
        [ResultProperty("skinfp", null)]
        public double Skin_FracPack { get; set; }

        [DataMember]
        [ResultProperty("skinppd", null)]
        public double Skin_PartialPenetrationDeviation { get; set; }

        /// <summary>
        /// Partial penetration alone and deviation alone are stored next to their combined value
        /// keyed skinppd. Nothing here keeps the three consistent.
        /// </summary>
        [DataMember]
        [ResultProperty("skin_part_pen", null)]
        public double Skin_PartialPenetrationOnly { get; set; }

        [DataMember]
        [ResultProperty("skin_deviation", null)]
        public double Skin_DeviationOnly { get; set; }

        /// <summary>
        /// The skin_fp_ keys break frac-pack skin down into fracture, annulus, tunnel, frac-face
        /// and choke parts. They sit alongside Skin_FracPack without any relation enforced by this
        /// class.
        /// </summary>
        [DataMember]
        [ResultProperty("skin_fp_fr", null)]
        public double FracPackSkinFracture { get; set; }

        [DataMember]
        [ResultProperty("skin_fp_ann", null)]
        public double FracPackGravelSkin_Annulus { get; set; }

        [DataMember]
        [ResultProperty("skin_fp_tun", null)]
        public double FracPackGravelSkin_PerforatedTunnel { get; set; }

        [DataMember]
        [ResultProperty("skin_fp_ff", null)]
        public double FracPackFracFaceSkin { get; set; }

        [DataMember]
        [ResultProperty("skin_fp_ch", null)]
        public double FracPackFracChokeSkin { get; set; }

        [DataMember]
        [ResultProperty("dskn_anng", "Inverse_Gas_Flowrate")]
        public double FracPackDynamicSkin_Annulus_Gas { get; set; }

        [DataMember]
        [ResultProperty("dskn_anno", "Inverse_Liquid_Flowrate")]
        public double FracPackDynamicSkin_Annulus_Oil { get; set; }

        [DataMember]
        [ResultProperty("dskn_tung", "Inverse_Gas_Flowrate")]
        public double FracPackDynamicSkin_Tunnel_Gas { get; set; }

        [DataMember]
        [ResultProperty("dskn_tuno", "Inverse_Liquid_Flowrate")]
        public double FracPackDynamicSkin_Tunnel_Oil { get; set; }

        [DataMember]
        [ResultProperty("dskn_dg", "Inverse_Gas_Flowrate")]
        public double DynamicSkin_DamagedZone_Gas { get; set; }

        [DataMember]
        [ResultProperty("dskn_do", "Inverse_Liquid_Flowrate")]
        public double DynamicSkin_DamagedZone_Oil { get; set; }

        [DataMember]
        [ResultProperty("dskn_rg", "Inverse_Gas_Flowrate")]
        public double DynamicSkin_Reservoir_Gas { get; set; }

        [DataMember]
        [ResultProperty("dskn_ro", "Inverse_Liquid_Flowrate")]
        public double DynamicSkin_Reservoir_Oil { get; set; }

        [DataMember]
        [ResultProperty("dskn_grg", "Inverse_Gas_Flowrate")]
        public double DynamicSkin_GravelPack_Gas { get; set; }

        [DataMember]
        [ResultProperty("dskn_gro", "Inverse_Liquid_Flowrate")]
        public double DynamicSkin_GravelPack_Oil { get; set; }

        [DataMember]
        [ResultProperty("dskn_czg", "Inverse_Gas_Flowrate")]
        public double DynamicSkin_CrushedZone_GasOnly { get; set; }

        /// <summary>
        /// The three rate_skin_ members keep turbulent skin per source (perforation, gravel pack,
        /// damaged wellbore), separately from SkinDepRate keyed rate_dep_skin.
        /// </summary>
        [DataMember]
        [ResultProperty("rate_skin_perf", null)]
        public double TurbulentSkin_Perforation { get; set; }

        [DataMember]
        [ResultProperty("rate_skin_grav", null)]
        public double TurbulentSkin_GravelPack { get; set; }

        [DataMember]
        [ResultProperty("rate_skin_damage", null)]
        public double TurbulentSkin_DamagedWellbore { get; set; }

        [DataMember]
        [ResultProperty("effective_perm", "Dimensionless")]
        public double EffectivePermeability { get; set; }

        [DataMember]
        [ResultProperty("rate_dep_skin", null)]
        public double SkinDepRate { get; set; }

        /// <summary>
        /// The two bool flags default to false. A result that was never filled therefore reads
        /// false here, and a reader cannot tell "not set" from "false".
        /// </summary>
        [DataMember]
        [ResultProperty("dyn_skin_calculated", null)]
        public bool IsDynamicSkinCalculated { get; set; }

        [DataMember]
        [ResultProperty("welcpl_called", null)]
        public bool IsWELCPLCalled { get; set; }

        [DataMember]
        [ResultProperty("instantaneous_PI", "Dimensionless")]
        public double InstantaneousPI { get; set; }

        [DataMember]
        [ResultProperty("aofp", null)]
        public double AbsoluteOpenFlowPotential { get; set; }

        /// <summary>
        /// Inlet pressure, temperature and enthalpy are stored side by side with outlet pressure.
        /// Enthalpy is the only member using the Heat_Per_Mass category.
        /// </summary>
        [DataMember]
        [ResultProperty("presin_c", "Pressure")]
        public double InletPressure { get; set; }

        [DataMember]
        [ResultProperty("tempin", "Temperature")]
        public double InletTemperature { get; set; }

        [DataMember]
        [ResultProperty("enthin", "Heat_Per_Mass")]
        public double InletEnthalpy { get; set; }

        [DataMember]
        [ResultProperty("presout_c", "Pressure")]
        public double OutletPressure { get; set; }

        /// <summary>
        /// The keys orig_presout and orig_flowrate keep an uncorrected outlet pressure and flowrate
        /// next to OutletPressure and Flowrate, so both versions travel together in one serialized
        /// result.
        /// </summary>
        [DataMember]
        [ResultProperty("orig_presout", "Pressure")]
        public double OutletPressure_UncorrectedPI_NB { get; set; }

        [DataMember]
        [ResultProperty("orig_flowrate", "Mass_Flowrate")]
        public double Flowrate_UncorrectedPI_NB { get; set; }

        [DataMember]
        [ResultProperty("bubble_point_pres", "Pressure")]
        public double BubblePointPressureAtReservoirTemperature { get; set; }

        /// <summary>
        /// Static pressure, flowing pressure and temperature, and Flowrate use the keys Pws, Pwf_c,
        /// Twf_c and Q. These keys are case-sensitive strings just like the lower-case keys above.
        /// </summary>
        [DataMember]
        [ResultProperty("Pws", "Pressure")]
        public double StaticReservoirPressure { get; set; }

        [DataMember]
        [ResultProperty("Pwf_c", "Pressure")]
        public double FlowingPressure { get; set; }

        [DataMember]
        [ResultProperty("Twf_c", "Temperature")]
        public double FlowingTemperature { get; set; }

        [DataMember]
        [ResultProperty("Q", "Mass_Flowrate")]
        public double Flowrate { get; set; }

        /// <summary>
        /// FlowrateType is the only reference-typed member. It stays null until assigned, so unlike
        /// the value-typed members, code reading it must allow for null.
        /// </summary>
        [DataMember]
        [ResultProperty("rtype", null)]
        public Char[] FlowrateType { get; set; }

        /// <summary>
        /// Both flags here default to false, like the two flags above, when the result is never
        /// filled.
        /// </summary>
        [DataMember]
        [ResultProperty("injecting", null)]
        public bool IsInjectingIntoCompletion { get; set; }

        [DataMember]
        [ResultProperty("present", null)]
        public bool IsFCVPresent { get; set; }

        /// <summary>
        /// All four members from here to the end pass an empty key. Among the attribute arguments,
        /// only their unit categories (Pressure, Liquid_Flowrate, Gas_Flowrate, Mass_Flowrate) tell
        /// them apart.
        /// </summary>
        [DataMember]
        [ResultProperty("", "Pressure")]
        public double DrawdownPressure { get; set; }

        [DataMember]
        [ResultProperty("", "Liquid_Flowrate")]
        public double CompletionStockTankLiquidVolumeFlowRate { get; set; }

        [DataMember]
        [ResultProperty("", "Gas_Flowrate")]
        public double CompletionStockTankGasVolumeFlowRate { get; set; }

        [DataMember]
        [ResultProperty("", "Mass_Flowrate")]
        public double CompletionTotalMassFlowrate { get; set; }
    }
}
