/*
 * Extends EquipmentResult with pressure-drop components, power, duty, pressure, temperature,
 * enthalpy and entropy differences, efficiency, pressure ratio, a type name and an array of extra
 * outputs.
 */
using System.Runtime.Serialization;

namespace Velroren.Production.Simulation
{
    [DataContract]
    public class GenericEquipmentResult : EquipmentResult
    {
        [DataMember]
        public double FrictionPressureDrop { get; set; }

        [DataMember]
        public double ElevationPressureDrop { get; set; }

        [DataMember]
        public double StaticPressureDrop { get; set; }

        [DataMember]
        public double ChokePressureDrop { get; set; }

        [DataMember]
        public double Power { get; set; }

        [DataMember]
        public double Duty{ get; set; }

        [DataMember]
        public double PressureDifference { get; set; }

        [DataMember]
        public double TemperatureDifference { get; set; }

        [DataMember]
        public double EnthalpyDifference { get; set; }

        [DataMember]
        public double EntropyDifference { get; set; }

        [DataMember]
        public double EfficiencyPercent { get; set; }

        [DataMember]
        public string EquipmentType { get; set; }

        [DataMember]
        public double PressureRatio { get; set; }

        /// <summary>
        /// ExtraOutput has no initializer, so it is null until assigned and callers must check it
        /// before iterating. Its element type must itself be serializable for the array to be
        /// written.
        /// </summary>
        [DataMember]
        public VariableResults[] ExtraOutput { get; set; }
    }
}
