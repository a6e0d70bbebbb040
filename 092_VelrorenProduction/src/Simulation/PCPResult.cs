/*
 * Extends EquipmentResult with head, pressure difference, efficiency, power, torque and speed for
 * one run, plus a flag.
 */
using System.Runtime.Serialization;
using System;

namespace Velroren.Production.Simulation
{
   [DataContract]
   public class PCPResult : EquipmentResult
      {
      [DataMember]
      public Double Head{ get; set; }

      [DataMember]
      public Double PressureDifference { get; set; }

      [DataMember]
      public Double TotalEfficiency{ get; set; }

      [DataMember]
      public Double Power{ get; set; }

      [DataMember]
      public Double Torque{ get; set; }

      [DataMember]
      public Double WorkingSpeed{ get; set; }

      /// <summary>
      /// False when unset, and no code here sets it from any rate.
      /// </summary>
      [DataMember]
      public Boolean IsRateTooBig { get; set; }
      }
}
