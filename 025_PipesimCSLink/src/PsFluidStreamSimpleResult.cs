/*
 * Exposes a native fman_stream_type record to managed callers as a read-only fluid stream result,
 * through IPsFluidStreamSimpleResult and IPsFluidStreamCommonNoFluid. The constructor hands the
 * record to NativeStructureWrapper, and each property then reads one field through the inherited
 * NativeStructure, mostly returning it unchanged. A few members do more: two text fields become
 * enum values, a temperature check compares a field against a fixed value with a tolerance, a
 * numeric flag becomes a bool, and two mass fractions are derived as complements of stored ones.
 * This class keeps no state beyond what the base holds and needs no particular call order.
 */
using System;

namespace PipesimCSLink
{
	/// <summary>
	/// Has no fields or setters of its own; all data lives in the fman_stream_type held by the base
	/// class, and ToNativeStructure is its only override.
	/// </summary>
	internal class PsFluidStreamSimpleResult : NativeStructureWrapper<fman_stream_type>, IPsFluidStreamSimpleResult, IPsFluidStreamCommonNoFluid
   {
      /// <summary>
      /// Passes the native record straight to the base constructor without checking it, so whatever
      /// record is given here is what every getter reads.
      /// </summary>
      public PsFluidStreamSimpleResult(fman_stream_type nativeStream)
         :base(nativeStream)
      {
      }

      /// <summary>
      /// Each getter reads through NativeStructure at the moment it is called and caches nothing,
      /// so results follow the record the base exposes at that time. This one returns
      /// negative_pressure as it is, already a bool in the native record.
      /// </summary>
      public bool IsNegativePressureHandlingEnabled
      {
         get
         {
            return NativeStructure.negative_pressure;
         }
      }

      /// <summary>
      /// Pressure has no matching specified check; IsTemperatureSpecified below tests itemp, which
      /// is a different field from the otemp returned by Temperature.
      /// </summary>
      public double Pressure
      {
         get { return NativeStructure.opres; }
      }

      public double Temperature
      {
         get { return NativeStructure.otemp; }
      }

      public double Flowrate
      {
         get { return NativeStructure.orate; }
      }

      public double Enthalpy
      {
         get { return NativeStructure.oenth; }
      }

      /// <summary>
      /// Turns the fixed character array ortype into a string with PsUtilities.CharArrayToString,
      /// then maps that text to a FlowrateTypes member through EnumHelper.FromStringDescription, so
      /// the stored text must be something that helper can match.
      /// </summary>
      public FlowrateTypes FlowrateType
      {
         get { return EnumHelper.FromStringDescription<FlowrateTypes>(PsUtilities.CharArrayToString(NativeStructure.ortype)); }
      }

      /// <summary>
      /// True when itemp lies more than 1e+16 away from -1e+31; a tolerance is used instead of
      /// exact equality, so a value near -1e+31 but not bit-identical still counts as not
      /// specified. Example: itemp = -1e+31 gives a difference of 0, so false; itemp = 60 gives
      /// about 1e+31, which exceeds 1e+16, so true.
      /// </summary>
      public bool IsTemperatureSpecified
      {
         get { return Math.Abs(NativeStructure.itemp - (-1e+31)) > 1e+16; }
      }

      /// <summary>
      /// Same conversion path as FlowrateType, applied to ombaltype and FluidModelTypes.
      /// </summary>
      public FluidModelTypes MaterialBalanceType
      {
         get { return EnumHelper.FromStringDescription<FluidModelTypes>(PsUtilities.CharArrayToString(NativeStructure.ombaltype)); }
      }

      /// <summary>
      /// Properties from here through StockTankOilMassFraction read fields beginning with st (plus
      /// xstmvol); the Flowing properties further down read fields beginning with pt. Values are
      /// returned with no unit conversion or range checks.
      /// </summary>
      public double TotalMassFlowrate
      {
         get { return NativeStructure.stwtot; }
      }

