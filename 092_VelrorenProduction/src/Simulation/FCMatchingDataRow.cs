/*
 * One serializable row of matching output, tied to a case by CaseIndex, with four RMS figures and
 * five factors. Each Double defaults to 0, so an unset figure is sent as 0 rather than as missing.
 */
using System.Runtime.Serialization;
using System;

namespace Velroren.Production.Simulation
{
    [DataContract]
    public class FCMatchingDataRow
    {
        [DataMember]
        public string Name { get; set; }
        [DataMember]
        public Int32 CaseIndex { get; set; }
        [DataMember]
        public Double RMSTemperature { get; set; }
        [DataMember]
        public Double RMSPressure { get; set; }
        [DataMember]
        public Double RMSHoldup { get; set; }
        /// <summary>
        /// Stored as given, and nothing here derives it from the three other RMS values.
        /// </summary>
        [DataMember]
        public Double RMSTotal { get; set; }
        [DataMember]
        public Double UFactor { get; set; }
        [DataMember]
        public Double VerticalFriction { get; set; }
        [DataMember]
        public Double VerticalHoldup { get; set; }
        [DataMember]
        public Double HorizontalFriction { get; set; }
        [DataMember]
        public Double HorizontalHoldup { get; set; }
    }
}
