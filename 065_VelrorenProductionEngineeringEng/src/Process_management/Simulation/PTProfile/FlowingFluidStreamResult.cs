/*
 * Holds the flowing-condition fluid properties of one stream, copied from the engine's
 * FlowingStreamResults. The constructor fills them all in one call to Helper.CopyProperties, which
 * matches properties by exact name. Each name here must therefore stay identical to the engine
 * type's property name, and a property renamed here alone silently keeps its default of 0. Values
 * are copied unchanged, with no unit conversion.
 */
using Velroren.Production.EngineService;

namespace Velroren.Production.Engineering.EngineService.Client.Managed.Process_management.Simulation.PTProfile
{
   public class FlowingFluidStreamResult
   {
      public FlowingFluidStreamResult(FlowingStreamResults flowingStreamResults)
      {
         // CopyProperties reads the source's runtime type, so properties declared on a type
         // derived from FlowingStreamResults are matched too. Engine properties with no same-named
         // property here are ignored. A same-named property whose value cannot be assigned to
         // double would make the reflective SetValue throw.
         this.CopyProperties(flowingStreamResults);
      }
      /// <summary>
      /// A private setter still counts as writable for the CanWrite check in Helper, so the copy
      /// can fill values that outside code can only read.
      /// </summary>
      public double mbPressure { get; private set; }
      public double mbTemperature { get; private set; }
      public double totalMassFlowrate { get; private set; }
      public double totalLiquidFlowrate { get; private set; }
      public double totalOilFlowrate { get; private set; }
      public double aqueousLiquidMassFlowrate { get; private set; }
      public double liquidVolumeFraction { get; private set; }
      public double liquidMassFraction { get; private set; }
      public double liquidWaterMassFraction { get; private set; }
      /// <summary>
      /// waterCut is also declared on StockTankFluidStreamResults; each class is filled from its
      /// own engine type, so the two values are independent.
      /// </summary>
      public double waterCut { get; private set; }
      public double waterVolumeFractionInLiquid { get; private set; }
      public double oilVolumeFractionInLiquid { get; private set; }
      public double gasSpecificGravity { get; private set; }
      public double gasMolecularWeight { get; private set; }
      public double liquidSolutionGas { get; private set; }
      public double oilSolutionGas { get; private set; }
      public double waterSolutionGas { get; private set; }
      public double potentialLiquidSolutionGas { get; private set; }
      public double potentialOilSolutionGas { get; private set; }
      public double potentialWaterSolutionGas { get; private set; }
      /// <summary>
      /// A property the engine type lacks stays 0, which cannot be told apart from a real value of
      /// 0.
      /// </summary>
      public double bubblePointPressure { get; private set; }
      public double enthalpy { get; private set; }
      public double entropy { get; private set; }
      public double gasCompressibility { get; private set; }
      public double liquidCompressibility { get; private set; }
      public double oilCompressibility { get; private set; }
      public double waterCompressibility { get; private set; }
      public double liquidGasSurfaceTension { get; private set; }
      public double waterGasSurfaceTension { get; private set; }
      public double oilGasSurfaceTension { get; private set; }
      public double oilWaterSurfaceTension { get; private set; }
      public double oilFormationVolumeFactor { get; private set; }
      public double gasDensity { get; private set; }
      public double liquidDensity { get; private set; }
      public double oilDensity { get; private set; }
      public double waterDensity { get; private set; }
      public double thermalExpansionCoefficientGasPhase { get; private set; }
      public double thermalExpansionCoefficientLiquidPhase { get; private set; }
      /// <summary>
      /// Both mixture densities are copied as separate engine values; nothing here derives one from
      /// the other.
      /// </summary>
      public double noSlipMixtureDensity { get; private set; }
      public double slipMixtureDensity { get; private set; }
      public double gasViscosity { get; private set; }
      public double liquidViscosity { get; private set; }
      public double liquidViscosityFromVolumeRatio { get; private set; }
      public double oilViscosity { get; private set; }
      public double waterViscosity { get; private set; }
      public double noSlipMixtureViscosity { get; private set; }
      public double liquidInversionWaterCut { get; private set; }
      public double liveOilViscosity { get; private set; }
      public double deadOilViscosity { get; private set; }
      public double gasHeatCapacity { get; private set; }
      public double oilHeatCapacity { get; private set; }
      public double waterHeatCapacity { get; private set; }
      public double liquidHeatCapacity { get; private set; }
      public double noSlipMixtureHeatCapacity { get; private set; }
      public double gasThermalConductivity { get; private set; }
      public double oilThermalConductivity { get; private set; }
      public double waterThermalConductivity { get; private set; }
      public double liquidThermalConductivity { get; private set; }
      public double noSlipMixtureThermalConductivity { get; private set; }
      /// <summary>
      /// Flowrate names differ from those in StockTankFluidStreamResults, except shared ones like
      /// totalMassFlowrate, because each class must match the names of its own source type.
      /// </summary>
      public double freeGasMassFlowrate { get; private set; }
      public double liquidVolumetricFlowrate { get; private set; }
      public double oilVolumetricFlowrate { get; private set; }
      public double waterVolumetricFlowrate { get; private set; }
      public double gasVolumetricFlowrateAtStockTankPAndT { get; private set; }
      public double stockTankGasVolumetricFlowrateForSinglePhaseGasEquation { get; private set; }
      public double totalVolumetricFlowrate { get; private set; }
      public double gasVolumetricFlowrate { get; private set; }
      public double oilCompressibilityAboveBubblePoint { get; private set; }
      public double erosionalVelocity { get; private set; }
      public double heatCapacityRatio { get; private set; }
      public double sonicVelocity { get; private set; }
      public double jouleThompsonCoefficient { get; private set; }
      public double waterFVF { get; private set; }
      public double liquidFVF { get; private set; }
      public double oilFVF { get; private set; }
      public double gasFVF { get; private set; }
   }
}
