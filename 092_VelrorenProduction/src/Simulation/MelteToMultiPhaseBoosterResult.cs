/*
 * Derives straight from EquipmentResult rather than from MultiPhaseBoosterResult. Members it
 * shares with that class or with MelteToWetGasCompressorResult are separate declarations, so a
 * change must be made in each class.
 */
using System.Runtime.Serialization;
using System;

namespace Velroren.Production.Simulation
{
   /// <summary>
   /// Multiphase booster result for a MelteTo booster. It adds inlet fluid properties, operating
   /// limits and recirculation.
   /// </summary>
   [DataContract]
   public class MelteToMultiPhaseBoosterResult : EquipmentResult
   {
      /// <summary>
      /// Power, speed and the differences are stored results. The limits further down are stored
      /// beside them, and nothing here checks that a result stays within its limit.
      /// </summary>
      [DataMember]
      public Double Power { get; set; }

      [DataMember]
      public Double Speed { get; set; }

      [DataMember]
      public Double PressureDifference { get; set; }

      [DataMember]
      public Double TemperatureDifference { get; set; }

      [DataMember]
      public Double TotalVolumeRate { get; set; }

      [DataMember]
      public Double GasVolumeFraction { get; set; }

      [DataMember]
      public Double OutletPressure { get; set; }

      [DataMember]
      public Double Efficiency { get; set; }

      /// <summary>
      /// A string rather than an enum, so any text passes, and nothing here ties it to SpeedLimit,
      /// DifferentialPressureLimit or PowerLimit.
      /// </summary>
      [DataMember]
      public String LimitedBy { get; set; }

      [DataMember]
      public Double PressureRatio { get; set; }

      [DataMember]
      public Double InletGasFlowrate { get; set; }

      [DataMember]
      public Double InletOilFlowrate { get; set; }

      [DataMember]
      public Double InletWaterFlowrate { get; set; }

      [DataMember]
      public Double InletGasDensity { get; set; }

      [DataMember]
      public Double InletOilDensity { get; set; }

      [DataMember]
      public Double InletWaterDensity { get; set; }

      [DataMember]
      public Double InletLiquidViscosity { get; set; }

      [DataMember]
      public Double InletTemperature { get; set; }

      [DataMember]
      public Double InletPressure { get; set; }

      [DataMember]
      public Double InletGasHeatCapacity { get; set; }

      [DataMember]
      public Double InletLiquidHeatCapacity { get; set; }

      [DataMember]
      public Double InletLiquidFraction { get; set; }

      /// <summary>
      /// Stored as given, and not computed from the inlet oil and water flow rates above.
      /// </summary>
      [DataMember]
      public Double InletWaterCut { get; set; }

      [DataMember]
      public Double InletGasRatioOfSpecificHeats { get; set; }

      /// <summary>
      /// An int, unlike the Double members around it, so it serializes as a whole number and is 0
      /// when unset.
      /// </summary>
      [DataMember]
      public int NumberPumpsInParallel { get; set; }

      [DataMember]
      public Double RecirculationFlowrate { get; set; }

      [DataMember]
      public Double TuningFactor { get; set; }

      [DataMember]
      public Double SpeedLimit { get; set; }

      [DataMember]
      public Double DifferentialPressureLimit { get; set; }

      [DataMember]
      public Double PowerLimit { get; set; }
   }
}
