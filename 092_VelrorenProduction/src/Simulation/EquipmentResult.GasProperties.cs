/*
 * Holds the computed fluid state of one piece of equipment as a flat set of serializable
 * properties, grouped by region into inlet, mid and outlet values. Every property is a data
 * member, and each also carries a ResultProperty attribute whose first string is a short key; no
 * two properties share a key. Many also pass a second string such as Pressure, Density or
 * Mass_Flowrate. FMDResult, FlowControlValveResult and GenericEquipmentResult derive from this
 * class, so each of them carries this whole set. No property computes or checks anything, so each
 * holds whatever value the producer assigns, and unset ones keep their type defaults.
 */
using System.Runtime.Serialization;

namespace Velroren.Production.Simulation
{
    /// <summary>
    /// With DataContract present, DataContractSerializer writes only members marked DataMember,
    /// which here is every property. No DataMember sets a Name or Order, so each member is written
    /// under its C# property name in alphabetical order, with these base members before those of a
    /// derived class. Renaming a property therefore changes the serialized form, and data written
    /// under the old name will no longer fill it.
    /// </summary>
    [DataContract]
    public class EquipmentResult
    {
        /// <summary>
        /// Name is the only string here; like the two char arrays and the int array below, it is
        /// null until assigned.
        /// </summary>
        [DataMember]
        [ResultProperty("ss_results_[")]
        public string Name { get; set; }

        #region Inlet Gas Properties
        /// <summary>
        /// This is the only bool in the class and it defaults to false, so an unset value cannot be
        /// told apart from an explicit false.
        /// </summary>
        [DataMember]
        [ResultProperty("negative_pressure")]
        public bool IsNegativePressure { get; set; }

        /// <summary>
        /// Unlike the inlet pressure, temperature and enthalpy below, this inlet rate passes only a
        /// key to ResultProperty, with no second string.
        /// </summary>
        [DataMember]
        [ResultProperty("irate")]
        public double InputFlowrate { get; set; }

        /// <summary>
        /// Inlet pressure is filled through key ipres and is a separate member from Pressure (key
        /// ptmbP) in the mid group, so the two can differ and each must be set on its own.
        /// </summary>
        [DataMember]
        [ResultProperty("ipres", "Pressure")]
        public double InputPressure { get; set; }

        [DataMember]
        [ResultProperty("itemp", "Temperature")]
        public double InputTemperature { get; set; }

        /// <summary>
        /// Enthalpy is the inlet value under key ienth. MixtureEnthalpy further down uses key
        /// ptenth with the same Heat_Per_Mass string, and nothing links the two.
        /// </summary>
        [DataMember]
        [ResultProperty("ienth", "Heat_Per_Mass")]
        public double Enthalpy { get; set; }
        
        [DataMember]
        [ResultProperty("irtype")]
        public char[] InputFlowrateType { get; set; }
        
        /// <summary>
        /// An int, so an unset handle reads as 0.
        /// </summary>
        [DataMember]
        [ResultProperty("ihandle")]
        public int InputFluidHandle { get; set; }
        #endregion Inlet Gas Properties
        
        #region Mid Gas Properties
        /// <summary>
        /// This member sits in the mid group although its key starts with i like the inlet keys.
        /// Most other mid keys start with pt; the choice and method members at the end of the
        /// region are the exceptions.
        /// </summary>
        [DataMember]
        [ResultProperty("imbaltype")]
        public char[] InputFluidModelType { get; set; }
        
        /// <summary>
        /// The mid pressure and temperature share the Pressure and Temperature strings with the
        /// inlet values, so only the keys ptmbP and ptmbT tell them apart.
        /// </summary>
        [DataMember]
        [ResultProperty("ptmbP", "Pressure")]
        public double Pressure { get; set; }
        
        [DataMember]
        [ResultProperty("ptmbT", "Temperature")]
        public double Temperature { get; set; }
        
        /// <summary>
        /// The total, liquid, hydrocarbon-liquid and aqueous-liquid mass flowrates are stored
        /// separately, and nothing requires the parts to add up to the total. FreeGasMassFlowrate
        /// (ptwgas) appears much further down.
        /// </summary>
        [DataMember]
        [ResultProperty("ptwtot", "Mass_Flowrate")]
        public double TotalMassFlowrate { get; set; }