      public double GasMassFlowrate
      {
         get { return NativeStructure.stwgas; }
      }

      public double OilMassFlowrate
      {
         get { return NativeStructure.stwoil; }
      }

      public double WaterMassFlowrate
      {
         get { return NativeStructure.stwwat; }
      }

      public double TotalStreamMolecularWeight
      {
         get { return NativeStructure.stmwt; }
      }

      public double GasMolecularWeight
      {
         get { return NativeStructure.stgmwt; }
      }

      public double StockTankLiquidFlowrate
      {
         get { return NativeStructure.stliq; }
      }

      public double StockTankOilFlowrate
      {
         get { return NativeStructure.stoil; }
      }

      public double StockTankGasFlowrate
      {
         get { return NativeStructure.stgas; }
      }

      public double StockTankWaterFlowrate
      {
         get { return NativeStructure.stwtr; }
      }

      public double StockTankGasLiquidRatio
      {
         get { return NativeStructure.stglr; }
      }

      public double StockTankGasOilRatio
      {
         get { return NativeStructure.stgor; }
      }

      public double StockTankLiquidGasRatio
      {
         get { return NativeStructure.stlgr; }
      }

      public double StockTankOilGasRatio
      {
         get { return NativeStructure.stogr; }
      }

      public double StockTankWaterGasRatio
      {
         get { return NativeStructure.stwgr; }
      }

      public double StockTankGasWaterRatio
      {
         get { return NativeStructure.stgwr; }
      }

      /// <summary>
      /// StockTankWatercut and StockTankWaterVolumeFractionInLiquid come from separate native
      /// fields, stwcut and stfrnwl; neither is computed from the other here, so this class does
      /// nothing to keep them consistent.
      /// </summary>
      public double StockTankWatercut
      {
         get { return NativeStructure.stwcut; }
      }

      public double StockTankWaterVolumeFractionInLiquid
      {
         get { return NativeStructure.stfrnwl; }
      }

      public double StockTankOilVolumeFractionInLiquid
      {
         get { return NativeStructure.stfrnol; }
      }

      public double StockTankMolarVolume
      {
         get { return NativeStructure.xstmvol; }
      }

      public double StockTankGasDensity
      {
         get { return NativeStructure.stdg; }
      }
	  
      public double StockTankGasSpecificGravity
      {
         get { return NativeStructure.stgsg; }
      }

      public double StockTankLiquidDensity
      {
         get { return NativeStructure.stdl; }
      }
	  
      public double StockTankOilDensity
      {
         get { return NativeStructure.stdo; }
      }

      public double StockTankWaterDensity
      {
         get { return NativeStructure.stdw; }
      }

      public double StockTankLiquidSpecificGravity
      {
         get { return NativeStructure.stlsg; }
      }

      public double StockTankOilSpecificGravity
      {
         get { return NativeStructure.stosg; }
      }

      public double StockTankWaterSpecificGravity
      {
         get { return NativeStructure.stwsg; }
      }    

      public double StockTankLiquidVolumeFraction
      {
         get { return NativeStructure.stfrnl; }
      }

      public double StockTankDensity
      {
         get { return NativeStructure.stdns; }
      }

      public double StockTankPressureExtrapolationDistance
      {
         get { return NativeStructure.stped; }
      }

      public double StockTankTemperatureExtrapolationDistance
      {
         get { return NativeStructure.stted; }
      }

      /// <summary>
      /// Converts the numeric stpewf to a bool: any nonzero value, negatives included, gives true,
      /// and only 0 gives false.
      /// </summary>
      public bool StockTankPropertiesExtrapolationWarningFlag
      {
         get { return (NativeStructure.stpewf != 0); }
      }
      
