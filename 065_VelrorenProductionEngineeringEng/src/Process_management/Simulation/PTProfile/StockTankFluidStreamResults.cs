/*
 * Holds a stream's stock-tank properties, copied from the engine's StockTankStreamResults. The
 * constructor fills them all through Helper.CopyProperties, which matches by exact property name.
 * Each name must stay identical to the engine's, and any property without a match keeps 0.
 */
using Velroren.Production.EngineService;

namespace Velroren.Production.Engineering.EngineService.Client.Managed.Process_management.Simulation.PTProfile
{
   public class StockTankFluidStreamResults
   {
      public StockTankFluidStreamResults(StockTankStreamResults stockTankStreamResults)
      {
         // Only the stock-tank engine object is read here; flowing-condition values are filled
         // separately, into FlowingFluidStreamResult.
         this.CopyProperties(stockTankStreamResults);
      }

      /// <summary>
      /// A private setter is enough, since the reflective copy writes through any set accessor;
      /// outside code can only read these values.
      /// </summary>
      public double totalMassFlowrate { get; private set; }
      public double gasMassFlowrate { get; private set; }
      public double oilMassFlowrate { get; private set; }
      public double waterMassFlowrate { get; private set; }
      /// <summary>
      /// stmwt and stgmwt are copied under these exact names; renaming either here alone would
      /// leave it at 0.
      /// </summary>
      public double stmwt { get; private set; }
      public double stgmwt { get; private set; }
      public double liquidFlowrate { get; private set; }
      public double oilFlowrate { get; private set; }
      public double gasFlowrate { get; private set; }
      public double waterFlowrate { get; private set; }
      public double gasLiquidRatio { get; private set; }
      public double gasOilRatio { get; private set; }
      public double liquidGasRatio { get; private set; }
      public double oilGasRatio { get; private set; }
      public double waterGasRatio { get; private set; }
      public double gasWaterRatio { get; private set; }
      /// <summary>
      /// Nothing is derived here: waterCut and the ratios above are the engine's numbers as sent,
      /// not computed from the flowrates.
      /// </summary>
      public double waterCut { get; private set; }
      public double waterVolumeFractionInLiquidPhase { get; private set; }
      public double oilVolumeFractionInLiquidPhase { get; private set; }
      public double molarVolume { get; private set; }
      public double gasDensity { get; private set; }
      public double gasSpecificGravity { get; private set; }
      public double liquidDensity { get; private set; }
      public double oilDensity { get; private set; }
      public double waterDensity { get; private set; }
      public double liquidSpecificGravity { get; private set; }
      public double oilSpecificGravity { get; private set; }
      public double waterSpecificGravity { get; private set; }
      public double liquidFraction { get; private set; }
      public double density { get; private set; }
      public double pressureExtrapolationDistance { get; private set; }
      public double temperaturExtrapolationDistance { get; private set; }
      public double gasMassFraction { get; private set; }
      public double waterInLiquidMassFraction { get; private set; }
      public double waterInFluidMassFraction { get; private set; }
      public double oilInLiquidMassFraction { get; private set; }
      public double oilInFluidMassFraction { get; private set; }
   }
}