        [DataMember]
        [ResultProperty("ptwliq", "Mass_Flowrate")]
        public double LiquidMassFlowrate { get; set; }

        [DataMember]
        [ResultProperty("ptwoil", "Mass_Flowrate")]
        public double HydrocarbonLiquidMassFlowrate { get; set; }

        [DataMember]
        [ResultProperty("ptwwtr", "Mass_Flowrate")]
        public double AqueousLiquidMassFlowrate { get; set; }

        /// <summary>
        /// FractionLiquidByVolume and FractionLiquidByMass pass no second string, while
        /// FractionWaterInLiquid and FractionOilInLiquid pass Fraction.
        /// </summary>
        [DataMember]
        [ResultProperty("ptfrnl")]
        public double FractionLiquidByVolume { get; set; }

        [DataMember]
        [ResultProperty("ptmfl")]
        public double FractionLiquidByMass { get; set; }

        /// <summary>
        /// The Water_Cut string is shared with StockTankWatercut and with the phase-inversion water
        /// cut further down.
        /// </summary>
        [DataMember]
        [ResultProperty("ptwcut", "Water_Cut")]
        public double FlowingWatercut { get; set; }
        
        [DataMember]
        [ResultProperty("ptfrnwl", "Fraction")]
        public double FractionWaterInLiquid { get; set; }

        [DataMember]
        [ResultProperty("ptfrnol", "Fraction")]
        public double FractionOilInLiquid { get; set; }

        [DataMember]
        [ResultProperty("ptgsg", "Gas_Gravity")]
        public double GasSpecificGravity { get; set; }
        
        [DataMember]
        [ResultProperty("ptgmwt")]
        public double GasMolecularWeight { get; set; }

        /// <summary>
        /// There are three solution-gas values (liquid, oil and water) and, below, three Potential
        /// counterparts whose keys add a _c suffix. None of the six passes a second string.
        /// </summary>
        [DataMember]
        [ResultProperty("ptrsl")]
        public double LiquidSolutionGasAtPT { get; set; }

        [DataMember]
        [ResultProperty("ptrso")]
        public double OilSolutionGasAtPT { get; set; }

        [DataMember]
        [ResultProperty("ptrsw")]
        public double WaterSolutionGasAtPT { get; set; }
        
        [DataMember]
        [ResultProperty("ptrsl_c")]
        public double PotentialLiquidSolutionGasAtPT { get; set; }

        [DataMember]
        [ResultProperty("ptrso_c")]
        public double PotentialOilSolutionGasAtPT { get; set; }
        
        [DataMember]
        [ResultProperty("ptrsw_c")]
        public double PotentialWaterSolutionGasAtPT { get; set; }

        [DataMember]
        [ResultProperty("ptpbub", "Pressure")]
        public double BubblePointPressureAtTMBAL { get; set; }

        [DataMember]
        [ResultProperty("ptenth", "Heat_Per_Mass")]
        public double MixtureEnthalpy { get; set; }

        [DataMember]
        [ResultProperty("ptentr")]
        public double MixtureEntropy { get; set; }

        /// <summary>
        /// This is one of four members tagged Dimensionless; the others are
        /// OilFormationVolumeFactor, HeatCapacityRatio and JouleThompsonCoefficient.
        /// </summary>
        [DataMember]
        [ResultProperty("ptgasz", "Dimensionless")]
        public double GasCompressability { get; set; }

        /// <summary>
        /// The four surface tensions (liquid-gas, water-gas, oil-gas and oil-water) all use
        /// Surface_Tension, and only their key suffixes l, w, o and wo distinguish them.
        /// </summary>
        [DataMember]
        [ResultProperty("ptstnl", "Surface_Tension")]
        public double LiquidGasSurfaceTension { get; set; }

        [DataMember]
        [ResultProperty("ptstnw", "Surface_Tension")]
        public double WaterGasSurfaceTension { get; set; }

        [DataMember]
        [ResultProperty("ptstno", "Surface_Tension")]         
        public double OilGasSurfaceTension { get; set; }

        [DataMember]
        [ResultProperty("ptstnwo", "Surface_Tension")]
        public double OilWaterSurfaceTension { get; set; }

