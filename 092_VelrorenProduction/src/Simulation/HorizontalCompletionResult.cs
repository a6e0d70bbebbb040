/*
 * Extends EquipmentResult with static and flowing figures, heel and toe drawdowns, stock tank
 * liquid and gas rates and a mass flow rate. The serializer writes EquipmentResult's data members
 * first, then these in alphabetical order rather than declaration order.
 */
using System;
using System.Runtime.Serialization;


namespace Velroren.Production.Simulation
{
    [DataContract]
    public class HorizontalCompletionResult : EquipmentResult
    {
        [DataMember]
        public Double StaticBHP { get; set; }
        [DataMember]
        public Double HeelDrawdown { get; set; }
        [DataMember]
        public Double ToeDrawdown { get; set; }
        [DataMember]
        public Double StaticBHT { get; set; }
        [DataMember]
        public Double FlowingBHT { get; set; }
        [DataMember]
        public Double StockTankLiquidRate { get; set; }
        [DataMember]
        public Double StockTankGasRate { get; set; }
        [DataMember]
        public Double MassFlowrate { get; set; }
    }
}
