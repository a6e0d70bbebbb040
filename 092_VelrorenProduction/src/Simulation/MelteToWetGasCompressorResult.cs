/*
 * Derives straight from EquipmentResult. Many members repeat the names in
 * MelteToMultiPhaseBoosterResult but are declared separately, so a change to one class does not
 * reach the other. The data contract serializer writes EquipmentResult's members first, then these
 * in alphabetical order, so the two comment groups below do not show the order on the wire.
 */
using System.Runtime.Serialization;
using System;

namespace Velroren.Production.Simulation
{
   /// <summary>
   /// Result for a MelteTo wet gas compressor. It adds guidance values and cooler duties to the
   /// general compressor results.
   /// </summary>
   [DataContract]
   public class MelteToWetGasCompressorResult : EquipmentResult
   {
      // General compressor results:
      [DataMember]
      public Double Power { get; set; }

      [DataMember]
      public Double Speed { get; set; }

      /// <summary>
      /// Held apart from Speed, and nothing here converts one into the other or keeps the two
      /// consistent.
      /// </summary>
      [DataMember]
      public Double SpeedRpm { get; set; }

      [DataMember]
      public Double PressureDifference { get; set; }

      [DataMember]
      public Double TemperatureDifference { get; set; }

      [DataMember]
      public Double TotalVolumeRate { get; set; }

      /// <summary>
      /// The minimum and guidance values are stored outcomes, and nothing here compares them to the
      /// actual rate, pressure drop or power.
      /// </summary>
      [DataMember]
      public Double MinflowRate { get; set; }

      [DataMember]
      public Double MinPressureDrop { get; set; }

      [DataMember]
      public Double PressureDropGuidance { get; set; }

      [DataMember]
      public Double PowerGuidance { get; set; }

      /// <summary>
      /// Serialized under this exact spelling because no Name is set on the attribute, so renaming
      /// the property changes the contract that readers expect.
      /// </summary>
      [DataMember]
      public Double ReciculationGuidance { get; set; }

      [DataMember]
      public Double GasVolumeFraction { get; set; }

      [DataMember]
      public Double OutletPressure { get; set; }

      [DataMember]
      public Double Efficiency { get; set; }

      [DataMember]
      public String LimitedBy { get; set; }

      // Parameters specific to MelteTo wet gas compressor
      [DataMember]
      public String PumpName { get; set; }

      [DataMember]
      public Double PressureRatio { get; set; }

      /// <summary>
      /// The inlet members switch from Double to double. Both are System.Double, so the wire format
      /// does not change.
      /// </summary>
      [DataMember]
      public double InletGasFlowrate { get; set; }

      [DataMember]
      public double InletOilFlowrate { get; set; }

      [DataMember]
      public double InletWaterFlowrate { get; set; }

      [DataMember]
      public double InletGasDensity { get; set; }

      [DataMember]
      public double InletOilDensity { get; set; }

      [DataMember]
      public double InletWaterDensity { get; set; }

      [DataMember]
      public double InletLiquidViscosity { get; set; }

      [DataMember]
      public double InletTemperature { get; set; }

      [DataMember]
      public double InletPressure { get; set; }

      [DataMember]
      public double InletGasHeatCapacity { get; set; }

      [DataMember]
      public double InletLiquidHeatCapacity { get; set; }

      [DataMember]
      public double InletLiquidFraction { get; set; }

      [DataMember]
      public double InletWaterCut { get; set; }

      [DataMember]
      public double InletGasRatioOfSpecificHeats { get; set; }

      [DataMember]
      public int NumberPumpsInParallel { get; set; }

      [DataMember]
      public double RecirculationFlowrate { get; set; }

      [DataMember]
      public double TuningFactor { get; set; }

      [DataMember]
      public double SpeedLimit { get; set; }

      [DataMember]
      public double DifferentialPressureLimit { get; set; }

      /// <summary>
      /// The pump maxima sit alongside SpeedLimit and DifferentialPressureLimit, and nothing here
      /// links them.
      /// </summary>
      [DataMember]
      public double PumpMaxSpeedRpm { get; set; }

      [DataMember]
      public double PumpMaxPressureDrop { get; set; }

      [DataMember]
      public double PumpTemperatureOut { get; set; }

      /// <summary>
      /// The upstream and downstream coolers each have a separate outlet temperature and duty, and
      /// none of these is derived from another.
      /// </summary>
      [DataMember]
      public double UpstreamCoolerTemperatureOut { get; set; }

      [DataMember]
      public double UpstreamCoolerDuty { get; set; }

      [DataMember]
      public double DownstreamCoolerTemperatureOut { get; set; }

      [DataMember]
      public double DownstreamCoolerDuty { get; set; }

      [DataMember]
      public double PowerLimit { get; set; }
   }
}