        /// <summary>
        /// OilFormationVolumeFactor (key ptfvfr, tagged Dimensionless) is a different member from
        /// OilFVF (key ptfvfo, no second string) further down. Each is filled through its own key.
        /// </summary>
        [DataMember]
        [ResultProperty("ptfvfr", "Dimensionless")]
        public double OilFormationVolumeFactor { get; set; }

        [DataMember]
        [ResultProperty("ptdg", "Density")]
        public double GasDensity { get; set; }

        [DataMember]
        [ResultProperty("ptdl", "Density")]
        public double LiquidDensity { get; set; }

        [DataMember]
        [ResultProperty("ptdo", "Density")]
        public double OilDensity { get; set; }

        [DataMember]
        [ResultProperty("ptdw", "Density")]
        public double WaterDensity { get; set; }

        /// <summary>
        /// There are two mixture densities, NoSlipMixtureDensity under ptdns and SlipMixtureDensity
        /// under ptdave, and both use the Density string.
        /// </summary>
        [DataMember]
        [ResultProperty("ptdns", "Density")]
        public double NoSlipMixtureDensity { get; set; }

        [DataMember]
        [ResultProperty("ptdave", "Density")]
        public double SlipMixtureDensity { get; set; }

        [DataMember]
        [ResultProperty("ptvisg", "Viscosity")]
        public double GasViscosity { get; set; }

        [DataMember]
        [ResultProperty("ptvisl", "Viscosity")]
        public double LiquidViscosity { get; set; }

        /// <summary>
        /// LiquidViscosityFromVolumeRatio is held next to LiquidViscosity (ptvisl) under its own
        /// key ptvislvr, and the two are independent.
        /// </summary>
        [DataMember]
        [ResultProperty("ptvislvr", "Viscosity")]
        public double LiquidViscosityFromVolumeRatio { get; set; }

        [DataMember]
        [ResultProperty("ptviso", "Viscosity")]
        public double OilViscosity { get; set; }

        [DataMember]
        [ResultProperty("ptvisw", "Viscosity")]
        public double WaterViscosity { get; set; }

        [DataMember]
        [ResultProperty("ptvism", "Viscosity")]
        public double NoSlipMixtureViscosity { get; set; }

        /// <summary>
        /// This key separates its parts with underscores after pt, unlike the surrounding keys. Its
        /// value shares the Water_Cut string with FlowingWatercut.
        /// </summary>
        [DataMember]
        [ResultProperty("pt_liq_inv_wcut", "Water_Cut")] 
        public double CriticalWaterCutCorrespondingToPhaseInversionInLiquidPhase { get; set; }

        /// <summary>
        /// Live and dead oil viscosity use the suffixes _l and _d and are separate from
        /// OilViscosity (ptviso).
        /// </summary>
        [DataMember]
        [ResultProperty("ptviso_l", "Viscosity")]
        public double LiveOilViscosity { get; set; }

        [DataMember]
        [ResultProperty("ptviso_d", "Viscosity")]
        public double DeadOilViscosity { get; set; }

        /// <summary>
        /// There are five heat capacities (gas, oil, water, liquid and no-slip mixture), all tagged
        /// Heat_Capacity, with keys ptcp plus a one-letter suffix.
        /// </summary>
        [DataMember]
        [ResultProperty("ptcpg", "Heat_Capacity")]
        public double GasHeatCapacity { get; set; }

        [DataMember]
        [ResultProperty("ptcpo", "Heat_Capacity")]
        public double OilHeatCapacity { get; set; }

        [DataMember]
        [ResultProperty("ptcpw", "Heat_Capacity")]
        public double WaterHeatCapacity { get; set; }

        [DataMember]
        [ResultProperty("ptcpl", "Heat_Capacity")]
        public double LiquidHeatCapacity { get; set; }

        [DataMember]
        [ResultProperty("ptcpm", "Heat_Capacity")]
        public double NoSlipMixtureHeatCapacity { get; set; }

        /// <summary>
        /// There are five thermal conductivities, all tagged Thermal_Conductivity. The last is
        /// serialized under the name NoSlipMixturehermalConductivity exactly as it is spelled, so
        /// readers of the serialized data must use that name.
        /// </summary>
        [DataMember]
        [ResultProperty("ptkgas", "Thermal_Conductivity")]
        public double GasThermalConductivity { get; set; }

