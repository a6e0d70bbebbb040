/*
 * Extends EquipmentResult with valve results: opening area, an integer position, pressure
 * difference and ratio, downstream Mach number, liquid rates, critical-flow flags, and flow type,
 * correlation and constraint names held as strings.
 */
using System.Runtime.Serialization;

namespace Velroren.Production.Simulation
{
    [DataContract]
    public class FlowControlValveResult : EquipmentResult
    {
        [DataMember]
        public double OpeningArea { get; set; }

        [DataMember]
        public int Position { get; set; }

        [DataMember]
        public double PressureDifference { get; set; }

        [DataMember]
        public double PressureRatio { get; set; }

        [DataMember]
        public double DownstreamMachNumber { get; set; }

        [DataMember]
        public double LiquidRate { get; set; }

        [DataMember]
        public double LiquidRateCritical { get; set; }

        /// <summary>
        /// IsCriticalFlow and IsSuperCriticalFlow are independent bools, and nothing here keeps
        /// them consistent with each other or with FlowType.
        /// </summary>
        [DataMember]
        public bool IsCriticalFlow { get; set; }

        [DataMember]
        public bool IsSuperCriticalFlow { get; set; }

        [DataMember]
        public string FlowType { get; set; }

        [DataMember]
        public string SubCritCorrelation { get; set; }

        [DataMember]
        public string ConstraintType { get; set; }

        [DataMember]
        public string Correlation { get; set; }
    }
}