      /// <summary>
      /// The stock-tank liquid mass fraction is not read from its own field; it is derived as the
      /// complement of the gas mass fraction stmfg. Example: stmfg = 0.25 gives 1.0 - 0.25 = 0.75.
      /// When PsConstants.IsUndefined reports stmfg as undefined, the subtraction is skipped and
      /// -1e+31 is returned, the same value IsTemperatureSpecified tests against, so no number is
      /// computed from an undefined input.
      /// </summary>
      public double StockTankLiquidMassFraction 
      {
         get
         {
            if (!PsConstants.IsUndefined(NativeStructure.stmfg))
            {
               return 1.0 - NativeStructure.stmfg;
            }
            else
            {
               return -1e+31;
            }
         }
      }

      /// <summary>
      /// Returned raw with no undefined check, unlike StockTankLiquidMassFraction above, which is
      /// derived from this same field.
      /// </summary>
      public double StockTankGasMassFraction
      {
         get { return NativeStructure.stmfg; }
      }

      public double StockTankWaterMassFractionInLiquid
      {
         get { return NativeStructure.stmfwl; }
      }

      public double StockTankWaterMassFraction
      {
         get { return NativeStructure.stmfwt; }
      }

      public double StockTankOilMassFractionInLiquid
      {
         get { return NativeStructure.stmfol; }
      }

      public double StockTankOilMassFraction
      {
         get { return NativeStructure.stmfot; }
      }

      /// <summary>
      /// Start of the Flowing group, read from pt fields; like the stock-tank values they pass
      /// through unchanged.
      /// </summary>
      public double FlowingPressure
      {
         get { return NativeStructure.ptmbP; }
      }

      public double FlowingTemperature
      {
         get { return NativeStructure.ptmbT; }
      }

      public double FlowingTotalMassFlowrate
      {
         get { return NativeStructure.ptwtot; }
      }

      public double FlowingLiquidMassFlowrate
      {
         get { return NativeStructure.ptwliq; }
      }

      public double FlowingOilMassFlowrate
      {
         get { return NativeStructure.ptwoil; }
      }

      public double FlowingWaterMassFlowrate
      {
         get { return NativeStructure.ptwwtr; }
      }

      public double FlowingLiquidVolumeFraction
      {
         get { return NativeStructure.ptfrnl; }
      }

      /// <summary>
      /// Unlike the stock-tank pair, the flowing pair reads the liquid fraction ptmfl directly and
      /// derives the gas fraction from it in FlowingGasMassFraction below.
      /// </summary>
      public double FlowingLiquidMassFraction
      {
         get { return NativeStructure.ptmfl; }
      }

      /// <summary>
      /// Mirror of StockTankLiquidMassFraction: returns 1.0 - ptmfl, so ptmfl = 0.9 gives about
      /// 0.1, and returns -1e+31 instead when PsConstants.IsUndefined flags ptmfl.
      /// </summary>
      public double FlowingGasMassFraction
      {
         get
         {
            if (!PsConstants.IsUndefined(NativeStructure.ptmfl))
            {
               return 1.0 - NativeStructure.ptmfl;
            }
            else
            {
               return -1e+31;
            }
         }
      }

      public double FlowingWaterMassFractionInLiquid
      {
         get { return NativeStructure.ptmfwl; }
      }

      /// <summary>
      /// The water percentage and the water fraction in liquid come from two different fields,
      /// ptwcut and ptfrnwl; no factor of 100 is applied between them here.
      /// </summary>
      public double FlowingWaterVolumePercentageInLiquid
      {
         get { return NativeStructure.ptwcut; }
      }

      public double FlowingWaterVolumeFractionInLiquid
      {
         get { return NativeStructure.ptfrnwl; }
      }

      public double FlowingOilVolumeFractionInLiquid
      {
         get { return NativeStructure.ptfrnol; }
      }

      public double FlowingGasSpecificGravity
      {
         get { return NativeStructure.ptgsg; }
      }

      public double FlowingGasMolecularWeight
      {
         get { return NativeStructure.ptgmwt; }
      }

      public double FlowingLiquidSolutionGas
      {
         get { return NativeStructure.ptrsl; }
      }