        [DataMember]
        [ResultProperty("ptkoil", "Thermal_Conductivity")]
        public double OilThermalConductivity { get; set; }

        [DataMember]
        [ResultProperty("ptkwtr", "Thermal_Conductivity")]
        public double WaterThermalConductivity { get; set; }

        [DataMember]
        [ResultProperty("ptkliq", "Thermal_Conductivity")]
        public double LiquidThermalConductivity { get; set; }

        [DataMember]
        [ResultProperty("ptkmix", "Thermal_Conductivity")]
        public double NoSlipMixturehermalConductivity { get; set; }
        
        [DataMember]
        [ResultProperty("ptwgas", "Mass_Flowrate")]
        public double FreeGasMassFlowrate { get; set; }
        
        /// <summary>
        /// The flowing liquid, oil and water volume rates use Flowing_Liquid_Flowrate with keys
        /// ending in _bbld. The stock-tank liquid rates further down use Liquid_Flowrate instead.
        /// </summary>
        [DataMember]
        [ResultProperty("ptvliq_bbld", "Flowing_Liquid_Flowrate")]
        public double FlowingLiquidVolumeFlowRate { get; set; }

        [DataMember]
        [ResultProperty("ptvoil_bbld", "Flowing_Liquid_Flowrate")]
        public double FlowingOilVolumeFlowrate { get; set; }

        [DataMember]
        [ResultProperty("ptvwat_bbld", "Flowing_Liquid_Flowrate")]
        public double FlowingWaterVolumeFlowrate { get; set; }

        /// <summary>
        /// The standard gas rates have keys ending in _scfd6 and use Gas_Flowrate, like
        /// StockTankGasVolumeFlowRate. The in-situ total and gas rates below use
        /// Flowing_Gas_Flowrate with keys ending in _cfd.
        /// </summary>
        [DataMember]
        [ResultProperty("ptvgas_scfd6", "Gas_Flowrate")]
        public double FlowingGasVolumeFlowRate_Standard { get; set; }

        [DataMember]
        [ResultProperty("ptvgas_scfd6_spge", "Gas_Flowrate")]
        public double GasFlowrateForSinglePhaseGasEquations { get; set; }

        /// <summary>
        /// TotalFlowrate is filled from ptvtot_cfd, not from the inlet key irate that InputFlowrate
        /// uses.
        /// </summary>
        [DataMember]
        [ResultProperty("ptvtot_cfd", "Flowing_Gas_Flowrate")]        
        public double TotalFlowrate { get; set; }

        [DataMember]
        [ResultProperty("ptvgas_cfd", "Flowing_Gas_Flowrate")]
        public double FlowingGasVolumeFlowRate_InSitu { get; set; }

        [DataMember]
        [ResultProperty("ptoil_co", "Compressibility")]
        public double OilCompressibilityAboveBubblePoint { get; set; }

        /// <summary>
        /// Erosional velocity and SonicVelocity below both use the Velocity string.
        /// </summary>
        [DataMember]
        [ResultProperty("pterosv", "Velocity")]
        public double ErosionalVelocity { get; set; }

        [DataMember]
        [ResultProperty("ptcpcv", "Dimensionless")]
        public double HeatCapacityRatio { get; set; }

        [DataMember]
        [ResultProperty("ptvsonic", "Velocity")]
        public double SonicVelocity { get; set; }

        [DataMember]
        [ResultProperty("ptjtcoef", "Dimensionless")]
        public double JouleThompsonCoefficient { get; set; }

        /// <summary>
        /// WaterFVF, LiquidFVF, OilFVF and GasFVF pass only keys, each ptfvf plus a one-letter
        /// suffix.
        /// </summary>
        [DataMember]
        [ResultProperty("ptfvfw")]
        public double WaterFVF { get; set; }
        
        [DataMember]
        [ResultProperty("ptfvfl")]
        public double LiquidFVF { get; set; }
        
        [DataMember]
        [ResultProperty("ptfvfo")]
        public double OilFVF{ get; set; }

