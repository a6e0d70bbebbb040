/*
 * Extends EquipmentResult with booster results, including compressor and pump efficiency and power
 * kept apart from the overall Power. Route and LimitedBy are free strings.
 */
using System.Runtime.Serialization;
using System;

namespace Velroren.Production.Simulation
{
   [DataContract]
   public class MultiPhaseBoosterResult : EquipmentResult
   {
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
      public Double CompressorEfficiency { get; set; }
      /// <summary>
      /// Stored separately, and nothing here requires CompressorPower and PumpPower to add up to
      /// Power.
      /// </summary>
      [DataMember]
      public Double CompressorPower { get; set; }
      [DataMember]
      public Double PumpEfficiency { get; set; }
      [DataMember]
      public Double PumpPower { get; set; }
      [DataMember]
      public String Route { get; set; }
      [DataMember]
      public String LimitedBy { get; set; }
      /// <summary>
      /// Stored as given, not computed from OutletPressure and PressureDifference.
      /// </summary>
      [DataMember]
      public Double PressureRatio { get; set; }
   }
}