      public double FlowingOilSolutionGas
      {
         get { return NativeStructure.ptrso; }
      }

      public double FlowingWaterSolutionGas
      {
         get { return NativeStructure.ptrsw; }
      }

      /// <summary>
      /// The three Potential solution gas values read the _c variants of the fields behind the
      /// three properties above; they are separate native values, not derived from those.
      /// </summary>
      public double FlowingPotentialLiquidSolutionGas
      {
         get { return NativeStructure.ptrsl_c; }
      }

      public double FlowingPotentialOilSolutionGas
      {
         get { return NativeStructure.ptrso_c; }
      }

      public double FlowingPotentialWaterSolutionGas
      {
         get { return NativeStructure.ptrsw_c; }
      }

      public double FlowingBubblePointPressure
      {
         get { return NativeStructure.ptpbub; }
      }

      public double FlowingMixtureEnthalpy
      {
         get { return NativeStructure.ptenth; }
      }

      public double FlowingMixtureEntropy
      {
         get { return NativeStructure.ptentr; }
      }

      public double FlowingGasCompressibility
      {
         get { return NativeStructure.ptgasz; }
      }

      public double FlowingLiquidCompressibility
      {
         get { return NativeStructure.ptliqz; }
      }

      public double FlowingOilCompressibility
      {
         get { return NativeStructure.ptoilz; }
      }

      public double FlowingWaterCompressibility
      {
         get { return NativeStructure.ptwatz; }
      }

      public double FlowingLiquidGasSurfaceTension
      {
         get { return NativeStructure.ptstnl; }
      }

      public double FlowingWaterGasSurfaceTension
      {
         get { return NativeStructure.ptstnw; }
      }

      public double FlowingOilGasSurfaceTension
      {
         get { return NativeStructure.ptstno; }
      }

      public double FlowingOilWaterSurfaceTension
      {
         get { return NativeStructure.ptstnwo; }
      }

      public double FlowingOilFormationVolumeFactor
      {
         get { return NativeStructure.ptfvfr; }
      }

      public double FlowingGasDensity
      {
         get { return NativeStructure.ptdg; }
      }

      public double FlowingLiquidDensity
      {
         get { return NativeStructure.ptdl; }
      }

      public double FlowingOilDensity
      {
         get { return NativeStructure.ptdo; }
      }

      public double FlowingWaterDensity
      {
         get { return NativeStructure.ptdw; }
      }

      public double FlowingGasThermalExpansionCoefficient
      {
         get { return NativeStructure.ptbetagas; }
      }

      public double FlowingLiquidThermalExpansionCoefficient
      {
         get { return NativeStructure.ptbetaliq; }
      }

      /// <summary>
      /// No-slip and slip mixture densities come from ptdns and ptdave; this class computes neither
      /// from the phase densities above.
      /// </summary>
      public double FlowingNoSlipMixtureDensity
      {
         get { return NativeStructure.ptdns; }
      }

      public double FlowingSlipMixtureDensity
      {
         get { return NativeStructure.ptdave; }
      }

      public double FlowingGasViscosity
      {
         get { return NativeStructure.ptvisg; }
      }

      public double FlowingLiquidViscosity
      {
         get { return NativeStructure.ptvisl; }
      }

      public double FlowingLiquidViscosityFromVolumeRatio
      {
         get { return NativeStructure.ptvislvr; }
      }

      public double FlowingOilViscosity
      {
         get { return NativeStructure.ptviso; }
      }

      public double FlowingWaterViscosity
      {
         get { return NativeStructure.ptvisw; }
      }

      public double FlowingNoSlipMixtureViscosity
      {
         get { return NativeStructure.ptvism; }
      }

      public double FlowingCriticalWatercutForPhaseInversion
      {
         get { return NativeStructure.pt_liq_inv_wcut; }
      }

      public double FlowingLiveOilViscosity
      {
         get { return NativeStructure.ptviso_l; }
      }