        [DataMember]
        [ResultProperty("ptfvfg")]
        public double GasFVF { get; set; }

        /// <summary>
        /// PTDense is an int, although the density members around it are doubles, and its key
        /// passes no second string.
        /// </summary>
        [DataMember]
        [ResultProperty("ptdense")]
        public int PTDense { get; set; }

        /// <summary>
        /// This is an int array with no initializer, so it is null until assigned and its length is
        /// whatever the producer supplies. FlagMassBalanceErrorConditions beside it is a single
        /// int.
        /// </summary>
        [DataMember]
        [ResultProperty("ptiert")]
        public int[] MassBalanceTableErrorCodes { get; set; }

        [DataMember]
        [ResultProperty("ptierm")]
        public int FlagMassBalanceErrorConditions { get; set; }

        [DataMember]
        [ResultProperty("ptcompflags")]
        public int FlagValuesSquareInterpolation { get; set; }     
                                         
        /// <summary>
        /// FlashingMethod and THChoice are single chars that default to the null character when
        /// unset. PPMethod and THMethod below are ints that default to 0.
        /// </summary>
        [DataMember]
        [ResultProperty("ppchoice")]
        public char FlashingMethod { get; set; }

        [DataMember]
        [ResultProperty("thchoice")]
        public char THChoice { get; set; }

        [DataMember]
        [ResultProperty("ppmethod")]
        public int PPMethod { get; set; }               

        [DataMember]
        [ResultProperty("thmethod")]
        public int THMethod { get; set; }              
        #endregion Mid Gas Properties

        #region Outlet Gas Properties

        /// <summary>
        /// Every outlet member has StockTank in its name and a key starting with st, except
        /// StockTankMolarVolume, whose key is xstmvol.
        /// </summary>
        [DataMember]
        [ResultProperty("stwtot", "Mass_Flowrate")]                      
        public double StockTankMassFlowRate { get; set; }

        [DataMember]
        [ResultProperty("stwgas", "Mass_Flowrate")]
        public double StockTankGasMassFlowRate { get; set; }

        [DataMember]
        [ResultProperty("stwoil", "Mass_Flowrate")]
        public double StockTankOilMassFlowRate { get; set; }

        [DataMember]
        [ResultProperty("stwwat", "Mass_Flowrate")]
        public double StockTankWaterMassFlowRate { get; set; }

        /// <summary>
        /// The molecular weights of the total stream and of the gas pass no second string, like
        /// GasMolecularWeight in the mid group.
        /// </summary>
        [DataMember]
        [ResultProperty("stmwt")]
        public double StockTankMWTotalStream { get; set; }

        [DataMember]
        [ResultProperty("stgmwt")]
        public double StockTankMWGas { get; set; }

        [DataMember]
        [ResultProperty("stliq", "Liquid_Flowrate")]
        public double StockTankLiquidVolumeFlowRate { get; set; }

        [DataMember]
        [ResultProperty("stoil", "Liquid_Flowrate")]                    
        public double StockTankOilVolumeFlowRate { get; set; }

        [DataMember]
        [ResultProperty("stgas", "Gas_Flowrate")]
        public double StockTankGasVolumeFlowRate { get; set; }

        [DataMember]
        [ResultProperty("stwtr", "Liquid_Flowrate")]
        public double StockTankWaterVolumeFlowRate { get; set; }

        /// <summary>
        /// GLR, GOR and GWR use Gas_To_Liquid_Ratio, while LGR, OGR and WGR use
        /// Liquid_To_Gas_Ratio. Each ratio is stored on its own rather than derived from the volume
        /// rates above, so a reciprocal pair such as GLR and LGR agrees only if the producer sets
        /// both consistently.
        /// </summary>
        [DataMember]
        [ResultProperty("stglr", "Gas_To_Liquid_Ratio")]
        public double StockTankGLR { get; set; }

        [DataMember]
        [ResultProperty("stgor", "Gas_To_Liquid_Ratio")]
        public double StockTankGOR { get; set; }

        [DataMember]
        [ResultProperty("stlgr", "Liquid_To_Gas_Ratio")]
        public double StockTankLGR { get; set; }

        [DataMember]
        [ResultProperty("stogr", "Liquid_To_Gas_Ratio")]
        public double StockTankOGR { get; set; }

