/*
 * Extends EquipmentResult with separator output: fluid handles as Int32 values, removed and
 * discarded rates, keep stream density, inlet conditions, and pressure and temperature drops.
 */
using System.Runtime.Serialization;
using System;

namespace Velroren.Production.Simulation
{
    [DataContract]
    public class SeparatorResult : EquipmentResult
    {
        [DataMember]
        public Int32 DiscardFluidHandle { get; set; }
        /// <summary>
        /// Name used as it stands. It is also the serialized member name, so renaming it changes
        /// the contract.
        /// </summary>
        [DataMember]
        public Int32 HeepFluidHandle { get; set; }
        [DataMember]
        public Double MassRateRemoved { get; set; }
        [DataMember]
        public Double DiscardedLiquidRate { get; set; }
        [DataMember]
        public Double DiscardedGasRate { get; set; }
        [DataMember]
        public Double DiscardedWaterRate { get; set; }
        [DataMember]
        public Double KeepStreamDensity { get; set; }
        [DataMember]
        public Double ElevationDifference { get; set; }
        [DataMember]
        public Double InletPressure { get; set; }
        [DataMember]
        public Double InletTemperature { get; set; }
        [DataMember]
        public Double PressureDrop { get; set; }
        [DataMember]
        public Double TemperatureDrop { get; set; }
        /// <summary>
        /// A plain string, and nothing here requires it to match the discarded rates above.
        /// </summary>
        [DataMember]
        public String DiscardedStream { get; set; }
    }
}