      public double FlowingDeadOilViscosity
      {
         get { return NativeStructure.ptviso_d; }
      }

      public double FlowingGasHeatCapacity
      {
         get { return NativeStructure.ptcpg; }
      }

      public double FlowingOilHeatCapacity
      {
         get { return NativeStructure.ptcpo; }
      }

      public double FlowingWaterHeatCapacity
      {
         get { return NativeStructure.ptcpw; }
      }

      public double FlowingLiquidHeatCapacity
      {
         get { return NativeStructure.ptcpl; }
      }

      public double FlowingNoSlipMixtureHeatCapacity
      {
         get { return NativeStructure.ptcpm; }
      }

      public double FlowingGasThermalConductivity
      {
         get { return NativeStructure.ptkgas; }
      }

      public double FlowingOilThermalConductivity
      {
         get { return NativeStructure.ptkoil; }
      }

      public double FlowingWaterThermalConductivity
      {
         get { return NativeStructure.ptkwtr; }
      }

      public double FlowingLiquidThermalConductivity
      {
         get { return NativeStructure.ptkliq; }
      }

      public double FlowingNoSlipMixtureThermalConductivity
      {
         get { return NativeStructure.ptkmix; }
      }

      public double FlowingFreeGasMassFlowrate
      {
         get { return NativeStructure.ptwgas; }
      }

      /// <summary>
      /// The volume flowrates below read fields whose names carry their own suffixes (_bbld,
      /// _scfd6, _cfd); the getters return them as stored, and this class applies no unit
      /// conversion.
      /// </summary>
      public double FlowingLiquidVolumeFlowrate
      {
         get { return NativeStructure.ptvliq_bbld; }
      }

      public double FlowingOilVolumeFlowrate
      {
         get { return NativeStructure.ptvoil_bbld; }
      }

      public double FlowingWaterVolumeFlowrate
      {
         get { return NativeStructure.ptvwat_bbld; }
      }

      public double FlowingGasVolumeFlowrateAtStockTank
      {
         get { return NativeStructure.ptvgas_scfd6; }
      }

      /// <summary>
      /// Reads ptvgas_scfd6_spge, a field separate from ptvgas_scfd6 above; the two are not related
      /// by any calculation here.
      /// </summary>
      public double FlowingGasVolumeFlowrateAtStockTankForSinglePhaseGasEquations
      {
         get { return NativeStructure.ptvgas_scfd6_spge; }
      }

      public double FlowingTotalVolumeFowrate
      {
         get { return NativeStructure.ptvtot_cfd; }
      }

      public double FlowingGasVolumeFlowrate
      {
         get { return NativeStructure.ptvgas_cfd; }
      }

      public double FlowingOilCompressibiliyAboveBubblePoint
      {
         get { return NativeStructure.ptoil_co; }
      }

      public double FlowingErosionVelocity
      {
         get { return NativeStructure.pterosv; }
      }

      public double FlowingHeatCapacityRatio
      {
         get { return NativeStructure.ptcpcv; }
      }

      public double FlowingSonicVelocity
      {
         get { return NativeStructure.ptvsonic; }
      }

      public double FlowingJouleThompsonCoefficient
      {
         get { return NativeStructure.ptjtcoef; }
      }

      public double FlowingWaterFormationVolumeFactor
      {
         get { return NativeStructure.ptfvfw; }
      }

      public double FlowingLiquidFormationVolumeFactor
      {
         get { return NativeStructure.ptfvfl; }
      }

      public double FlowingGasFormationVolumeFactor
      {
         get { return NativeStructure.ptfvfg; }
      }

      /// <summary>
      /// Overrides the base member so conversion back to the native type goes through the record's
      /// Copy method rather than returning the wrapped instance directly; whether the result shares
      /// data with this wrapper depends on what Copy does.
      /// </summary>
      internal override fman_stream_type ToNativeStructure()
      {
         return NativeStructure.Copy();
      }
   }
}