        [DataMember]
        [ResultProperty("stwgr", "Liquid_To_Gas_Ratio")]
        public double StockTankWGR { get; set; }

        [DataMember]
        [ResultProperty("stgwr", "Gas_To_Liquid_Ratio")]                       
        public double StockTankGWR { get; set; }

        [DataMember]
        [ResultProperty("stwcut", "Water_Cut")]
        public double StockTankWatercut { get; set; }

        /// <summary>
        /// The volume fractions of water and oil in the liquid phase are tagged Dimensionless,
        /// while the mass fractions at the end of the class use Fraction.
        /// </summary>
        [DataMember]
        [ResultProperty("stfrnwl", "Dimensionless")]                           
        public double StockTankVolumeFractionWaterInLiquidPhase { get; set; }

        [DataMember]
        [ResultProperty("stfrnol", "Dimensionless")]
        public double StockTankVolumeFractionOilInLiquidPhase { get; set; }

        [DataMember]
        [ResultProperty("xstmvol", "Mole_Per_Volume")]
        public double StockTankMolarVolume { get; set; }

        [DataMember]
        [ResultProperty("stdg", "Density")]
        public double StockTankGasDensity { get; set; }

        [DataMember]
        [ResultProperty("stgsg", "Gas_Gravity")]
        public double StockTankGasSpecificGravity { get; set; }

        [DataMember]
        [ResultProperty("stdl", "Density")]
        public double StockTankLiquidDensity { get; set; }
        
        [DataMember]
        [ResultProperty("stdo", "Density")]
        public double StockTankOilDensity { get; set; }

        [DataMember]
        [ResultProperty("stdw", "Density")]
        public double StockTankWaterDensity { get; set; }

        /// <summary>
        /// The specific gravities use three strings: Water_Gravity for liquid and water,
        /// API_Oil_Gravity for oil, and Gas_Gravity for the gas member above.
        /// </summary>
        [DataMember]
        [ResultProperty("stlsg", "Water_Gravity")]
        public double StockTankLiquidSpecificGravity { get; set; }
        
        [DataMember]
        [ResultProperty("stosg", "API_Oil_Gravity")]
        public double StockTankOilSpecificGravity { get; set; }

        [DataMember]
        [ResultProperty("stwsg", "Water_Gravity")]
        public double StockTankWaterSpecificGravity { get; set; }

        [DataMember]
        [ResultProperty("stfrnl", "Fraction")]
        public double StockTankFractionLiquid { get; set; }

        [DataMember]
        [ResultProperty("stdns", "Density")]
        public double StockTankDensity { get; set; }

        /// <summary>
        /// The pressure and temperature extrapolation distances are doubles, while
        /// StockTankPropertiesExtrapolationDistance (stpewf) is an int. None of the three passes a
        /// second string.
        /// </summary>
        [DataMember]
        [ResultProperty("stped")]
        public double StockTankPressureExtrapolationDistance { get; set; }

        [DataMember]
        [ResultProperty("stted")]
        public double StockTankTemperatureExtrapolationDistance { get; set; }

        [DataMember]
        [ResultProperty("stpewf")]
        public int StockTankPropertiesExtrapolationDistance { get; set; }

        /// <summary>
        /// There are five mass fractions tagged Fraction: gas, water in liquid, water in fluid, oil
        /// in liquid and oil in fluid. Nothing here keeps them between 0 and 1 or makes related
        /// ones sum to 1.
        /// </summary>
        [DataMember]
        [ResultProperty("stmfg", "Fraction")]
        public double StockTankMassFractionGas { get; set; }

        [DataMember]
        [ResultProperty("stmfwl", "Fraction")]
        public double StockTankMassFractionWaterInLiquid { get; set; }

        [DataMember]
        [ResultProperty("stmfwt", "Fraction")]                      
        public double StockTankMassFractionWaterInFluid { get; set; }

        [DataMember]
        [ResultProperty("stmfol", "Fraction")]
        public double StockTankMassFractionOilInLiquid { get; set; }

        [DataMember]
        [ResultProperty("stmfot", "Fraction")]
        public double StockTankMassFractionOilInFluid { get; set; }

        #endregion Outlet Gas Properties
    }
}
