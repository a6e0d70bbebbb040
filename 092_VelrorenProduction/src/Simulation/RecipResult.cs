/*
 * Extends EquipmentResult with results for one run: power, pressures and differences, efficiency,
 * speed, flow rate, and strings for LimitedBy, route and curve name.
 */
using System.Runtime.Serialization;
using System;

namespace Velroren.Production.Simulation
{
    [DataContract]
    public class RecipResult : EquipmentResult
    {
        [DataMember]
        public String LimitedBy { get; set; }

        [DataMember]
        public Double Power { get; set; }

        [DataMember]
        public Double OutletPressure { get; set; }

        /// <summary>
        /// Stored as given. Nothing here computes it from SuctionPressure and DischargePressure or
        /// keeps OutletPressure equal to either.
        /// </summary>
        [DataMember]
        public Double DifferentialPressure { get; set; }

        [DataMember]
        public Double DifferentialTemperature { get; set; }

        [DataMember]
        public Double Efficiency { get; set; }

        [DataMember]
        public String Route { get; set; }

        [DataMember]
        public String CurveName { get; set; }

        [DataMember]
        public Double Speed { get; set; }

        [DataMember]
        public Double Flowrate { get; set; }

        [DataMember]
        public Double SuctionPressure { get; set; }

        [DataMember]
        public Double DischargePressure{get;set;}

    }
}
